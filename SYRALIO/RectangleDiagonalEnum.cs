/*
 * Choices for which diagonal lines are drawn inside a rectangle.
 */
namespace SYRALIO
{
	/// <summary>
	/// 矩形に描く対角線。
	/// </summary>
	public enum RectangleDiagonalEnum
	{
		None,
		Both,
		UpDown,
		LeftDownRightUp,
		RightUpDownLeft,
		NW_SE,
	}
}
