/*
 * Builds one cross-section drawing of a footing from the instance's dimension fields and appends
 * it to m_Drawing. The shape is a narrow upper part of width m_b standing on a wider slab of width
 * m_B. Every point is placed relative to m_Origin: points above it use +m_h1 and points below it
 * use -m_h2. The drawing has the outline, ground lines with short hatch strokes, and optional
 * leveling-concrete and cobble-stone layers. It also has reinforcement taken from the
 * GetUpperMainBarPoints, GetLowerMainBarPoints, GetMidBarPoints, GetTransmitBarPoints,
 * GetStirrupLines and GetBaseBarLines helpers, and dimension lines when requested. Those helpers
 * return origin-relative geometry, which this method translates by m_Origin before drawing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace FootingDesigner
{
	public partial class Footing : IDisposable
	{
		/// <summary>
		/// Draws the footing section into a new SYRALIO.Drawing and adds it to m_Drawing;
		/// drawDimension only decides whether the dimension block near the end runs. Any failure is
		/// rethrown as an ApplicationException tagged with the class and method name.
		/// </summary>
		private void DrawNunoTi(bool drawDimension)
		{
			// Declared outside the try so the finally block can dispose it; it stays null if the
			// constructor itself throws.
			SYRALIO.Drawing drawing = null;
			try
			{
				drawing = new SYRALIO.Drawing();

				// Top edge of the upper part, at m_Origin.Y + m_h1, spanning m_b centred on the
				// origin X.
				PointF startPoint = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1);
				PointF endPoint = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				// Both sides of the upper part run down only to the top of the slab (Y - m_h2 +
				// m_t), not to the bottom, so they do not overlap the slab outline.
				startPoint = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2 + m_t);
				endPoint = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				startPoint = new PointF(m_Origin.X + m_b / 2, m_Origin.Y - m_h2 + m_t);
				endPoint = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				// Top face of the slab on each side, from the outer edge at ±m_B/2 in to the face
				// of the upper part at ±m_b/2.
				startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2 + m_t);
				endPoint = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2 + m_t);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				startPoint = new PointF(m_Origin.X + m_b / 2, m_Origin.Y - m_h2 + m_t);
				endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2 + m_t);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				// Slab side edges, each m_t tall, followed by the slab bottom at Y - m_h2 across
				// the full m_B.
				startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2);
				endPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2 + m_t);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				startPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2);
				endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2 + m_t);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2);
				endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				// Ground lines stop at the faces of the upper part: the left one lies at the
				// origin Y and the right one is raised by m_DeltaS; with m_DeltaS = 0 both sides
				// are level.
				startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y);
				endPoint = new PointF(m_Origin.X - m_b / 2, m_Origin.Y);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				startPoint = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_DeltaS);
				endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y + m_DeltaS);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				// Hatch strokes under the left ground line, each rising 40 over 40. The first
				// starts at the outer edge, and the loop adds four more, each shifted 20 to the
				// right. The five stroke ends therefore fall at -m_B/2 + 40, 60, 80, 100 and 120.
				startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - 40f);
				endPoint = new PointF(startPoint.X + 40f, m_Origin.Y);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				for (int i = 0; i < 4; i++)
				{
					startPoint = new PointF(startPoint.X + 20f, startPoint.Y);
					endPoint = new PointF(endPoint.X + 20f, endPoint.Y);
					drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				}
				// The mirror of the left hatching, hanging below the right ground line at Y +
				// m_DeltaS, with each of the four extra strokes shifted 20 to the left.
				startPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y + m_DeltaS);
				endPoint = new PointF(startPoint.X - 40f, startPoint.Y - 40f);
				drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				for (int j = 0; j < 4; j++)
				{
					startPoint = new PointF(startPoint.X - 20f, startPoint.Y);
					endPoint = new PointF(endPoint.X - 20f, endPoint.Y);
					drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
				}
				// The leveling layer is a rectangle m_B + 2 × m_LevelingConcreteExtLength wide,
				// anchored at the slab bottom Y - m_h2; a zero or negative thickness skips it.
				if (m_LevelingConcreteThickness > 0f)
				{
					PointF sp = new PointF(m_Origin.X - m_B / 2 - m_LevelingConcreteExtLength, m_Origin.Y - m_h2);
					SizeF size = new SizeF(m_B + 2 * m_LevelingConcreteExtLength, m_LevelingConcreteThickness);
					drawing.AddRectangle(m_Layer, m_LineType, sp, size, SYRALIO.RectangleDiagonalEnum.UpDown, string.Empty);
				}
				if (m_CobbleStoneThickness > 0f)
				{
					// The cobble layer uses the same width and extension, but is anchored
					// m_LevelingConcreteThickness lower, so with no leveling layer it is anchored
					// at Y - m_h2 instead.
					PointF sp2 = new PointF(m_Origin.X - m_B / 2 - m_LevelingConcreteExtLength, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
					SizeF size2 = new SizeF(m_B + 2 * m_LevelingConcreteExtLength, m_CobbleStoneThickness);
					drawing.AddRectangle(m_Layer, m_LineType, sp2, size2, SYRALIO.RectangleDiagonalEnum.UpDown, string.Empty);
					// Diagonal strokes run across the cobble layer, each rising its full thickness
					// over a run of thickness/4 and repeating every 100. For example, with the
					// origin X at 0, m_B = 1000 and a thickness of 200, the stroke ends fall at
					// -450, -350 and so on up to 450, giving ten strokes. The loop stops once an
					// end X is no longer below 400 (right edge minus 100).
					startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
					endPoint = new PointF(startPoint.X + m_CobbleStoneThickness / 4, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
					drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
					while (endPoint.X < m_Origin.X + m_B / 2 - 100f)
					{
						startPoint = new PointF(startPoint.X + 100f, startPoint.Y);
						endPoint = new PointF(endPoint.X + 100f, endPoint.Y);
						drawing.AddLine(m_Layer, m_LineType, startPoint, endPoint);
					}
				}
				//配筋
				string strLayer;
				string strLineType;
				List<SYRALIO.PointObject> upperMainBarPoints;
				List<SYRALIO.PointObject> lowerMainBarPoints;
				List<SYRALIO.PointObject> midBarPoints;
				List<SYRALIO.PointObject> transmitBarPoints;
				// Bar sections are drawn as circles on the BAR layer with continuous lines; the
				// getters return points relative to the origin, so each one is shifted by m_Origin
				// here.
				strLayer = DxfLayerEnum.BAR.ToString();
				strLineType = SYRALIO.LineTypeEnum.Continuous.ToString();
				upperMainBarPoints = GetUpperMainBarPoints();
				for (int k = 0; k < upperMainBarPoints.Count; k++)
				{
					SYRALIO.PointObject upperBarPoint = upperMainBarPoints[k];
					PointF upperBarCenter = new PointF(m_Origin.X + upperBarPoint.X, m_Origin.Y + upperBarPoint.Y);
					// Upper and lower main bars use radius 10.
					drawing.AddCircle(strLayer, strLineType, upperBarCenter, 10f);
				}
				lowerMainBarPoints = GetLowerMainBarPoints();
				for (int l = 0; l < lowerMainBarPoints.Count; l++)
				{
					SYRALIO.PointObject lowerBarPoint = lowerMainBarPoints[l];
					PointF lowerBarCenter = new PointF(m_Origin.X + lowerBarPoint.X, m_Origin.Y + lowerBarPoint.Y);
					drawing.AddCircle(strLayer, strLineType, lowerBarCenter, 10f);
				}
				midBarPoints = GetMidBarPoints();
				for (int m = 0; m < midBarPoints.Count; m++)
				{
					SYRALIO.PointObject midBarPoint = midBarPoints[m];
					PointF midBarCenter = new PointF(m_Origin.X + midBarPoint.X, m_Origin.Y + midBarPoint.Y);
					// Mid bars and transmit bars use the smaller radius 7.
					drawing.AddCircle(strLayer, strLineType, midBarCenter, 7f);
				}
				transmitBarPoints = GetTransmitBarPoints();
				for (int n = 0; n < transmitBarPoints.Count; n++)
				{
					SYRALIO.PointObject transmitBarPoint = transmitBarPoints[n];
					PointF transmitBarCenter = new PointF(m_Origin.X + transmitBarPoint.X, m_Origin.Y + transmitBarPoint.Y);
					drawing.AddCircle(strLayer, strLineType, transmitBarCenter, 7f);
				}
				// Stirrup paths are drawn on the LINEARBAR layer as bands rather than single
				// lines.
				strLayer = DxfLayerEnum.LINEARBAR.ToString();
				ArrayList stirrupLines = GetStirrupLines();
				for (int stirrupIndex = 0; stirrupIndex < stirrupLines.Count; stirrupIndex++)
				{
					// Band width is 10: two outlines, each offset 5 on either side of the bar's
					// centre line.
					float widthByBar = 10;
					// Each element is expected to be either a LineObject or an ArcObject; anything
					// that is not a LineObject goes to the arc branch.
					SYRALIO.LineObject lineObject = stirrupLines[stirrupIndex] as SYRALIO.LineObject;
					SYRALIO.ArcObject arcObject = stirrupLines[stirrupIndex] as SYRALIO.ArcObject;
					if (lineObject != null)
					{
						// The band is first laid out horizontally from (Sx, Sy) along the line's
						// length and then rotated about Start, so a sloped bar keeps its width
						// across the bar. For example, a horizontal line of length 300 starting at
						// (0, 100) gives outlines at y = 95 and y = 105 from x = 0 to x = 300.
						PointF lowerStart = new PointF(lineObject.Sx, lineObject.Sy - widthByBar / 2f);
						PointF lowerEnd = new PointF(lineObject.Sx + lineObject.GetLength(), lineObject.Sy - widthByBar / 2f);
						PointF upperStart = new PointF(lineObject.Sx, lineObject.Sy + widthByBar / 2f);
						PointF upperEnd = new PointF(lineObject.Sx + lineObject.GetLength(), lineObject.Sy + widthByBar / 2f);
						float angle = lineObject.GetAngle(lineObject.Start);
						if (angle != 0f)
						{
							lowerStart = SYRALIO.DrawingPanel.GetRotatedPoint(lowerStart, lineObject.Start, angle);
							lowerEnd = SYRALIO.DrawingPanel.GetRotatedPoint(lowerEnd, lineObject.Start, angle);
							upperStart = SYRALIO.DrawingPanel.GetRotatedPoint(upperStart, lineObject.Start, angle);
							upperEnd = SYRALIO.DrawingPanel.GetRotatedPoint(upperEnd, lineObject.Start, angle);
						}
						// Translation by m_Origin comes after rotation because Start, the rotation
						// pivot, is in the same origin-relative frame as the unrotated points.
						lowerStart = new PointF(m_Origin.X + lowerStart.X, m_Origin.Y + lowerStart.Y);
						lowerEnd = new PointF(m_Origin.X + lowerEnd.X, m_Origin.Y + lowerEnd.Y);
						upperStart = new PointF(m_Origin.X + upperStart.X, m_Origin.Y + upperStart.Y);
						upperEnd = new PointF(m_Origin.X + upperEnd.X, m_Origin.Y + upperEnd.Y);
						drawing.AddLine(strLayer, strLineType, lowerStart, lowerEnd);
						drawing.AddLine(strLayer, strLineType, upperStart, upperEnd);
						// The "StartClose" and "EndClose" keys in the line's Info mark which band
						// ends get a closing cross line; a key's presence alone triggers it,
						// whatever its value.
						if (lineObject.Info.ContainsKey("StartClose"))
						{
							drawing.AddLine(strLayer, strLineType, lowerStart, upperStart);
						}
						if (lineObject.Info.ContainsKey("EndClose"))
						{
							drawing.AddLine(strLayer, strLineType, lowerEnd, upperEnd);
						}
					}
					else
					{
						// An arc becomes two concentric arcs with radius ±5, sharing the original
						// centre and angles, so the band keeps the same width of 10 as straight
						// parts.
						PointF arcCenter = new PointF(m_Origin.X + arcObject.Cx, m_Origin.Y + arcObject.Cy);
						drawing.AddArc(strLayer, strLineType, arcCenter, arcObject.Radius - widthByBar / 2f, arcObject.StartAngle, arcObject.EndAngle);
						drawing.AddArc(strLayer, strLineType, arcCenter, arcObject.Radius + widthByBar / 2f, arcObject.StartAngle, arcObject.EndAngle);
					}
				}
				strLayer = DxfLayerEnum.LINEARBAR.ToString();
				// Base bars are drawn exactly like stirrups: a band 10 wide for lines, with
				// optional end caps, and paired arcs for bends.
				ArrayList baseBarLines = GetBaseBarLines();
				for (int baseIndex = 0; baseIndex < baseBarLines.Count; baseIndex++)
				{
					float baseBarWidth = 10f;
					SYRALIO.LineObject baseLine = baseBarLines[baseIndex] as SYRALIO.LineObject;
					SYRALIO.ArcObject baseArc = baseBarLines[baseIndex] as SYRALIO.ArcObject;
					if (baseLine != null)
					{
						PointF baseLowerStart = new PointF(baseLine.Sx, baseLine.Sy - baseBarWidth / 2f);
						PointF baseLowerEnd = new PointF(baseLine.Sx + baseLine.GetLength(), baseLine.Sy - baseBarWidth / 2f);
						PointF baseUpperStart = new PointF(baseLine.Sx, baseLine.Sy + baseBarWidth / 2f);
						PointF baseUpperEnd = new PointF(baseLine.Sx + baseLine.GetLength(), baseLine.Sy + baseBarWidth / 2f);
						float baseAngle = baseLine.GetAngle(baseLine.Start);
						if (baseAngle != 0f)
						{
							baseLowerStart = SYRALIO.DrawingPanel.GetRotatedPoint(baseLowerStart, baseLine.Start, baseAngle);
							baseLowerEnd = SYRALIO.DrawingPanel.GetRotatedPoint(baseLowerEnd, baseLine.Start, baseAngle);
							baseUpperStart = SYRALIO.DrawingPanel.GetRotatedPoint(baseUpperStart, baseLine.Start, baseAngle);
							baseUpperEnd = SYRALIO.DrawingPanel.GetRotatedPoint(baseUpperEnd, baseLine.Start, baseAngle);
						}
						baseLowerStart = new PointF(m_Origin.X + baseLowerStart.X, m_Origin.Y + baseLowerStart.Y);
						baseLowerEnd = new PointF(m_Origin.X + baseLowerEnd.X, m_Origin.Y + baseLowerEnd.Y);
						baseUpperStart = new PointF(m_Origin.X + baseUpperStart.X, m_Origin.Y + baseUpperStart.Y);
						baseUpperEnd = new PointF(m_Origin.X + baseUpperEnd.X, m_Origin.Y + baseUpperEnd.Y);
						drawing.AddLine(strLayer, strLineType, baseLowerStart, baseLowerEnd);
						drawing.AddLine(strLayer, strLineType, baseUpperStart, baseUpperEnd);
						if (baseLine.Info.ContainsKey("StartClose"))
						{
							drawing.AddLine(strLayer, strLineType, baseLowerStart, baseUpperStart);
						}
						if (baseLine.Info.ContainsKey("EndClose"))
						{
							drawing.AddLine(strLayer, strLineType, baseLowerEnd, baseUpperEnd);
						}
					}
					else
					{
						PointF baseArcCenter = new PointF(m_Origin.X + baseArc.Cx, m_Origin.Y + baseArc.Cy);
						drawing.AddArc(strLayer, strLineType, baseArcCenter, baseArc.Radius - baseBarWidth / 2f, baseArc.StartAngle, baseArc.EndAngle);
						drawing.AddArc(strLayer, strLineType, baseArcCenter, baseArc.Radius + baseBarWidth / 2f, baseArc.StartAngle, baseArc.EndAngle);
					}
				}
				// Each dimension is added only when its measured value is positive, so zero-height
				// layers leave no empty dimension.
				if (drawDimension)
				{
					strLayer = DxfLayerEnum.DIMENSION.ToString();
					// Text height comes from the target m_Drawing, so every dimension in this
					// section matches the host drawing's setting.
					float dimensionTextHeight = m_Drawing.DimensionTextHeight;
					SYRALIO.DimensionTextLocationEnum textLocation = SYRALIO.DimensionTextLocationEnum.Top;
					// Width of the upper part, measured along its top edge.
					if (m_b > 0)
					{
						startPoint = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1);
						endPoint = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Bottom, 1f,
							startPoint, endPoint, m_b.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					// The left side stacks dimensions from the bottom up: cobble stone, leveling
					// concrete, m_h2 and m_h1, each ending where the next begins. All of them pass
					// 1f as the fourth argument.
					if (m_CobbleStoneThickness > 0)
					{
						startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
						endPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y + -m_h2 - m_LevelingConcreteThickness);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Left, 1f,
							startPoint, endPoint, m_CobbleStoneThickness.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					if (m_LevelingConcreteThickness > 0)
					{
						startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
						endPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Left, 1f,
							startPoint, endPoint, m_LevelingConcreteThickness.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					if (m_h2 > 0f)
					{
						startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2);
						endPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Left, 1f,
							startPoint, endPoint, m_h2.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					if (m_h1 > 0f)
					{
						startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y);
						endPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y + m_h1);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Left, 1f,
							startPoint, endPoint, m_h1.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					// Combined thickness of both sub-base layers; for example, 150 of cobble plus
					// 50 of leveling is labelled "200". Like the overall height below, it passes
					// 2f where the single parts pass 1f.
					if (m_CobbleStoneThickness > 0 || m_LevelingConcreteThickness > 0)
					{
						startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
						endPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2);
						string text = (m_CobbleStoneThickness + m_LevelingConcreteThickness).ToString();
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Left, 2f,
							startPoint, endPoint, text, m_TextStyle, dimensionTextHeight, textLocation);
					}
					// Overall height from the slab bottom to the top of the upper part, labelled
					// with m_h1 + m_h2.
					if (m_h1 + m_h2 > 0f)
					{
						startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2);
						endPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y + m_h1);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Left, 2f,
							startPoint, endPoint, (m_h1 + m_h2).ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					// The right side gives the slab thickness m_t, then the rest of m_h2 up to the
					// origin, then the ground step m_DeltaS.
					if (m_t > 0f)
					{
						startPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2);
						endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2 + m_t);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Right, 1f,
							startPoint, endPoint, m_t.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					// The remainder m_h2 - m_t is dimensioned only when positive; when m_h2 equals
					// m_t it is skipped.
					if (m_h2 > m_t)
					{
						startPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2 + m_t);
						endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Right, 1f,
							startPoint, endPoint, (m_h2 - m_t).ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					if (m_DeltaS > 0f)
					{
						startPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y);
						endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y + m_DeltaS);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Right, 1f,
							startPoint, endPoint, m_DeltaS.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
					// Overall base width, measured at the lowest point of the section: the cobble
					// bottom, which falls back to Y - m_h2 when both layer thicknesses are zero.
					if (m_B > 0)
					{
						startPoint = new PointF(m_Origin.X - m_B / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
						endPoint = new PointF(m_Origin.X + m_B / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
						drawing.AddDimension(strLayer, SYRALIO.DimensionSideEnum.Top, 1f,
							startPoint, endPoint, m_B.ToString(), m_TextStyle, dimensionTextHeight, textLocation);
					}
				}
				// The finished section is handed to m_Drawing before the finally block runs.
				m_Drawing.AddDrawing(drawing);
			}
			catch (Exception ex)
			{
				// Only the original message is carried over, with the class name and ".DrawNunoTi"
				// appended; the original exception is not attached as the inner exception.
				throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawNunoTi)");
			}
			finally
			{
				// Disposal runs on success and on failure alike; the null check covers a
				// constructor that threw before assignment.
				if (drawing != null)
				{
					drawing.Dispose();
				}
			}
		}
	}
}
