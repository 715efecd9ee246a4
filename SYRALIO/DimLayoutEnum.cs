/*
 * Layout choices held by DimensionObject.Layout. Values are implicit, counting from zero in
 * declaration order, so inserting or reordering members changes their numbers.
 */
namespace SYRALIO
{
	/// <summary>
	/// 寸法線の配置。
	/// </summary>
	public enum DimLayoutEnum
	{
		UpperLeft,
		LowerLeft,
		LowerRight,
		RightTop,
		Horizontal,
		HorizontalUpper,
		VerticalLeft,
		VerticalRight,
		Eccentric,
		Vertical,
		Diagonal,
		Aligned,
		Dim,
		Parallel,
		InLine,
		OutLine,
		Between,
		Bottom,
		Right,
		Left,
		HorizontalReverse,
		VerticalReverse,
		O,
		H,
		H_I,
		V,
		Hori2,
		Hori,
		Vert,
		Vert2,
		Above,
		Below,
		HorizontalBottom,
		HorizontalDirect,
		VerticalDirect,
		Horizontal_L,
	}
}
