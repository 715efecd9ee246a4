namespace SYRALIO
{
	/// <summary>
	/// 線の太さ(壁厚)を線のどちら側に描くか。
	/// </summary>
	public enum LineLocationEnum
	{
		Center,
		LeftTop,
		RightBottom,
	}
}
