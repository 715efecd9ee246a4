/*
 * Builds two cross-section figures of the footing, an L-shaped one (DrawNunoL) and a plain
 * rectangular one (DrawNunoRect), each as a fresh SYRALIO.Drawing that is handed to m_Drawing and
 * then disposed. Both follow the same order: concrete outline, ground line with short hatch
 * strokes, optional leveling-concrete and gravel layers, bar circles, stirrup bands and finally,
 * when drawDimension is true, dimension lines. All positions are built from m_Origin plus the
 * shared size fields (m_b, m_B, m_h1, m_h2, m_t, m_DeltaS and the layer thicknesses). Bar
 * positions come from the Get*Points and Get*Lines helpers in coordinates relative to m_Origin, so
 * each one is shifted by m_Origin before drawing. Any exception is rethrown as an
 * ApplicationException whose message names the method.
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
		/// Draws the L-shaped section: a stem m_b wide standing on the left end of a base slab m_B
		/// long and m_t thick. The stem's left face runs the full height from m_Origin.Y - m_h2 to
		/// m_Origin.Y + m_h1. Its right face stops where the slab's top surface is. When
		/// drawDimension is false, only the geometry and bars are added.
		/// </summary>
		private void DrawNunoL(bool drawDimension)
		{
			//L形図
			SYRALIO.Drawing drawing = null;
			// Every failure inside is rewrapped with "(<m_ClassName>.DrawNunoL)" appended to the
			// message; only the message text is carried over into the new exception.
			try
			{
				// Created inside try so that finally can dispose it even when a later Add call
				// throws.
				drawing = new SYRALIO.Drawing();
				PointF p1, p2;

                //底板の描画---------------
                p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
				// Top edge of the stem, from x = -m_b/2 to +m_b/2 around the origin, at height
				// m_h1 above m_Origin.Y.
				p2 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y + m_h1);
                // All outline and soil lines use the instance layer and line type; bars and
                // dimensions later switch to their own named layers.
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Left face of the stem, running the whole height from the slab bottom (-m_h2) to
                // the stem top (+m_h1).
                p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                // The left face also serves as the left end of the slab, because the slab starts
                // at x = -m_b/2.
                p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Right face of the stem starts at -m_h2 + m_t, the slab's top surface, and not at
                // the bottom, which is what gives the L its inner corner.
                p1 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y - m_h2 + m_t);
                p2 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y + m_h1);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Top of the slab, from the stem's right face out to x = -m_b/2 + m_B. For
                // example, m_b = 400 and m_B = 1500 give a slab top from x = 200 to x = 1300.
                p1 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y - m_h2 + m_t);
                p2 = new PointF(m_Origin.X - m_b / 2.0F + m_B, m_Origin.Y - m_h2 + m_t);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Right end of the slab, m_t high, at the far end x = -m_b/2 + m_B.
                p1 = new PointF(m_Origin.X - m_b / 2.0F + m_B, m_Origin.Y - m_h2 + m_t);
                p2 = new PointF(m_Origin.X - m_b / 2.0F + m_B, m_Origin.Y - m_h2);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Bottom of the slab spans the full base length m_B, starting at the stem's left
                // face.
                p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                p2 = new PointF(m_Origin.X - m_b / 2.0F + m_B, m_Origin.Y - m_h2);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);
                //底板の描画＊ここまで--------

                //土-------------------
                p1 = new PointF(m_Origin.X - m_B / 2.0F, m_Origin.Y);
                // Ground line on the stem's left side, at m_Origin.Y, running out from x = -m_B/2
                // to the stem face.
                p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);
                // Ground on the right side sits m_DeltaS above m_Origin.Y, so the two sides can
                // show different ground levels. That line runs from the stem face to x = +m_B.
                p1 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y + m_DeltaS);
                p2 = new PointF(m_Origin.X + m_B, m_Origin.Y + m_DeltaS);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // First 45-degree hatch stroke under the left ground line: it rises 40 units over
                // 40 units from x = -m_B/2 up to the ground line.
                p1 = new PointF(m_Origin.X - m_B / 2.0F, m_Origin.Y - 40);
                p2 = new PointF(p1.X + 40, m_Origin.Y);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Four more strokes, each shifted 20 to the right, make five parallel strokes.
                // They cover x = -m_B/2 to -m_B/2 + 120.
                for (int i = 0; i < 4; i++)
                {
                    p1 = new PointF(p1.X + 20, p1.Y);
                    p2 = new PointF(p2.X + 20, p2.Y);
                    drawing.AddLine(m_Layer, m_LineType, p1, p2);
                }

                // The right-hand hatch starts on the raised ground line at x = +m_B/2 and slopes
                // down to the left. The loop below copies it four times, stepping 20 to the left
                // each time.
                p1 = new PointF(m_Origin.X + m_B/2.0F, m_Origin.Y + m_DeltaS);
                p2 = new PointF(p1.X - 40, p1.Y - 40);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                for (int i = 0; i < 4; i++)
                {
                    p1 = new PointF(p1.X - 20, p1.Y);
                    p2 = new PointF(p2.X - 20, p2.Y);
                    drawing.AddLine(m_Layer, m_LineType, p1, p2);
                }
                //土＊ここまで---------------

                //捨てコン-------------------
                if (m_LevelingConcreteThickness > 0)
                {
                    // Leveling concrete is a rectangle under the slab bottom (-m_h2). It overhangs
                    // the slab's left end by m_LevelingConcreteExtLength, and its width adds that
                    // overhang on both sides of m_B. It is skipped entirely when the thickness is
                    // zero or negative.
                    p1 = new PointF(m_Origin.X - m_b / 2 - m_LevelingConcreteExtLength, m_Origin.Y - m_h2);
                    SizeF size = new SizeF(m_B + 2 * m_LevelingConcreteExtLength , m_LevelingConcreteThickness);
                    drawing.AddRectangle(m_Layer, m_LineType, p1, size, SYRALIO.RectangleDiagonalEnum.RightUpDownLeft, String.Empty );
                }
                //捨てコン＊ここまで--------


                //砂利-------------------
                if (m_CobbleStoneThickness > 0)
                {
                    // The gravel rectangle sits directly under the leveling concrete, at -m_h2 -
                    // m_LevelingConcreteThickness. It uses the same x start and width as the
                    // concrete, so the two layers line up even when the concrete thickness is 0.
                    p1 = new PointF(m_Origin.X - m_b / 2 - m_LevelingConcreteExtLength, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                    SizeF size = new SizeF(m_B + 2 * m_LevelingConcreteExtLength, m_CobbleStoneThickness);
                    drawing.AddRectangle(m_Layer, m_LineType, p1, size, SYRALIO.RectangleDiagonalEnum.RightUpDownLeft, String.Empty);
                    // First gravel stroke goes from the bottom of the gravel layer at the slab's
                    // left end up to the layer's top. It leans right by a quarter of the gravel
                    // thickness.
                    p1 = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                    p2 = new PointF(p1.X + m_CobbleStoneThickness / 4, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                    drawing.AddLine(m_Layer, m_LineType, p1, p2);

                    // Strokes repeat every 100 units until the upper end passes the slab's far end
                    // minus 100. For example, a left end of 0, m_B = 1000 and gravel 100 give
                    // stroke tops at 25, 125, ... 925, which is ten strokes in all.
                    while (p2.X < m_Origin.X - m_b / 2 + m_B - 100)
                    {
                        p1 = new PointF(p1.X + 100, p1.Y);
                        p2 = new PointF(p2.X + 100, p2.Y);
                        drawing.AddLine(m_Layer, m_LineType, p1, p2);
                    }
                }
                //砂利＊ここまで--------


                //鉄筋の描画---------------
                string layerName = DxfLayerEnum.BAR.ToString();
                // A single solid line type is used for every bar element, independent of
                // m_LineType.
                string lineType = SYRALIO.LineTypeEnum.Solid.ToString();
                //上端直径25mmの鉄筋を描画
                List<SYRALIO.PointObject> pList = GetUpperMainBarPoints();
				// Upper main bars are drawn as circles of radius 10 at helper points that are
				// relative to m_Origin.
				for (int i = 0; i < pList.Count; i++)
				{
                    SYRALIO.PointObject po = pList[i];
                    PointF p = new PointF(m_Origin.X + po.X, m_Origin.Y + po.Y);
                    drawing.AddCircle(layerName, lineType, p, 10);
				}

                //下端直径25mmの鉄筋を描画
                pList = GetLowerMainBarPoints();
                // Lower main bars use the same radius 10 as the upper ones.
                for (int i = 0; i < pList.Count; i++)
                {
                    SYRALIO.PointObject po = pList[i];
                    PointF p = new PointF(m_Origin.X + po.X, m_Origin.Y + po.Y);
                    drawing.AddCircle(layerName, lineType, p, 10);
                }

                //中間補助径13mmの鉄筋を描画
                pList = GetMidBarPoints();
                // Mid-height auxiliary bars are drawn smaller, with radius 7.
                for (int i = 0; i < pList.Count; i++)
                {
                    SYRALIO.PointObject po = pList[i];
                    PointF p = new PointF(m_Origin.X + po.X, m_Origin.Y + po.Y);
                    drawing.AddCircle(layerName, lineType, p, 7);
                }

                //梁側配力筋13mmの鉄筋を描画
                pList = GetTransmitBarPoints();
                // Transmit bars also use radius 7. Only the L-shaped section draws this group.
                for (int i = 0; i < pList.Count; i++)
                {
                    SYRALIO.PointObject po = pList[i];
                    PointF p = new PointF(m_Origin.X + po.X, m_Origin.Y + po.Y);
                    drawing.AddCircle(layerName, lineType, p, 7);
                }

                // Stirrups and other linear bars move to the LINEARBAR layer; the BAR layer above
                // holds only circles.
                layerName = DxfLayerEnum.LINEARBAR.ToString();
                // The list mixes LineObject and ArcObject entries. Any entry that is not a
                // LineObject is read as an ArcObject in the else branch.
                ArrayList lineList = GetStirrupLines();
                for (int i = 0; i < lineList.Count; i++)
                {
                    //線の並行線を引くのはごちゃついて見にくいので、線に太さをもたせる（連続して鉄筋をうまく表現する）
                    float deviation = 10f;
                    // Each bar centreline becomes a band of two parallel strokes 10 units apart
                    // (±deviation/2), so the bar shows a thickness.
                    SYRALIO.LineObject lo = lineList[i] as SYRALIO.LineObject;
                    SYRALIO.ArcObject ao = lineList[i] as SYRALIO.ArcObject;
                    if (lo != null)
                    {
                        //直線
                        PointF startTop1 = new PointF(lo.Sx, lo.Sy - deviation / 2f);
                        PointF terminateTop1 = new PointF(lo.Sx + lo.GetLength(), lo.Sy - deviation / 2f);
                        PointF startTop2 = new PointF(lo.Sx, lo.Sy + deviation / 2f);
                        PointF terminateTop2 = new PointF(lo.Sx + lo.GetLength(), lo.Sy + deviation / 2f);
                        // The angle is taken at the segment's own start point, and the rotation
                        // pivots on lo.Start. Both are in helper-local coordinates, so the band is
                        // turned before the origin offset is added.
                        float degree = lo.GetAngle(lo.Start);
                        // Horizontal segments skip the rotation and keep the points exactly as
                        // they were built.
                        if (degree != 0)
                        {
                            startTop1 = SYRALIO.DrawingPanel.GetRotatedPoint(startTop1, lo.Start, degree);
                            terminateTop1 = SYRALIO.DrawingPanel.GetRotatedPoint(terminateTop1, lo.Start, degree);
                            startTop2 = SYRALIO.DrawingPanel.GetRotatedPoint(startTop2, lo.Start, degree);
                            terminateTop2 = SYRALIO.DrawingPanel.GetRotatedPoint(terminateTop2, lo.Start, degree);
                        }
                        // The shift to m_Origin comes only after the rotation; doing it first
                        // would rotate around a point in the wrong coordinate space.
                        startTop1 = new PointF(m_Origin.X + startTop1.X, m_Origin.Y + startTop1.Y);
                        terminateTop1 = new PointF(m_Origin.X + terminateTop1.X, m_Origin.Y + terminateTop1.Y);
                        startTop2 = new PointF(m_Origin.X + startTop2.X, m_Origin.Y + startTop2.Y);
                        terminateTop2 = new PointF(m_Origin.X + terminateTop2.X, m_Origin.Y + terminateTop2.Y);
                        drawing.AddLine(layerName, lineType, startTop1, terminateTop1);
                        drawing.AddLine(layerName, lineType, startTop2, terminateTop2);
                        // A segment flagged with the key "StartClose" in its Info dictionary gets
                        // a short cap across its start. This closes the band's end where the bar
                        // ends there.
                        if (lo.Info.ContainsKey("StartClose")) drawing.AddLine(layerName, lineType, startTop1, startTop2);
                        // "EndClose" caps the other end the same way; segments without either key
                        // stay open, so consecutive segments join into one continuous band.
                        if (lo.Info.ContainsKey("EndClose")) drawing.AddLine(layerName, lineType, terminateTop1, terminateTop2);
                    }
                    else
                    {
                        //曲線
                        PointF p = new PointF(m_Origin.X + ao.Cx, m_Origin.Y + ao.Cy);
                        drawing.AddArc(layerName, lineType, p, ao.Radius - deviation / 2, ao.StartAngle, ao.EndAngle);
                        drawing.AddArc(layerName, lineType, p, ao.Radius + deviation / 2, ao.StartAngle, ao.EndAngle);
                    }
                }

                //下端直径10mmのベース筋を描画
                layerName = DxfLayerEnum.LINEARBAR.ToString();
                // Base bars go through the same band drawing as the stirrups, on the same
                // LINEARBAR layer.
                lineList = GetBaseBarLines();
                for (int i = 0; i < lineList.Count; i++)
                {
                    //線の並行線を引くのはごちゃついて見にくいので、線に太さをもたせる（連続して鉄筋をうまく表現する）
                    float deviation = 10f;
                    // Same line/arc split and ±5 offset as the stirrup loop above, applied to the
                    // base bar list.
                    SYRALIO.LineObject lo = lineList[i] as SYRALIO.LineObject;
                    SYRALIO.ArcObject ao = lineList[i] as SYRALIO.ArcObject;
                    if (lo != null)
                    {
                        //直線
                        PointF startTop1 = new PointF(lo.Sx, lo.Sy - deviation / 2f);
                        PointF terminateTop1 = new PointF(lo.Sx + lo.GetLength(), lo.Sy - deviation / 2f);
                        PointF startTop2 = new PointF(lo.Sx, lo.Sy + deviation / 2f);
                        PointF terminateTop2 = new PointF(lo.Sx + lo.GetLength(), lo.Sy + deviation / 2f);
                        float degree = lo.GetAngle(lo.Start);
                        if (degree != 0)
                        {
                            startTop1 = SYRALIO.DrawingPanel.GetRotatedPoint(startTop1, lo.Start, degree);
                            terminateTop1 = SYRALIO.DrawingPanel.GetRotatedPoint(terminateTop1, lo.Start, degree);
                            startTop2 = SYRALIO.DrawingPanel.GetRotatedPoint(startTop2, lo.Start, degree);
                            terminateTop2 = SYRALIO.DrawingPanel.GetRotatedPoint(terminateTop2, lo.Start, degree);
                        }
                        startTop1 = new PointF(m_Origin.X + startTop1.X, m_Origin.Y + startTop1.Y);
                        terminateTop1 = new PointF(m_Origin.X + terminateTop1.X, m_Origin.Y + terminateTop1.Y);
                        startTop2 = new PointF(m_Origin.X + startTop2.X, m_Origin.Y + startTop2.Y);
                        terminateTop2 = new PointF(m_Origin.X + terminateTop2.X, m_Origin.Y + terminateTop2.Y);
                        drawing.AddLine(layerName, lineType, startTop1, terminateTop1);
                        drawing.AddLine(layerName, lineType, startTop2, terminateTop2);
                        if (lo.Info.ContainsKey("StartClose")) drawing.AddLine(layerName, lineType, startTop1, startTop2);
                        if (lo.Info.ContainsKey("EndClose")) drawing.AddLine(layerName, lineType, terminateTop1, terminateTop2);
                    }
                    else
                    {
                        //曲線
                        PointF p = new PointF(m_Origin.X + ao.Cx, m_Origin.Y + ao.Cy);
                        drawing.AddArc(layerName, lineType, p, ao.Radius - deviation / 2, ao.StartAngle, ao.EndAngle);
                        drawing.AddArc(layerName, lineType, p, ao.Radius + deviation / 2, ao.StartAngle, ao.EndAngle);
                    }
                }
                //鉄筋の描画＊ここまで-----------

                if (drawDimension)
				{
                    //寸法線の作成準備
                    layerName = DxfLayerEnum.DIMENSION.ToString();
                    // Text height comes from the shared m_Drawing so that dimensions match the
                    // rest of the sheet.
                    float dimensionTextHeight = m_Drawing.DimensionTextHeight;
                    SYRALIO.DimensionTextLocationEnum dimensionTextLocation = SYRALIO.DimensionTextLocationEnum.Inside;

					//寸法線の描画---------------
					if (m_b > 0)
					{
						// Stem width dimension on the top edge, placed above it; it is skipped
						// when m_b is not positive, as are all the other dimensions below when
						// their length is not positive.
						p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
						p2 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y + m_h1);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Up, 1, p1, p2, m_b.ToString(), m_TextStyle, dimensionTextHeight  , dimensionTextLocation);
                    }
                    if (m_CobbleStoneThickness > 0)
                    {
                        // Gravel thickness is measured on the stem's left face, from the gravel
                        // bottom up to the leveling-concrete bottom.
                        p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                        p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + -m_h2 - m_LevelingConcreteThickness);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_CobbleStoneThickness.ToString(), m_TextStyle, dimensionTextHeight, dimensionTextLocation);
                    }
                    if (m_LevelingConcreteThickness > 0)
                    {
                        // Leveling-concrete thickness, stacked directly above the gravel dimension
                        // on the same left line.
                        p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                        p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_LevelingConcreteThickness.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    if (m_h2  > 0)
					{
						// Depth below ground: from the slab bottom up to m_Origin.Y.
						p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                        p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_h2.ToString(), m_TextStyle, dimensionTextHeight  , dimensionTextLocation);
                    }
                    if (m_h1 > 0)
					{
                            // Height above ground: from m_Origin.Y up to the stem top.
                            p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y);
                            p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
                            drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_h1.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    // Combined gravel plus leveling thickness is placed at level 2, apart from the
                    // level-1 pieces it adds up. It is drawn when either layer exists.
                    if (m_CobbleStoneThickness > 0 || m_LevelingConcreteThickness > 0)
                    {
                        p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                        p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                        // The label is the numeric sum; for example, gravel 100 plus concrete 50
                        // gives "150".
                        string s = (m_CobbleStoneThickness+ m_LevelingConcreteThickness ).ToString();
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 2, p1, p2, s, m_TextStyle, dimensionTextHeight, dimensionTextLocation);
                    }
                    // Total stem height m_h1 + m_h2 is placed at level 2, beside the level-1
                    // above- and below-ground parts.
                    if (m_h1 + m_h2 > 0)
					{
                        p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                        p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 2, p1, p2, (m_h1 + m_h2).ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    if (m_t > 0)
					{
                        // Slab thickness is dimensioned on the right, at x = +m_B from the origin,
                        // from the slab bottom to its top.
                        p1 = new PointF(m_Origin.X + m_B, m_Origin.Y - m_h2);
                        p2 = new PointF(m_Origin.X + m_B, m_Origin.Y - m_h2 + m_t);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Right, 1, p1, p2, m_t.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    // The gap from the slab top to the ground line is drawn only when the slab top
                    // lies below ground. For example, m_h2 = 800 and m_t = 300 give a label of
                    // 500.
                    if (m_h2 > m_t)
					{
                        p1 = new PointF(m_Origin.X + m_B, m_Origin.Y - m_h2 + m_t);
                        p2 = new PointF(m_Origin.X + m_B, m_Origin.Y);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Right, 1, p1, p2, (m_h2 - m_t).ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    if (m_DeltaS > 0)
                    {
                        // Right-side ground rise m_DeltaS, measured upward from m_Origin.Y.
                        p1 = new PointF(m_Origin.X + m_B, m_Origin.Y);
                        p2 = new PointF(m_Origin.X + m_B, m_Origin.Y + m_DeltaS);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Right, 1, p1, p2, m_DeltaS.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    if (m_B > 0)
                    {
                        // The base length is dimensioned along the very bottom of the gravel
                        // layer, so it clears the leveling and gravel outlines above it.
                        p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                        p2 = new PointF(m_Origin.X - m_b / 2.0F + m_B, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Down, 1, p1, p2, m_B.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    //寸法線の描画＊ここまで-------２
                }

                // The finished figure is handed to the shared drawing here; the finally block
                // still disposes the local object afterwards, on success as well as on failure.
                m_Drawing.AddDrawing(drawing);
			}
			catch (Exception ex)
			{
				// The original exception is not kept as an inner exception; only its message
				// survives, with the method name appended.
				throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawNunoL)");
			}
			finally
			{
				// drawing stays null if the constructor itself threw, so the check avoids calling
				// Dispose on null.
				if(drawing != null)drawing.Dispose();
			}
		}


        /// <summary>
        /// Draws the rectangular section: a block m_b wide from -m_h2 to +m_h1 around m_Origin,
        /// with ground, leveling, gravel, bars and optional dimensions. Unlike the L-shaped
        /// section, it draws no transmit bars, no base bars and no right-side dimensions.
        /// </summary>
        private void DrawNunoRect(bool drawDimension)
        {
            //方形図
            SYRALIO.Drawing drawing = null;
            // Failures are rewrapped with "(<m_ClassName>.DrawNunoRect)" in the message, the same
            // way DrawNunoL does it.
            try
            {
                drawing = new SYRALIO.Drawing();
                PointF p1, p2;

                //底版の描画--------------------
                p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
                // Top edge of the block, centred on m_Origin.X.
                p2 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y + m_h1);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Both side faces run the full height here, because there is no slab step.
                p1 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y - m_h2);
                p2 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y + m_h1);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y - m_h2);
                p2 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y - m_h2);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);
                //底版の描画＊ここまで-----------

                //土-------------------
                p1 = new PointF(m_Origin.X - 2 * m_b , m_Origin.Y);
                p2 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                p1 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y );
                p2 = new PointF(m_Origin.X + 2 * m_b, m_Origin.Y );
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // The left hatch starts at -1.5·m_b; with m_b = 400 that is x = -600, inside the
                // ground line that ends at -800.
                p1 = new PointF(m_Origin.X - 1.5f * m_b , m_Origin.Y - 40F);
                p2 = new PointF(p1.X + 40, m_Origin.Y);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                // Five strokes 20 apart, the same as in the L-shaped section.
                for (int i = 0; i < 4; i++)
                {
                    p1 = new PointF(p1.X + 20, p1.Y);
                    p2 = new PointF(p2.X + 20, p2.Y);
                    drawing.AddLine(m_Layer, m_LineType, p1, p2);
                }

                // The right hatch starts at +1.5·m_b on the ground line, which here has no
                // m_DeltaS offset, and steps left.
                p1 = new PointF(m_Origin.X + 1.5f * m_b, m_Origin.Y );
                p2 = new PointF(p1.X - 40, p1.Y - 40);
                drawing.AddLine(m_Layer, m_LineType, p1, p2);

                for (int i = 0; i < 4; i++)
                {
                    p1 = new PointF(p1.X - 20, p1.Y);
                    p2 = new PointF(p2.X - 20, p2.Y);
                    drawing.AddLine(m_Layer, m_LineType, p1, p2);
                }
                //土＊ここまで-------------------

                //捨てコン-------------------
                if (m_LevelingConcreteThickness > 0)
                {
                    // Leveling concrete spans from -m_b - ext to +m_b + ext. That is a full m_b
                    // wider than the block on each side, plus the extension.
                    p1 = new PointF(m_Origin.X - m_b - m_LevelingConcreteExtLength, m_Origin.Y - m_h2);
                    SizeF size = new SizeF(2*m_b + 2*m_LevelingConcreteExtLength, m_LevelingConcreteThickness);
                    drawing.AddRectangle(m_Layer, m_LineType, p1, size, SYRALIO.RectangleDiagonalEnum.RightUpDownLeft, String.Empty);
                }
                //捨てコン＊ここまで--------


                //砂利-------------------
                if (m_CobbleStoneThickness > 0)
                {
                    // Gravel sits directly under the leveling concrete with the same x extent and
                    // width.
                    p1 = new PointF(m_Origin.X - m_b - m_LevelingConcreteExtLength, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                    SizeF size = new SizeF(2*m_b + 2*m_LevelingConcreteExtLength, m_CobbleStoneThickness);
                    drawing.AddRectangle(m_Layer, m_LineType, p1, size, SYRALIO.RectangleDiagonalEnum.RightUpDownLeft, String.Empty);
                    p1 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                    // First gravel stroke starts at x = -m_b and leans right by a quarter of the
                    // gravel thickness.
                    p2 = new PointF(p1.X + m_CobbleStoneThickness/4, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                    drawing.AddLine(m_Layer, m_LineType, p1, p2);

                    // Repeats every 100 units while the stroke top is left of +m_b - 100, so the
                    // strokes cover the layer from -m_b to about +m_b.
                    while (p2.X < m_Origin.X + m_b - 100)
                    {
                        p1 = new PointF(p1.X + 100, p1.Y);
                        p2 = new PointF(p2.X + 100, p2.Y);
                        drawing.AddLine(m_Layer, m_LineType, p1, p2);
                    }
                }
                //砂利＊ここまで--------

                //鉄筋の描画---------------
                string layerName = DxfLayerEnum.BAR.ToString();
                string lineType = SYRALIO.LineTypeEnum.Solid.ToString();
                //上端直径25mmの鉄筋を描画
                List<SYRALIO.PointObject> pList = GetUpperMainBarPoints();
                // Bar circles are placed as in DrawNunoL: radius 10 for main bars and 7 for mid
                // bars, all offset by m_Origin.
                for (int i = 0; i < pList.Count; i++)
                {
                    SYRALIO.PointObject po = pList[i];
                    PointF p = new PointF(m_Origin.X + po.X, m_Origin.Y + po.Y);
                    drawing.AddCircle(layerName, lineType, p, 10);
                }

                //下端直径25mmの鉄筋を描画
                pList = GetLowerMainBarPoints();
                for (int i = 0; i < pList.Count; i++)
                {
                    SYRALIO.PointObject po = pList[i];
                    PointF p = new PointF(m_Origin.X + po.X, m_Origin.Y + po.Y);
                    drawing.AddCircle(layerName, lineType, p, 10);
                }

                //中間補助径13mmの鉄筋を描画
                pList = GetMidBarPoints();
                for (int i = 0; i < pList.Count; i++)
                {
                    SYRALIO.PointObject po = pList[i];
                    PointF p = new PointF(m_Origin.X + po.X, m_Origin.Y + po.Y);
                    drawing.AddCircle(layerName, lineType, p, 7);
                }

                layerName = DxfLayerEnum.LINEARBAR.ToString();
                // Stirrup bands use the same ±5 two-stroke construction, rotation about lo.Start
                // and end caps as in DrawNunoL.
                ArrayList lineList = GetStirrupLines();
                for (int i = 0; i < lineList.Count; i++)
                {
                    //線の並行線を引くのはごちゃついて見にくいので、線に太さをもたせる（連続して鉄筋をうまく表現する）
                    float deviation = 10f;
                    SYRALIO.LineObject lo = lineList[i] as SYRALIO.LineObject;
                    SYRALIO.ArcObject ao = lineList[i] as SYRALIO.ArcObject;
                    if (lo != null)
                    {
                        //直線
                        PointF startTop1 = new PointF(lo.Sx, lo.Sy - deviation / 2f);
                        PointF terminateTop1 = new PointF(lo.Sx + lo.GetLength(), lo.Sy - deviation / 2f);
                        PointF startTop2 = new PointF(lo.Sx, lo.Sy + deviation / 2f);
                        PointF terminateTop2 = new PointF(lo.Sx + lo.GetLength(), lo.Sy + deviation / 2f);
                        float degree = lo.GetAngle(lo.Start);
                        if (degree != 0)
                        {
                            startTop1 = SYRALIO.DrawingPanel.GetRotatedPoint(startTop1, lo.Start, degree);
                            terminateTop1 = SYRALIO.DrawingPanel.GetRotatedPoint(terminateTop1, lo.Start, degree);
                            startTop2 = SYRALIO.DrawingPanel.GetRotatedPoint(startTop2, lo.Start, degree);
                            terminateTop2 = SYRALIO.DrawingPanel.GetRotatedPoint(terminateTop2, lo.Start, degree);
                        }
                        startTop1 = new PointF(m_Origin.X + startTop1.X, m_Origin.Y + startTop1.Y);
                        terminateTop1 = new PointF(m_Origin.X + terminateTop1.X, m_Origin.Y + terminateTop1.Y);
                        startTop2 = new PointF(m_Origin.X + startTop2.X, m_Origin.Y + startTop2.Y);
                        terminateTop2 = new PointF(m_Origin.X + terminateTop2.X, m_Origin.Y + terminateTop2.Y);
                        drawing.AddLine(layerName, lineType, startTop1, terminateTop1);
                        drawing.AddLine(layerName, lineType, startTop2, terminateTop2);
                        // End caps are drawn only for segments whose Info contains "StartClose" or
                        // "EndClose".
                        if (lo.Info.ContainsKey("StartClose")) drawing.AddLine(layerName, lineType, startTop1, startTop2);
                        if (lo.Info.ContainsKey("EndClose")) drawing.AddLine(layerName, lineType, terminateTop1, terminateTop2);
                    }
                    else
                    {
                        //曲線
                        PointF p = new PointF(m_Origin.X + ao.Cx, m_Origin.Y + ao.Cy);
                        // Arcs become two concentric arcs at Radius ∓ 5 around the origin-shifted
                        // centre.
                        drawing.AddArc(layerName, lineType, p, ao.Radius - deviation / 2, ao.StartAngle, ao.EndAngle);
                        drawing.AddArc(layerName, lineType, p, ao.Radius + deviation / 2, ao.StartAngle, ao.EndAngle);
                    }
                }
                //鉄筋の描画＊ここまで-----------

                if (drawDimension)
                {
                    //寸法線の作成準備
                    layerName = DxfLayerEnum.DIMENSION.ToString();
                    // Text height comes from the shared drawing, matching the L-shaped section.
                    float dimensionTextHeight = m_Drawing.DimensionTextHeight;
                    SYRALIO.DimensionTextLocationEnum dimensionTextLocation = SYRALIO.DimensionTextLocationEnum.Inside;

                    //寸法線の描画---------------
                    if (m_b > 0)
                    {
                        // Width dimension on the block's top edge.
                        p1 = new PointF(m_Origin.X - m_b / 2.0F, m_Origin.Y + m_h1);
                        p2 = new PointF(m_Origin.X + m_b / 2.0F, m_Origin.Y + m_h1);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Up, 1, p1, p2, m_b.ToString(), m_TextStyle, dimensionTextHeight, dimensionTextLocation);
                    }
                    if (m_CobbleStoneThickness > 0)
                    {
                        // The left-side dimensions sit at x = -m_b, half a width outside the block
                        // face, on the leveling concrete's inner span.
                        p1 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                        p2 = new PointF(m_Origin.X - m_b, m_Origin.Y + -m_h2 - m_LevelingConcreteThickness);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_CobbleStoneThickness.ToString(), m_TextStyle, dimensionTextHeight, dimensionTextLocation);
                    }
                    if (m_LevelingConcreteThickness > 0)
                    {
                        p1 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                        p2 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_LevelingConcreteThickness.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    if (m_h2 > 0)
                    {
                        // Depth from the block bottom to ground level.
                        p1 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                        p2 = new PointF(m_Origin.X - m_b, m_Origin.Y);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_h2.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    if (m_h1 > 0)
                    {
                        // Height from ground level to the block top.
                        p1 = new PointF(m_Origin.X - m_b, m_Origin.Y);
                        p2 = new PointF(m_Origin.X - m_b, m_Origin.Y + m_h1);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 1, p1, p2, m_h1.ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    if (m_CobbleStoneThickness > 0 || m_LevelingConcreteThickness > 0)
                    {
                        // Gravel plus leveling total at level 2, drawn when either layer is
                        // present.
                        p1 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                        p2 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                        string s = (m_CobbleStoneThickness + m_LevelingConcreteThickness).ToString();
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 2, p1, p2, s, m_TextStyle, dimensionTextHeight, dimensionTextLocation);
                    }
                    if (m_h1 + m_h2 > 0)
                    {
                        // Total block height at level 2; m_h1 = 300 and m_h2 = 700 give the label
                        // "1000".
                        p1 = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                        p2 = new PointF(m_Origin.X - m_b, m_Origin.Y + m_h1);
                        drawing.AddDimension(layerName, SYRALIO.DimensionSideEnum.Left, 2, p1, p2, (m_h1 + m_h2).ToString(), m_TextStyle, dimensionTextHeight , dimensionTextLocation);
                    }
                    //寸法線の描画＊ここまで-------２
                }

                // Hands the figure to m_Drawing before the finally block disposes the local
                // object.
                m_Drawing.AddDrawing(drawing);
            }
            catch (Exception ex)
            {
                // Only the message is carried into the new exception, with the method name
                // appended.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawNunoRect)");
            }
            finally
            {
                // Disposal is skipped only when construction failed and drawing is still null.
                if (drawing != null) drawing.Dispose();
            }
        }
    }
}
