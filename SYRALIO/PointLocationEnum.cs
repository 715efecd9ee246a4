/*
 * Nine anchors: the center and eight positions around the shape.
 */
namespace SYRALIO
{
	/// <summary>
	/// 点オブジェクトの基準位置(形状のどこが座標に来るか)。
	/// </summary>
	public enum PointLocationEnum
	{
		Center,
		LeftTop,
		Top,
		RightTop,
		Right,
		RightBottom,
		Bottom,
		LeftBottom,
		Left,
	}
}
