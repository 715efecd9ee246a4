namespace SYRALIO
{
	/// <summary>
	/// DXFの色（値はACI色番号）
	/// </summary>
	public enum ColorEnum
	{
		// ByBlock sorts first, so Dxf.GetColor, which turns index 0 into Orange, never returns it.
		ByBlock   = 0,
		Red       = 1,
		Yellow    = 2,
		Green     = 3,
		Cyan      = 4,
		Blue      = 5,
		Magenta   = 6,
		White     = 7,
		Gray      = 8,
		LightGray = 9,
		Orange    = 30
	}
}
