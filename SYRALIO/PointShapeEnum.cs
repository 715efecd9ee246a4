/*
 * Shapes a point can be drawn as. Circle is the initial value that both PointObject and Points use
 * for new points.
 */
namespace SYRALIO
{
	/// <summary>
	/// 点オブジェクトの形状。
	/// </summary>
	public enum PointShapeEnum
	{
		Rectangle,
		VentHole,
		Circle,
		HorizontalVentHole,
		HorizontalVentHoleM,
		VerticalVentHole,
		VerticalVentHoleM,
		Plus,
		Rect,
		Square,
		CircleX,
		FillSquare,
		SquareCrossed,
		X,
		FilledDownTriangle,
		FilledLeftTriangle,
		DoubleCircle,
		CircleDot,
		Solid,
		Aperture,
		Core,
		Cross,
		VentHoleBottom,
		VentHoleRight,
		VentHoleLeft,
	}
}
