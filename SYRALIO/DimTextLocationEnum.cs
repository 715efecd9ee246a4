/*
 * Dimension text positions held by DimensionObject.TextLocation; implicit values count from zero.
 */
namespace SYRALIO
{
	/// <summary>
	/// 寸法値の文字位置。
	/// </summary>
	public enum DimTextLocationEnum
	{
		FirstTop,
		Center,
		Between,
		BC,
		BR,
		InLine,
		Right,
		TopLeft,
		BottomLeft,
		T,
		Middle,
		Leading,
		Outside,
		Inside,
		Top,
		AboveLine,
		BelowLine,
	}
}
