namespace SYRALIO
{
	/// <summary>
	/// ポリゴンに対する位置。
	/// Left/Right/Top/Bottom は辺(内側が右/左/下/上にある辺)、
	/// TopLeft 等(上下+左右)は出隅、LeftTop 等(左右+上下)は入隅の頂点、
	/// LeftSide 等は辺に重なる線、Contain は内部、None は外部、Error は重ならない線を表す。
	/// </summary>
	public enum PolygonLocationEnum
	{
		None,
		Error,
		Contain,
		Left,
		Right,
		Top,
		Bottom,
		Up,
		LeftSide,
		RightSide,
		TopSide,
		BottomSide,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight,
		LeftTop,
		RightTop,
		LeftBottom,
		RightBottom,
		BottomRightTop,
		BottomLeftTop,
		LeftTopLeft,
		LeftBottomLeft,
		RightTopLeft,
		RightBottomLeft,
	}
}
