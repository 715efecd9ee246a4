/*
 * Kinds of drawing object: point, line, polygon, rectangle, string, or None.
 */
namespace SYRALIO
{
	/// <summary>
	/// 図形オブジェクトの種類。
	/// </summary>
	public enum ObjectEnum
	{
		None,
		DrawingPoint,
		DrawingLine,
		DrawingPolygon,
		DrawingRectangle,
		DrawingString,
	}
}
