/*
 * Draws one footing cross-section into a local Drawing and passes it to the shared m_Drawing once
 * every entity has been added. The order is fixed: the concrete outline, then the optional
 * leveling-concrete and cobble-stone layers with their diagonal strokes and the ground lines
 * beside the footing, then the bar circles and stirrup outlines, and finally dimensions when
 * requested. Every coordinate comes from other members of the class, taken relative to m_Origin.
 * The static fields declared here hold defaults shared by all Footing instances; of these, the
 * drawing reads only the leveling and cobble-stone values.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SYRALIO;

namespace FootingDesigner
{
    public partial class Footing : IDisposable
    {
        /// <summary>
        /// These fields are static, so one value is shared by every Footing instance. Assigning any
        /// of them through one instance changes what all instances, and every later drawing, see.
        /// The initializers below are only the starting values.
        /// </summary>
        private static CalcRangeEnum m_CalcRange = CalcRangeEnum.Opening;
        private static FootingEndStatusEnum m_OuterEnd = FootingEndStatusEnum.Pin;
        private static FootingLoadEnum m_DesignLoad = FootingLoadEnum.Average;
        private static SingleSpanStressEnum m_SingleSpanStress = SingleSpanStressEnum.EndMid;
        private static MultiSpanStressEnum m_MultiSpanStress = MultiSpanStressEnum.DisContinuous;
        private static PointF m_Center = PointF.Empty;
        private static PointF m_GravityCenter = PointF.Empty;
        private static List<float> m_Ixy = null;
        private static PolygonObject m_Outline = null;
        private static string m_ShortDirection = string.Empty;
        private static float m_MtQuake = 0;
        private static float m_MtWind = 0;
        private static float m_Mt = 0;
        private static string m_SoilType = "第１種";
        private static string m_FootingType = "べた基礎";
        private static float m_SoilCapacity = 20;
        private static float m_StandardHeight = 400;
        private static float m_StandardDepth = 300;
        private static float m_StandardSlabLevel = 50;
        private static float m_StandardSlabThickness = 180;
        private static float m_StandardBaseThickness = 150;
        /// <summary>
        /// SizeF is a struct, so this field and m_VentHoleSize hold separate copies of the same 700
        /// by 350 size. Changing one leaves the other as it was.
        /// </summary>
        private static SizeF m_StandardVentHoleSize = new(700, 350);
        /// <summary>
        /// A thickness of zero skips the leveling rectangle and its dimension. The extension length
        /// widens both the leveling and the cobble rectangles on each side. For example, with m_b =
        /// 400 and the default 50, each rectangle spans x from -250 to +250 around the origin.
        /// </summary>
        private static float m_LevelingConcreteThickness = 30;
        private static float m_LevelingConcreteExtLength = 50;
        /// <summary>
        /// A value of zero skips the cobble rectangle, its diagonal strokes, the ground line and
        /// ground strokes beside the footing, and the cobble dimension.
        /// </summary>
        private static float m_CobbleStoneThickness = 100;
        /// <summary>
        /// 910 / 2 is evaluated in integer arithmetic as 455 and only then stored as a float. An
        /// odd numerator here would lose its half.
        /// </summary>
        private static float m_FloorLoadShareWidth = 910 / 2;
        private static string m_ConcreteType = "普通";
        private static float m_Fc = 24;
        private static string m_SmallBar = "SD295";
        private static string m_LargeBar = "SD345";
        private static float m_ftlSmall = 195;
        private static float m_ftsSmall = 295;
        private static float m_ftlLarge = 215;
        private static float m_ftsLarge = 345;
        private static float m_SgRc = 24;
        private static float m_SgC = 23;
        private static float m_SgSoil = 16;
        private static float m_EarthPressureCoef = 0.5f;
        private static float m_AlphaMax = 1;
        private static float m_BaseExtRatio = 4;
        private static float m_BaseMax = 1200;
        private static float m_StirrupPitchMax = 300;
        private static float m_StirrupPitchMin = 100;
        private static float m_BaseBarPitchMax = 300;
        private static float m_BaseBarPitchMin = 100;
        private static float m_StirrupKt = 50;
        private static float m_StirrupKb = 70;
        private static float m_StirrupKl = 70;
        private static float m_StirrupKs = 70;
        private static float m_StirrupKsDouble = 50;
        private static float m_TransmitBarKs = 70;
        private static float m_UpperBarCenter = 76;
        private static float m_LowerBarCenter = 88;
        private static float m_DualUpperBarCenter = 96;
        private static float m_DualLowerBarCenter = 108;
        private static float m_DoubleBarCenter = 76;
        private static float m_DualMainBarPitch = 40;
        private static float m_UpperBarCenterFromStpTop = 15;
        private static float m_LowerBarCenterFromStpBottom = 20;
        private static string m_MainBarMin = "D13";
        private static string m_MainBarMax = "D22";
        private static bool m_UseBeamAtMin = true;
        private static bool m_HasStirrupHook = true;
        private static bool m_HasBaseBarHook = false;
        private static bool m_IsMainBarDualSame = false;
        private static bool m_IsMainBarSame = false;
        private static bool m_UseBarCenter = true;
        private static bool m_IsFulcrumCrossPoint = false;
        private static bool m_UseUnit = false;
        private static float m_StirrupPitchRound = 50;
        private static float m_BaseBarPitchRound = 50;
        private static bool m_JointMainBar = true;
        private static bool m_JointMidBar = true;
        private static bool m_JointTransmitBar = true;
        private static float m_UnitMaxLength = 3640;
        /// <summary>
        /// Each of the four groups that follow (cut, lap, SJoint and CJoint lengths) holds one
        /// separate field per bar size, D10, D13, D16, D19, D22 and D25. A new bar size therefore
        /// needs a field in every group.
        /// </summary>
        private static float m_CutLengthD10 = 5500;
        private static float m_CutLengthD13 = 5500;
        private static float m_CutLengthD16 = 5500;
        private static float m_CutLengthD19 = 5500;
        private static float m_CutLengthD22 = 5500;
        private static float m_CutLengthD25 = 5500;
        private static float m_LapLengthD10 = 500;
        private static float m_LapLengthD13 = 600;
        private static float m_LapLengthD16 = 700;
        private static float m_LapLengthD19 = 800;
        private static float m_LapLengthD22 = 900;
        private static float m_LapLengthD25 = 1100;
        private static float m_SJointLengthD10 = 900;
        private static float m_SJointLengthD13 = 1200;
        private static float m_SJointLengthD16 = 1400;
        private static float m_SJointLengthD19 = 1700;
        private static float m_SJointLengthD22 = 1900;
        private static float m_SJointLengthD25 = 2100;
        private static float m_CJointLengthD10 = 500;
        private static float m_CJointLengthD13 = 600;
        private static float m_CJointLengthD16 = 700;
        private static float m_CJointLengthD19 = 800;
        private static float m_CJointLengthD22 = 1000;
        private static float m_CJointLengthD25 = 1100;
        private static SizeF m_VentHoleSize = new(700, 350);

        /// <summary>
        /// Builds every entity in a local Drawing and hands it to m_Drawing only at the end.
        /// drawDimension decides whether the dimension entities are added.
        /// </summary>
        private void DrawBetaIi(bool drawDimension)
        {
            // The using block disposes the local Drawing whether the method finishes or throws.
            // Because AddDrawing is the last step, a failure partway leaves m_Drawing without a
            // partial section.
            using (Drawing drawing = new())
            {
                try
                {
                    // The first line is a full-width horizontal line at Y + m_h1, running from 500
                    // left to 500 right of the origin. The next seven segments form one chain,
                    // each starting where the previous one ends. The chain runs along Y + m_h1 -
                    // m_t, slopes down by m_h3 from x = -(m_b/2 + m_B2) to the beam face at
                    // -m_b/2, and drops to Y - m_h2. It then crosses the bottom and mirrors the
                    // same path up the right side. For example, with m_b = 400 and m_B2 = 100, the
                    // left slope runs from x = -300 to x = -200. When m_B2 is zero the sloped
                    // segments become vertical, with length m_h3.
                    PointF st, ed;
                    st = new PointF(m_Origin.X - 500, m_Origin.Y + m_h1);
                    ed = new PointF(m_Origin.X + 500, m_Origin.Y + m_h1);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                    st = new PointF(m_Origin.X - 500, m_Origin.Y + m_h1 - m_t);
                    ed = new PointF(m_Origin.X - (m_b / 2 + m_B2), m_Origin.Y + m_h1 - m_t);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                    st = new PointF(m_Origin.X - (m_b / 2 + m_B2), m_Origin.Y + m_h1 - m_t);
                    ed = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1 - m_t - m_h3);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                    st = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1 - m_t - m_h3);
                    ed = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                    st = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2);
                    ed = new PointF(m_Origin.X + m_b / 2, m_Origin.Y - m_h2);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                    st = new PointF(m_Origin.X + m_b / 2, m_Origin.Y - m_h2);
                    ed = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1 - m_t - m_h3);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                    st = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1 - m_t - m_h3);
                    ed = new PointF(m_Origin.X + (m_b / 2 + m_B2), m_Origin.Y + m_h1 - m_t);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                    st = new PointF(m_Origin.X + (m_b / 2 + m_B2), m_Origin.Y + m_h1 - m_t);
                    ed = new PointF(m_Origin.X + 500, m_Origin.Y + m_h1 - m_t);
                    drawing.AddLine(m_Layer, m_LineType, st, ed);

                    if (m_LevelingConcreteThickness > 0)
                    {
                        // The rectangle is centred on the origin: it starts
                        // m_LevelingConcreteExtLength left of the beam face and is m_b plus twice
                        // that length wide. Its corner sits at Y - m_h2, the bottom of the
                        // outline.
                        PointF pt = new PointF(
                            m_Origin.X - m_b / 2 - m_LevelingConcreteExtLength,
                            m_Origin.Y - m_h2);
                        SizeF size = new SizeF(
                            m_b + 2 * m_LevelingConcreteExtLength,
                            m_LevelingConcreteThickness);

                        drawing.AddRectangle(m_Layer, m_LineType, pt, size, RectangleDiagonalEnum.Both, string.Empty);
                    }

                    if (m_CobbleStoneThickness > 0)
                    {
                        // The cobble rectangle uses the same horizontal extent as the leveling
                        // rectangle, since it also uses m_LevelingConcreteExtLength. Its corner is
                        // lowered by the leveling thickness so the two layers stack.
                        PointF pt = new PointF(
                            m_Origin.X - m_b / 2 - m_LevelingConcreteExtLength,
                            m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                        SizeF size = new SizeF(
                            m_b + 2 * m_LevelingConcreteExtLength,
                            m_CobbleStoneThickness);

                        drawing.AddRectangle(m_Layer, m_LineType, pt, size, RectangleDiagonalEnum.Both, string.Empty);

                        // Each diagonal stroke crosses the cobble layer height while moving right
                        // by a quarter of its thickness, and strokes repeat every 60. The loop
                        // stops once a stroke's end is within 60 of the right beam face. For
                        // example, with m_b = 400 and thickness 100, the strokes end at x = -175,
                        // -115, -55, 5, 65, 125 and 185, which makes seven strokes.
                        st = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                        ed = new PointF(st.X + m_CobbleStoneThickness / 4, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                        drawing.AddLine(m_Layer, m_LineType, st, ed);
                        while (ed.X < m_Origin.X + m_b / 2 - 60)
                        {
                            st = new PointF(st.X + 60, st.Y);
                            ed = new PointF(ed.X + 60, ed.Y);
                            drawing.AddLine(m_Layer, m_LineType, st, ed);
                        }

                        // This draws the ground line one cobble thickness below Y + m_h1 - m_t,
                        // outside the footing on both sides. How far it reaches toward the footing
                        // depends on m_B2 and on whether m_h3 is deeper than the cobble layer.
                        if (m_B2 > 0)
                        {
                            if (m_h3 > m_CobbleStoneThickness)
                            {
                                // When the slope is deeper than the cobble layer, the ground line
                                // stops where it meets the slope. For example, with the left slope
                                // from (-200, h1-t-200) to (-300, h1-t) and a cobble thickness of
                                // 100, sy lies halfway up the slope, so a linear GetX gives -250.
                                st = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1 - m_t - m_h3);
                                ed = new PointF(m_Origin.X - m_b / 2 - m_B2, m_Origin.Y + m_h1 - m_t);
                                LineObject line = new LineObject(st, ed);
                                float sy = m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness;
                                float sx = line.GetX(sy);
                                // float.Equals treats NaN as equal to NaN, unlike ==, so this test
                                // does catch a NaN from GetX. In that case no line is drawn on
                                // this side.
                                if (!sx.Equals(float.NaN))
                                {
                                    st = new PointF(m_Origin.X - 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                    ed = new PointF(sx, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                                }

                                // This mirrors the left-side case, so the line runs from the slope
                                // intersection out to 500 right of the origin.
                                st = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1 - m_t - m_h3);
                                ed = new PointF(m_Origin.X + m_b / 2 + m_B2, m_Origin.Y + m_h1 - m_t);
                                line = new LineObject(st, ed);
                                sy = m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness;
                                sx = line.GetX(sy);
                                if (!sx.Equals(float.NaN))
                                {
                                    st = new PointF(sx, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                    ed = new PointF(m_Origin.X + 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                    drawing.AddLine(m_Layer, m_LineType, st, ed);
                                }
                            }
                            else
                            {
                                // When the slope is no deeper than the cobble layer, each ground
                                // line stops at the outer edge of the leveling extension, ±(m_b/2
                                // + m_LevelingConcreteExtLength).
                                st = new PointF(m_Origin.X - 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                ed = new PointF(m_Origin.X - m_b / 2 - m_LevelingConcreteExtLength, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                drawing.AddLine(m_Layer, m_LineType, st, ed);
                                st = new PointF(m_Origin.X + m_b / 2 + m_LevelingConcreteExtLength, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                ed = new PointF(m_Origin.X + 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                drawing.AddLine(m_Layer, m_LineType, st, ed);
                            }
                        }
                        else
                        {
                            // With no m_B2 step, a cobble layer shallower than m_h3 lets the
                            // ground line run to the vertical beam face at ±m_b/2. Otherwise it
                            // stops at the leveling extension edge, exactly as in the m_B2 > 0
                            // case.
                            if (m_h3 > m_CobbleStoneThickness)
                            {
                                st = new PointF(m_Origin.X - 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                ed = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                drawing.AddLine(m_Layer, m_LineType, st, ed);
                                st = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                ed = new PointF(m_Origin.X + 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                drawing.AddLine(m_Layer, m_LineType, st, ed);
                            }
                            else
                            {
                                st = new PointF(m_Origin.X - 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                ed = new PointF(m_Origin.X - m_b / 2 - m_LevelingConcreteExtLength, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                drawing.AddLine(m_Layer, m_LineType, st, ed);
                                st = new PointF(m_Origin.X + m_b / 2 + m_LevelingConcreteExtLength, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                ed = new PointF(m_Origin.X + 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                                drawing.AddLine(m_Layer, m_LineType, st, ed);
                            }
                        }

                        // The left ground strokes start 500 left of the origin and rise from the
                        // ground line to Y + m_h1 - m_t, shifting right by a quarter of the cobble
                        // thickness, and repeat every 100. The loop stops once a stroke's end is
                        // within 100 of the left beam face. For example, with m_b = 400 and a
                        // cobble thickness of 100, the strokes end at x = -475, -375 and -275.
                        st = new PointF(m_Origin.X - 500, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                        ed = new PointF(st.X + m_CobbleStoneThickness / 4, m_Origin.Y + m_h1 - m_t);
                        drawing.AddLine(m_Layer, m_LineType, st, ed);
                        while (ed.X < m_Origin.X - m_b / 2 - 100)
                        {
                            st = new PointF(st.X + 100, st.Y);
                            ed = new PointF(ed.X + 100, ed.Y);
                            drawing.AddLine(m_Layer, m_LineType, st, ed);
                        }

                        // The right strokes begin 100 outside the right beam face rather than at a
                        // fixed offset, and they continue until a stroke's end is within 100 of x
                        // = +500. For example, with m_b = 400 the strokes end at x = 325 and 425.
                        st = new PointF(m_Origin.X + m_b / 2 + 100, m_Origin.Y + m_h1 - m_t - m_CobbleStoneThickness);
                        ed = new PointF(st.X + m_CobbleStoneThickness / 4, m_Origin.Y + m_h1 - m_t);
                        drawing.AddLine(m_Layer, m_LineType, st, ed);
                        while (ed.X < m_Origin.X + 500 - 100)
                        {
                            st = new PointF(st.X + 100, st.Y);
                            ed = new PointF(ed.X + 100, ed.Y);
                            drawing.AddLine(m_Layer, m_LineType, st, ed);
                        }
                    }

                    // The bar point lists hold coordinates relative to m_Origin, so the origin is
                    // added to each point before drawing. Upper and lower main bars are drawn with
                    // radius 10 and mid bars with radius 7, all continuous on the BAR layer.
                    string barLayer = DxfLayerEnum.BAR.ToString();
                    string barLineType = LineTypeEnum.Continuous.ToString();
                    List<PointObject> upperPoints = GetUpperMainBarPoints();
                    for (int i = 0; i < upperPoints.Count; i++)
                    {
                        PointObject pt = upperPoints[i];
                        PointF drawPoint = new PointF(m_Origin.X + pt.X, m_Origin.Y + pt.Y);
                        drawing.AddCircle(barLayer, barLineType, drawPoint, 10);
                    }

                    List<PointObject> lowerPoints = GetLowerMainBarPoints();
                    for (int i = 0; i < lowerPoints.Count; i++)
                    {
                        PointObject pt = lowerPoints[i];
                        PointF drawPoint = new PointF(m_Origin.X + pt.X, m_Origin.Y + pt.Y);
                        drawing.AddCircle(barLayer, barLineType, drawPoint, 10);
                    }

                    List<PointObject> midPoints = GetMidBarPoints();
                    for (int i = 0; i < midPoints.Count; i++)
                    {
                        PointObject pt = midPoints[i];
                        PointF drawPoint = new PointF(m_Origin.X + pt.X, m_Origin.Y + pt.Y);
                        drawing.AddCircle(barLayer, barLineType, drawPoint, 7);
                    }

                    barLayer = DxfLayerEnum.LINEARBAR.ToString();
                    // The list mixes LineObject and ArcObject entries. Any entry that is not a
                    // LineObject goes down the arc branch, so an element of another type leaves
                    // arc null. The resulting exception is rewrapped by the catch below.
                    System.Collections.ArrayList stirrupLines = GetStirrupLines();
                    for (int i = 0; i < stirrupLines.Count; i++)
                    {
                        float strrupThickness = 10;
                        LineObject stirrupLine = stirrupLines[i] as LineObject;
                        ArcObject arc = stirrupLines[i] as ArcObject;
                        if (stirrupLine != null)
                        {
                            // This builds a band 10 thick as if the stirrup ran horizontally from
                            // Start for its full length. The band is then rotated about Start by
                            // the line's angle. Rotation has to come before adding m_Origin
                            // because Start is in relative coordinates; shifting first would
                            // rotate about the wrong point.
                            PointF sp1 = new PointF(stirrupLine.Sx, stirrupLine.Sy - strrupThickness / 2);
                            PointF sp2 = new PointF(stirrupLine.Sx + stirrupLine.GetLength(), stirrupLine.Sy - strrupThickness / 2);
                            PointF sp3 = new PointF(stirrupLine.Sx, stirrupLine.Sy + strrupThickness / 2);
                            PointF sp4 = new PointF(stirrupLine.Sx + stirrupLine.GetLength(), stirrupLine.Sy + strrupThickness / 2);
                            float angle = stirrupLine.GetAngle(stirrupLine.Start);
                            if (angle != 0)
                            {
                                sp1 = DrawingPanel.GetRotatedPoint(sp1, stirrupLine.Start, angle);
                                sp2 = DrawingPanel.GetRotatedPoint(sp2, stirrupLine.Start, angle);
                                sp3 = DrawingPanel.GetRotatedPoint(sp3, stirrupLine.Start, angle);
                                sp4 = DrawingPanel.GetRotatedPoint(sp4, stirrupLine.Start, angle);
                            }

                            sp1 = new PointF(m_Origin.X + sp1.X, m_Origin.Y + sp1.Y);
                            sp2 = new PointF(m_Origin.X + sp2.X, m_Origin.Y + sp2.Y);
                            sp3 = new PointF(m_Origin.X + sp3.X, m_Origin.Y + sp3.Y);
                            sp4 = new PointF(m_Origin.X + sp4.X, m_Origin.Y + sp4.Y);

                            drawing.AddLine(barLayer, barLineType, sp1, sp2);
                            drawing.AddLine(barLayer, barLineType, sp3, sp4);
                            // Band ends are closed only when the Info dictionary holds the
                            // StartClose or EndClose keys. This lets consecutive stirrup pieces
                            // join without internal end caps.
                            if (stirrupLine.Info.ContainsKey("StartClose")) drawing.AddLine(barLayer, barLineType, sp1, sp3);
                            if (stirrupLine.Info.ContainsKey("EndClose")) drawing.AddLine(barLayer, barLineType, sp2, sp4);
                        }
                        else
                        {
                            // An arc stirrup is drawn as two concentric arcs with the same angles,
                            // at the radius minus and plus half the thickness.
                            PointF arcCenter = new PointF(m_Origin.X + arc.Cx, m_Origin.Y + arc.Cy);
                            drawing.AddArc(barLayer, barLineType, arcCenter, arc.Radius - strrupThickness / 2, arc.StartAngle, arc.EndAngle);
                            drawing.AddArc(barLayer, barLineType, arcCenter, arc.Radius + strrupThickness / 2, arc.StartAngle, arc.EndAngle);
                        }
                    }

                    if (drawDimension)
                    {
                        // The barLayer variable is reused to hold the dimension layer name.
                        // Left-side vertical dimensions sit at x = -m_b, half a width outside the
                        // left beam face. Right-side dimensions sit at x = +m_b.
                        barLayer = DxfLayerEnum.DIMENSION.ToString();
                        float textHeight = m_Drawing.DimensionTextHeight;
                        DimensionTextLocationEnum textLocation = DimensionTextLocationEnum.Top;
                        if (m_b > 0)
                        {
                            st = new PointF(m_Origin.X - m_b / 2, m_Origin.Y + m_h1);
                            ed = new PointF(m_Origin.X + m_b / 2, m_Origin.Y + m_h1);
                            // This dimensions the beam width along the top line at Y + m_h1, and
                            // is drawn only for a positive width.
                            drawing.AddDimension(barLayer, DimensionSideEnum.Top, 1, st, ed, m_b.ToString(), m_TextStyle, textHeight, textLocation);
                        }

                        if (m_CobbleStoneThickness > 0)
                        {
                            st = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            ed = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Left, 1, st, ed, m_CobbleStoneThickness.ToString(), m_TextStyle, textHeight, textLocation);
                        }

                        if (m_LevelingConcreteThickness > 0)
                        {
                            st = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness);
                            ed = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Left, 1, st, ed, m_LevelingConcreteThickness.ToString(), m_TextStyle, textHeight, textLocation);
                        }

                        // The part below the origin is dimensioned separately only when both m_h1
                        // and m_h2 are positive. Otherwise only the overall total further down
                        // shows the height.
                        if (m_h1 > 0 && m_h2 > 0)
                        {
                            st = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                            ed = new PointF(m_Origin.X - m_b, m_Origin.Y);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Left, 1, st, ed, m_h2.ToString(), m_TextStyle, textHeight, textLocation);
                        }

                        if (m_h1 > 0)
                        {
                            st = new PointF(m_Origin.X - m_b, m_Origin.Y);
                            ed = new PointF(m_Origin.X - m_b, m_Origin.Y + m_h1);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Left, 1, st, ed, m_h1.ToString(), m_TextStyle, textHeight, textLocation);
                        }

                        // The combined cobble and leveling depth is passed 2 rather than 1, like
                        // the overall height total that follows. The separate layer dimensions
                        // above are passed 1.
                        if (m_CobbleStoneThickness > 0 || m_LevelingConcreteThickness > 0)
                        {
                            st = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            ed = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                            string dimension = (m_CobbleStoneThickness + m_LevelingConcreteThickness).ToString();
                            drawing.AddDimension(barLayer, DimensionSideEnum.Left, 2, st, ed, dimension, m_TextStyle, textHeight, textLocation);
                        }

                        if (m_h1 + m_h2 > 0)
                        {
                            st = new PointF(m_Origin.X - m_b, m_Origin.Y - m_h2);
                            ed = new PointF(m_Origin.X - m_b, m_Origin.Y + m_h1);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Left, 2, st, ed, (m_h1 + m_h2).ToString(), m_TextStyle, textHeight, textLocation);

                            // A negative m_h1 puts the top line below the origin, so its depth is
                            // dimensioned from the origin down with the sign flipped. For example,
                            // m_h1 = -100 and m_h2 = 500 give a total of 400 from Y - 500 to Y -
                            // 100, plus a separate 100 from Y down to Y - 100.
                            if (m_h1 < 0)
                            {
                                st = new PointF(m_Origin.X - m_b, m_Origin.Y);
                                ed = new PointF(m_Origin.X - m_b, m_Origin.Y + m_h1);
                                drawing.AddDimension(barLayer, DimensionSideEnum.Left, 2, st, ed, (-m_h1).ToString(), m_TextStyle, textHeight, textLocation);
                            }
                        }

                        if (m_t > 0)
                        {
                            // This measures m_t downward from the top line on the right side. The
                            // m_h3 dimension below it continues from Y + m_h1 - m_t down to the
                            // foot of the slope.
                            st = new PointF(m_Origin.X + m_b, m_Origin.Y + m_h1 - m_t);
                            ed = new PointF(m_Origin.X + m_b, m_Origin.Y + m_h1);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Right, 2, st, ed, m_t.ToString(), m_TextStyle, textHeight, textLocation);
                        }

                        if (m_h3 > 0)
                        {
                            st = new PointF(m_Origin.X + m_b, m_Origin.Y + m_h1 - m_t - m_h3);
                            ed = new PointF(m_Origin.X + m_b, m_Origin.Y + m_h1 - m_t);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Right, 2, st, ed, m_h3.ToString(), m_TextStyle, textHeight, textLocation);
                        }

                        if (m_b > 0)
                        {
                            // The bottom width and the two m_B2 steps are all dimensioned along
                            // the underside of the cobble layer, below both stacked layers.
                            st = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            ed = new PointF(m_Origin.X + m_b / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Bottom, 1, st, ed, m_b.ToString(), m_TextStyle, textHeight, textLocation);
                        }
                        if (m_B2 > 0)
                        {
                            st = new PointF(m_Origin.X - m_b / 2 - m_B2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            ed = new PointF(m_Origin.X - m_b / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Bottom, 1, st, ed, m_B2.ToString(), m_TextStyle, textHeight, textLocation);
                            st = new PointF(m_Origin.X + m_b / 2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            ed = new PointF(m_Origin.X + m_b / 2 + m_B2, m_Origin.Y - m_h2 - m_LevelingConcreteThickness - m_CobbleStoneThickness);
                            drawing.AddDimension(barLayer, DimensionSideEnum.Bottom, 1, st, ed, m_B2.ToString(), m_TextStyle, textHeight, textLocation);
                        }
                    }

                    // The local drawing reaches the shared m_Drawing only after every entity has
                    // been added without error.
                    m_Drawing.AddDrawing(drawing);
                }
                catch (Exception ex)
                {
                    // Only the message text carries over, with the class name and method name
                    // appended. The new exception is built without an inner exception, so the
                    // original type and stack trace are not kept on it.
                    throw new ApplicationException(ex.Message + "(" + m_ClassName + ".DrawBetaIi)");
                }
            }
        }
    }
}
