namespace SYRALIO
{
	/// <summary>
	/// 寸法線を作図する側
	/// </summary>
	public enum DimensionSideEnum
	{
		Above,
		Below,
		Left,
		Right,
		// Callers' names for the same four sides. The plan anchors its north chain at the lowest Y
		// of the area and its south chain at the highest, so north lies Below and south Above.
		Top    = Above,
		Up     = Above,
		south  = Above,
		Bottom = Below,
		Down   = Below,
		north  = Below,
		west   = Left,
		east   = Right
	}
}
