namespace SYRALIO
{
	/// <summary>
	/// スナップモード
	/// </summary>
	public enum SnapModeEnum
	{
		None,
		Minus,
		EndPoint,
	}
}
