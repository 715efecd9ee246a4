namespace SYRALIO
{
	/// <summary>
	/// DXFの線種
	/// </summary>
	public enum LineTypeEnum
	{
		// ToString() is written to DXF group 6 as the line type name, so every name keeps its own
		// value, case and leading underscore.
		CONTINUOUS,
		DASHED,
		HIDDEN,
		CENTER,
		PHANTOM,
		Continuous,
		continuous,
		Solid,
		Dash,
		Dash3,
		dotted,
		_2dcenter,
		_2dashed_dot
	}
}
