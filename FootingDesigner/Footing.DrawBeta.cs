/*
 * Draws cross-sections of raft-foundation beams into a temporary Drawing, which is then merged
 * into m_Drawing. Each shape method works in coordinates relative to the beam centre and reference
 * level. It builds its outline polylines and per-side slab arrays, then passes them to
 * DrawBetaSection. DrawBetaSection adds the outline, the dashed beam-width lines, the blinding
 * concrete and gravel, the bars and the dimensions. Every point goes through P, so m_Origin must
 * be set first. Sizes, bar positions and layer settings come from other Footing members. Any
 * exception while drawing is rethrown as an ApplicationException tagged with the class and method
 * name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// べた基礎の断面図（L, I, Id, Ln, In, Li）。DrawBetaIi と同じく m_Origin.X を梁芯、m_Origin.Y を基準高さとし、
    /// 梁天端は +m_h1、梁底は -m_h2。スラブは梁芯から ±500 まで描く。
    /// L, I, Id, Ln, In のスラブは梁底から m_h3 のハンチ（水平 m_B2）の上にあり、L 系は右側だけにスラブがある。
    /// </summary>
    public partial class Footing : IDisposable
    {
        /// <summary>スラブを描く範囲（梁芯から）</summary>
        private const float m_SectionEdge = 500;

        /// <summary>L形：左面は梁底まで、右側にスラブ（下面 -h2+h3、上面 -h2+h3+t）</summary>
        private void DrawBetaL(bool drawDimension)
        {
            // ys is the slab underside, h3 above the beam bottom. For example, h2 300 and h3 100
            // give ys −200, and the slab top is ys + t.
            float ys = -m_h2 + m_h3;
            // xb is the right end of the beam bottom: the left face plus the bottom width B1. The
            // haunch rises from xb to xb + B2 at the height ys.
            float xb = -m_b / 2 + m_B1;
            // The first polyline runs along the top from the left face to the slab top. The second
            // runs down the left face, along the bottom, up the haunch and along the slab
            // underside. Only a right slab array {edge, haunch top X, haunch bottom X, underside
            // Y} is passed.
            DrawBetaSection("DrawBetaL", drawDimension, -m_b / 2, xb, new PointF[][] {
                new PointF[] { P(-m_b / 2, m_h1), P(m_b / 2, m_h1), P(m_b / 2, ys + m_t), P(m_SectionEdge, ys + m_t) },
                new PointF[] { P(-m_b / 2, m_h1), P(-m_b / 2, -m_h2), P(xb, -m_h2), P(xb + m_B2, ys), P(m_SectionEdge, ys) } },
                null, new float[] { m_SectionEdge, xb + m_B2, xb, ys }, null, false);
        }

        /// <summary>I形：両側にスラブ、底幅 B1 の両側にハンチ B2</summary>
        private void DrawBetaI(bool drawDimension)
        {
            float ys = -m_h2 + m_h3;
            // The section is symmetric. The bottom spans ±B1/2, and a haunch of horizontal length
            // B2 rises on each side to ys.
            DrawBetaSection("DrawBetaI", drawDimension, -m_B1 / 2, m_B1 / 2, new PointF[][] {
                new PointF[] { P(-m_SectionEdge, ys + m_t), P(-m_b / 2, ys + m_t), P(-m_b / 2, m_h1), P(m_b / 2, m_h1), P(m_b / 2, ys + m_t), P(m_SectionEdge, ys + m_t) },
                new PointF[] { P(-m_SectionEdge, ys), P(-m_B1 / 2 - m_B2, ys), P(-m_B1 / 2, -m_h2), P(m_B1 / 2, -m_h2), P(m_B1 / 2 + m_B2, ys), P(m_SectionEdge, ys) } },
                new float[] { -m_SectionEdge, -m_B1 / 2 - m_B2, -m_B1 / 2, ys }, new float[] { m_SectionEdge, m_B1 / 2 + m_B2, m_B1 / 2, ys }, null, false);
        }

        /// <summary>I形・段差有：右側のハンチとスラブが dh 上がる</summary>
        private void DrawBetaId(bool drawDimension)
        {
            float ys = -m_h2 + m_h3;
            // Same as DrawBetaI except that the right side is raised by dh. The bottom steps up at
            // +B1/2, and the right array's underside is ys + dh, so the right gravel and the t and
            // h3 dimensions follow the step. hasStep adds the dh dimension.
            DrawBetaSection("DrawBetaId", drawDimension, -m_B1 / 2, m_B1 / 2, new PointF[][] {
                new PointF[] { P(-m_SectionEdge, ys + m_t), P(-m_b / 2, ys + m_t), P(-m_b / 2, m_h1), P(m_b / 2, m_h1), P(m_b / 2, ys + m_dh + m_t), P(m_SectionEdge, ys + m_dh + m_t) },
                new PointF[] { P(-m_SectionEdge, ys), P(-m_B1 / 2 - m_B2, ys), P(-m_B1 / 2, -m_h2), P(m_B1 / 2, -m_h2), P(m_B1 / 2, -m_h2 + m_dh), P(m_B1 / 2 + m_B2, ys + m_dh), P(m_SectionEdge, ys + m_dh) } },
                new float[] { -m_SectionEdge, -m_B1 / 2 - m_B2, -m_B1 / 2, ys }, new float[] { m_SectionEdge, m_B1 / 2 + m_B2, m_B1 / 2, ys + m_dh }, null, true);
        }

        /// <summary>L形中間：梁天端とスラブ上面が同じ高さ、右側にスラブ。梁幅 b は破線で示す</summary>
        private void DrawBetaLn(bool drawDimension)
        {
            float ys = -m_h2 + m_h3;
            float xb = -m_b / 2 + m_B1;
            // The top is one line at h1 out to the section edge. A dashed line at +b/2 marks the
            // beam face inside the slab.
            DrawBetaSection("DrawBetaLn", drawDimension, -m_b / 2, xb, new PointF[][] {
                new PointF[] { P(-m_b / 2, m_h1), P(m_SectionEdge, m_h1) },
                new PointF[] { P(-m_b / 2, m_h1), P(-m_b / 2, -m_h2), P(xb, -m_h2), P(xb + m_B2, ys), P(m_SectionEdge, ys) } },
                null, new float[] { m_SectionEdge, xb + m_B2, xb, ys }, new float[] { m_b / 2 }, false);
        }

        /// <summary>I形中間：梁天端とスラブ上面が同じ高さ、両側にスラブ。梁幅 b は破線で示す</summary>
        private void DrawBetaIn(bool drawDimension)
        {
            float ys = -m_h2 + m_h3;
            // The bottom and haunches are the same as in DrawBetaI. Dashed lines at ±b/2 mark the
            // beam faces.
            DrawBetaSection("DrawBetaIn", drawDimension, -m_B1 / 2, m_B1 / 2, new PointF[][] {
                new PointF[] { P(-m_SectionEdge, m_h1), P(m_SectionEdge, m_h1) },
                new PointF[] { P(-m_SectionEdge, ys), P(-m_B1 / 2 - m_B2, ys), P(-m_B1 / 2, -m_h2), P(m_B1 / 2, -m_h2), P(m_B1 / 2 + m_B2, ys), P(m_SectionEdge, ys) } },
                new float[] { -m_SectionEdge, -m_B1 / 2 - m_B2, -m_B1 / 2, ys }, new float[] { m_SectionEdge, m_B1 / 2 + m_B2, m_B1 / 2, ys }, new float[] { -m_b / 2, m_b / 2 }, false);
        }

        /// <summary>L形・実践投影：DrawBetaIi の右半分（スラブ上面が梁天端、下面 h1-t、ハンチ h3）、左面は梁底まで</summary>
        private void DrawBetaLi(bool drawDimension)
        {
            // Here ys is measured down from the beam top (h1 − t), not up from the bottom. The
            // right face drops to ys − h3 before the haunch. For example, h1 400 and t 150 give ys
            // 250.
            float ys = m_h1 - m_t;
            DrawBetaSection("DrawBetaLi", drawDimension, -m_b / 2, m_b / 2, new PointF[][] {
                new PointF[] { P(-m_b / 2, m_h1), P(m_SectionEdge, m_h1) },
                new PointF[] { P(-m_b / 2, m_h1), P(-m_b / 2, -m_h2), P(m_b / 2, -m_h2), P(m_b / 2, ys - m_h3), P(m_b / 2 + m_B2, ys), P(m_SectionEdge, ys) } },
                null, new float[] { m_SectionEdge, m_b / 2 + m_B2, m_b / 2, ys }, null, false);
        }

        /// <summary>梁芯・基準高さからの相対座標を図面座標にする</summary>
        private PointF P(float x, float y)
        {
            // For example, origin (5000, 2000) with x −75 and y 400 gives (4925, 2400).
            return new PointF(m_Origin.X + x, m_Origin.Y + y);
        }

        /// <summary>
        /// べた基礎断面の共通部分：外形、捨てコン・砕石（梁底とスラブ下）、鉄筋、寸法
        /// </summary>
        /// <param name="name">メソッド名（例外メッセージ用）</param>
        /// <param name="drawDimension">寸法を描くかどうか</param>
        /// <param name="bottomLeft">梁底の左端（梁芯から）</param>
        /// <param name="bottomRight">梁底の右端（梁芯から）</param>
        /// <param name="outlines">外形の折れ線（図面座標）</param>
        /// <param name="leftSlab">左スラブ {端, ハンチ上端X, ハンチ下端X, スラブ下面Y}（無ければ null）</param>
        /// <param name="rightSlab">右スラブ（同上）</param>
        /// <param name="hiddenX">梁幅を示す破線のX（無ければ null）</param>
        /// <param name="hasStep">段差（dh）の寸法を描くかどうか</param>
        private void DrawBetaSection(string name, bool drawDimension, float bottomLeft, float bottomRight, PointF[][] outlines,
            float[] leftSlab, float[] rightSlab, float[] hiddenX, bool hasStep)
        {
            // The temporary Drawing is disposed when the block exits, whether or not drawing
            // succeeded.
            using (Drawing drawing = new())
            {
                try
                {
                    // Each polyline becomes consecutive segments, so an array of n points gives n
                    // − 1 lines.
                    foreach (PointF[] outline in outlines)
                        for (int i = 0; i < outline.Length - 1; i++) drawing.AddLine(m_Layer, m_LineType, outline[i], outline[i + 1]);
                    // Each dashed line runs the full beam height, from −h2 to h1, at the given X.
                    if (hiddenX != null)
                        foreach (float x in hiddenX) drawing.AddLine(m_Layer, LineTypeEnum.DASHED.ToString(), P(x, -m_h2), P(x, m_h1));

                    // 梁底の捨てコンと砕石（DrawBetaIi と同じ）
                    float left = bottomLeft - m_LevelingConcreteExtLength;
                    // Blinding and gravel extend m_LevelingConcreteExtLength beyond both ends of
                    // the beam bottom. For example, a bottom of ±75 with a 50 extension gives left
                    // −125 and width 250.
                    float width = bottomRight - bottomLeft + 2 * m_LevelingConcreteExtLength;
                    // Blinding sits directly under the beam bottom. With a thickness of 0 it is
                    // left out, and y0 then puts the gravel right at −h2.
                    if (m_LevelingConcreteThickness > 0)
                        drawing.AddRectangle(m_Layer, m_LineType, P(left, -m_h2), new SizeF(width, m_LevelingConcreteThickness), RectangleDiagonalEnum.Both, string.Empty);
                    if (m_CobbleStoneThickness > 0)
                    {
                        float y0 = -m_h2 - m_LevelingConcreteThickness;
                        drawing.AddRectangle(m_Layer, m_LineType, P(left, y0), new SizeF(width, m_CobbleStoneThickness), RectangleDiagonalEnum.Both, string.Empty);
                        // Hatch strokes start at bottomLeft, every 60, while a stroke c/4 wide
                        // still ends before bottomRight. For example, a bottom from 0 to 200 with
                        // c 100 gives strokes at 0, 60 and 120 (ending at 145), but not at 180
                        // (which would end at 205).
                        for (float x = bottomLeft; x + m_CobbleStoneThickness / 4 < bottomRight; x += 60)
                            drawing.AddLine(m_Layer, m_LineType, P(x, y0 - m_CobbleStoneThickness), P(x + m_CobbleStoneThickness / 4, y0));
                        // Slab gravel is drawn only when the gravel thickness is positive, and
                        // only on the sides that have a slab array.
                        if (leftSlab != null) DrawSlabGravel(drawing, leftSlab);
                        if (rightSlab != null) DrawSlabGravel(drawing, rightSlab);
                    }

                    DrawBetaBars(drawing);

                    if (drawDimension)
                    {
                        // The right slab's underside is used when there is one, otherwise the
                        // left. Each shape method here passes at least one non-null array, so this
                        // never indexes a null.
                        float ys = (rightSlab ?? leftSlab)[3];
                        // yd is the gravel underside, the baseline for the bottom dimension chain.
                        float yd = -m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness;
                        AddBetaDimension(drawing, DimensionSideEnum.Top, 1, -m_b / 2, m_h1, m_b / 2, m_h1, m_b);
                        AddBetaDimension(drawing, DimensionSideEnum.Left, 1, -m_b, yd, -m_b, yd + m_CobbleStoneThickness, m_CobbleStoneThickness);
                        AddBetaDimension(drawing, DimensionSideEnum.Left, 1, -m_b, -m_h2 - m_LevelingConcreteThickness, -m_b, -m_h2, m_LevelingConcreteThickness);
                        // The h2 value is passed as 0 unless h1 is positive, so it is then
                        // dropped. The level-2 h1 + h2 total still gives the full height.
                        AddBetaDimension(drawing, DimensionSideEnum.Left, 1, -m_b, -m_h2, -m_b, 0, m_h1 > 0 ? m_h2 : 0);
                        AddBetaDimension(drawing, DimensionSideEnum.Left, 1, -m_b, 0, -m_b, m_h1, m_h1);
                        // Level 2 holds the totals: blinding plus gravel, and h1 + h2.
                        AddBetaDimension(drawing, DimensionSideEnum.Left, 2, -m_b, yd, -m_b, -m_h2, m_CobbleStoneThickness + m_LevelingConcreteThickness);
                        AddBetaDimension(drawing, DimensionSideEnum.Left, 2, -m_b, -m_h2, -m_b, m_h1, m_h1 + m_h2);
                        // スラブ厚 t（中間形は梁天端まで）とハンチ h3 は右側
                        float yt = (m_Shape == FootingShapeEnum.BetaLn || m_Shape == FootingShapeEnum.BetaIn || m_Shape == FootingShapeEnum.BetaLn_W || m_Shape == FootingShapeEnum.BetaIn_W) ? m_h1 : ys + m_t;
                        // For the flush-top shapes yt is the beam top, so the value shown is h1 −
                        // ys rather than t. For example, in Ln with h1 400, h2 300 and h3 100, it
                        // shows 600.
                        AddBetaDimension(drawing, DimensionSideEnum.Right, 2, m_SectionEdge, ys, m_SectionEdge, yt, yt - ys);
                        AddBetaDimension(drawing, DimensionSideEnum.Right, 2, m_SectionEdge, ys - m_h3, m_SectionEdge, ys, m_h3);
                        if (hasStep) AddBetaDimension(drawing, DimensionSideEnum.Right, 1, bottomRight, -m_h2, bottomRight, -m_h2 + m_dh, m_dh);
                        // In the bottom chain, the left slab goes from haunch top X to bottom X
                        // and the right slab the other way round, so both dimensions run left to
                        // right.
                        AddBetaDimension(drawing, DimensionSideEnum.Bottom, 1, bottomLeft, yd, bottomRight, yd, bottomRight - bottomLeft);
                        if (leftSlab != null) AddBetaDimension(drawing, DimensionSideEnum.Bottom, 1, leftSlab[1], yd, leftSlab[2], yd, m_B2);
                        if (rightSlab != null) AddBetaDimension(drawing, DimensionSideEnum.Bottom, 1, rightSlab[2], yd, rightSlab[1], yd, m_B2);
                    }

                    // The section is merged into m_Drawing only after every step above has
                    // succeeded.
                    m_Drawing.AddDrawing(drawing);
                }
                catch (Exception ex)
                {
                    // Only the message is carried over, with the class and method name appended.
                    throw new ApplicationException(ex.Message + "(" + m_ClassName + "." + name + ")");
                }
            }
        }

        /// <summary>
        /// スラブ下の砕石：下面の線を端からハンチ（砕石がハンチより厚ければハンチ下端）まで引き、100 ピッチで斜線を入れる
        /// </summary>
        /// <param name="slab">{端, ハンチ上端X, ハンチ下端X, スラブ下面Y}</param>
        private void DrawSlabGravel(Drawing drawing, float[] slab)
        {
            float c = m_CobbleStoneThickness;
            float y = slab[3] - c;
            // When the gravel is thinner than the haunch, the line stops where the haunch face is
            // c below the slab. For example, a top X of 200, a bottom X of 100, h3 100 and c 50
            // give stop 150. Otherwise it runs to the haunch bottom X.
            float stop = (c < m_h3 && m_h3 > 0) ? slab[1] + (slab[2] - slab[1]) * c / m_h3 : slab[2];
            drawing.AddLine(m_Layer, m_LineType, P(slab[0], y), P(stop, y));
            // The step follows the direction from edge to stop. The left slab at −500 draws
            // strokes at −500, −400 and −300 towards a stop of −150. The right slab at 500 starts
            // one pitch inside, at 400 and then 300, because each stroke leans right by c/4.
            // Strokes stop once 100 or less remains.
            float step = slab[0] < stop ? 100 : -100;
            // 斜線は右上がりなので、右側のスラブは端から1ピッチ内側から描く
            for (float x = slab[0] + Math.Min(step, 0); Math.Abs(stop - x) > 100; x += step)
                drawing.AddLine(m_Layer, m_LineType, P(x, y), P(x + c / 4, slab[3]));
        }

        /// <summary>主筋・腹筋・スターラップ（DrawBetaIi と同じ描き方）</summary>
        private void DrawBetaBars(Drawing drawing)
        {
            // Main bars are circles of radius 10 and mid bars circles of radius 7, placed at the
            // bar positions and shifted by P.
            string barLayer = DxfLayerEnum.BAR.ToString();
            string barLineType = LineTypeEnum.Continuous.ToString();
            foreach (PointObject pt in GetUpperMainBarPoints()) drawing.AddCircle(barLayer, barLineType, P(pt.X, pt.Y), 10);
            foreach (PointObject pt in GetLowerMainBarPoints()) drawing.AddCircle(barLayer, barLineType, P(pt.X, pt.Y), 10);
            foreach (PointObject pt in GetMidBarPoints()) drawing.AddCircle(barLayer, barLineType, P(pt.X, pt.Y), 7);

            barLayer = DxfLayerEnum.LINEARBAR.ToString();
            float thickness = 10;
            // Any entry that is not a LineObject is read as an ArcObject.
            ArrayList stirrupLines = GetStirrupLines();
            for (int i = 0; i < stirrupLines.Count; i++)
            {
                LineObject line = stirrupLines[i] as LineObject;
                ArcObject arc = stirrupLines[i] as ArcObject;
                if (line != null)
                {
                    // 水平に組んでから線の角度で回転し、最後に原点へ移す
                    PointF[] sp = new PointF[] {
                        new PointF(line.Sx, line.Sy - thickness / 2), new PointF(line.Sx + line.GetLength(), line.Sy - thickness / 2),
                        new PointF(line.Sx, line.Sy + thickness / 2), new PointF(line.Sx + line.GetLength(), line.Sy + thickness / 2) };
                    // The two parallel lines are laid out horizontally from the start, half the
                    // thickness above and below. They are rotated about line.Start, which is in
                    // relative coordinates, and only then shifted by P. Shifting first would
                    // rotate them about the wrong point.
                    float angle = line.GetAngle(line.Start);
                    for (int j = 0; j < 4; j++)
                    {
                        if (angle != 0) sp[j] = DrawingPanel.GetRotatedPoint(sp[j], line.Start, angle);
                        sp[j] = P(sp[j].X, sp[j].Y);
                    }
                    drawing.AddLine(barLayer, barLineType, sp[0], sp[1]);
                    drawing.AddLine(barLayer, barLineType, sp[2], sp[3]);
                    // Only the presence of the StartClose or EndClose key matters. Each closes
                    // that end with a cross stroke.
                    if (line.Info.ContainsKey("StartClose")) drawing.AddLine(barLayer, barLineType, sp[0], sp[2]);
                    if (line.Info.ContainsKey("EndClose")) drawing.AddLine(barLayer, barLineType, sp[1], sp[3]);
                }
                else
                {
                    // Two arcs with the same centre and angles are offset inward and outward by
                    // half the thickness.
                    drawing.AddArc(barLayer, barLineType, P(arc.Cx, arc.Cy), arc.Radius - thickness / 2, arc.StartAngle, arc.EndAngle);
                    drawing.AddArc(barLayer, barLineType, P(arc.Cx, arc.Cy), arc.Radius + thickness / 2, arc.StartAngle, arc.EndAngle);
                }
            }
        }

        /// <summary>寸法（値が 0 以下なら描かない）</summary>
        private void AddBetaDimension(Drawing drawing, DimensionSideEnum side, int level, float x1, float y1, float x2, float y2, float value)
        {
            // Zero values, such as an absent gravel layer, are skipped. The value is printed with
            // default float formatting.
            if (value <= 0) return;
            drawing.AddDimension(DxfLayerEnum.DIMENSION.ToString(), side, level, P(x1, y1), P(x2, y2), value.ToString(), m_TextStyle,
                m_Drawing.DimensionTextHeight, DimensionTextLocationEnum.Top);
        }
    }
}
