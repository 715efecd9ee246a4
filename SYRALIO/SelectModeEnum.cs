namespace SYRALIO
{
	/// <summary>
	/// 範囲選択の方法。Containは範囲に完全に含まれるもの、Crossは範囲に掛かるものも選択する。
	/// それ以外は Contain と同じ。
	/// </summary>
	public enum SelectModeEnum
	{
		Normal,
		Pixel,
		Contain,
		Cross,
		EachLine,
		Free,
	}
}
