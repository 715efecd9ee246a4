namespace SYRALIO
{
	/// <summary>
	/// 寸法文字の位置
	/// </summary>
	public enum DimensionTextLocationEnum
	{
		// Above is DxfDimension's default branch: the label centred on the dimension line.
		Above,
		Left,
		Right,
		Below,
		BelowLeft,
		BelowRight,
		// Callers' names for the same positions.
		Top    = Above,
		Inside = Above,
		left   = Left
	}
}
