namespace SYRALIO
{
	/// <summary>
	/// DrawingPanelの図面モード
	/// </summary>
	public enum DrawingModeEnum
	{
		Normal,
		Paper,
		Free,
	}
}
