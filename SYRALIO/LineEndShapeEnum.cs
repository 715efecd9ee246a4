/*
 * Marker shapes for a line's ends. LineObject starts both of its ends at None.
 */
namespace SYRALIO
{
	/// <summary>
	/// 線の端点の形状。None は端点記号なし。
	/// </summary>
	public enum LineEndShapeEnum
	{
		None,
		Vector,
		ColumnOrigin,
		Cylinder,
		Dot,
		FilledArrow,
		FilledCircle,
		Arrow,
		ArrowFill,
		Circle,
		Filled,
		OpenArrow,
	}
}
