/*
 * Draws two fixed-size strip footing cross-sections, an L shape and an inverted T, as outline
 * lines, rebar markers, stirrup lines, ground hatching, labelled dimensions and a note, all added
 * to dp's Lines, Points, Arcs, Dimensions and Strings collections. Both methods use hard-coded
 * world coordinates with x = 0 at the stem centre and y = 0 at the ground line, h1 above and h2
 * below. The values held in m_Fg are not used for geometry; they are only copied as text into
 * m_Table, and only when that table is still empty. After seeding the table each method calls
 * SetInit and then InitializeFlag, and any exception is rethrown as an ApplicationException tagged
 * with the form name and a method tag.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmFooting : System.Windows.Forms.Form
    {
        #region "プライベート関数"

        /// <summary>
        /// 布型L型描画
        /// </summary>
        /// <remarks></remarks>
        private void DrawNunoL()
        {
            // Draws the L-shaped section: the stem sits at the left end and the slab runs right to
            // a total width B. The sequence is DrawBaseLine(true), outline, bars, stirrup, ground
            // hatching, dimensions, note, and then table seeding.
            try
            {
                // ベースラインを描画
                DrawBaseLine(true);

                // 基礎下部描画

                // 線データの描画
                System.Drawing.Color lColor = System.Drawing.Color.DimGray;
                float lLineThickness = 2f;
                System.Drawing.Drawing2D.DashStyle lDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                // This layer name is reassigned only once, to UpperMainBar, so every point, arc
                // and line added after that goes on the UpperMainBar layer, the Chocolate ground
                // lines included.
                String lLayerName = LayerEnum.Outline.ToString();

                // Fixed drawing sizes: stem width e = 150, total width B = 550, slab thickness t =
                // 150, stem height above ground h1 = 400 and depth below ground h2 = 300.
                float e = 150f;
                float B = 550f;
                float t = 150f;
                float h1 = 400f;
                float h2 = 300f;
                float ux = 50f;
                float uyu = 50f;
                float cl = 70f;
                // Upper bar centre: yu = (400 - 50) - 25 = 325, which is 75 below the stem top.
                float yu = (h1 - uyu) - 25;
                // Lower bar centre: yl = -300 + 70 + 25 = -205, which is 95 above the bottom face.
                float yl = -h2 + cl + 25;
                // The middle bar sits halfway between the two: (325 + -205) / 2 = 60.
                float y = (yu + yl) / 2;

                // 基礎線
                System.Drawing.PointF lPoint1 = new System.Drawing.PointF(-e / 2f, h1);
                // The outline runs clockwise from the stem top, (-75,400) to (75,400). The left
                // face then drops straight to the bottom, because the stem is flush with the left
                // edge.
                System.Drawing.PointF lPoint2 = new System.Drawing.PointF(e / 2f, h1);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF(-e / 2f, h1);
                lPoint2 = new System.Drawing.PointF(-e / 2f, -h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF(e / 2f, h1);
                // The right face of the stem stops at t - h2 = -150, which is the top of the slab.
                lPoint2 = new System.Drawing.PointF(e / 2f, t - h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF(e / 2f, t - h2);
                // Slab top runs from x = 75 to -e/2 + B = 475, so B is measured from the stem's
                // left face.
                lPoint2 = new System.Drawing.PointF(-e / 2f + B, t - h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF(-e / 2f + B, t - h2);
                lPoint2 = new System.Drawing.PointF(-e / 2f + B, -h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF(-e / 2f, -h2);
                // Bottom face spans -75 to 475, so the six outline segments close the L.
                lPoint2 = new System.Drawing.PointF(-e / 2f + B, -h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                // 主筋(上)
                System.Drawing.PointF lCenter = new System.Drawing.PointF(0f, yu);
                PointShapeEnum lShape = PointShapeEnum.CircleDot;
                // All bar markers share this 16 x 16 CircleDot shape. Only colour changes: red for
                // the main bars, black for the middle and base bars.
                SizeF lSize = new System.Drawing.SizeF(16f, 16f);
                lColor = System.Drawing.Color.Red;
                lLineThickness = 2f;
                lLayerName = LayerEnum.UpperMainBar.ToString();
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // 主筋(下)
                lCenter = new System.Drawing.PointF(0f, yl);
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // 腹筋
                lColor = System.Drawing.Color.Black;
                lCenter = new System.Drawing.PointF(0f, y);
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // ベース筋
                lCenter = new System.Drawing.PointF(-e / 2f + B - cl - 15, yl);
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // スターラップ
                lColor = System.Drawing.Color.Blue;
                lLineThickness = 4f;
                // With Footing.HasStirrupHook the top of the stirrup is drawn as a 15-radius arc
                // with two legs. Otherwise it is a single straight leg. In both cases it turns
                // into the same horizontal run.
                if (Footing.HasStirrupHook)
                {
                    // 折り曲げ鉄筋
                    lCenter = new PointF(0, h1 - uyu - 20);
                    // Arc centre (0, 330) with radius 15, so its ends sit at x = ±15, matching the
                    // two legs below.
                    dp.Arcs.Add(lCenter, 15f, 0, 180, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    lPoint1 = new PointF(15, h1 - uyu - 20);
                    // Short right leg of the hook, running from 330 down to 300.
                    lPoint2 = new PointF(15, h1 - uyu - 50);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    lPoint1 = new PointF(-15, h1 - uyu - 20);
                    // Long left leg down to y = -h2 + cl + 5 = -225. That is 5 above the cl line
                    // and 20 below the lower bar centre.
                    lPoint2 = new PointF(-15, -h2 + cl + 5);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    // Reusing the leg's end point makes the horizontal run start exactly at the
                    // corner (-15, -225).
                    lPoint1 = lPoint2;
                    // The run ends at -e/2 + B - cl = 405, cl = 70 inside the right edge at 475.
                    lPoint2 = new PointF(-e / 2 + B - cl, -h2 + cl + 5);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                }
                else
                {
                    // 標準鉄筋
                    lPoint1 = new PointF(-15, h1 - uyu);
                    lPoint2 = new PointF(-15, -h2 + cl + 5);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    lPoint1 = lPoint2;
                    lPoint2 = new PointF(-e / 2 + B - cl, -h2 + cl + 5);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                }

                // Ground-line helpers use Chocolate: the main line is drawn at width 2 and the
                // hatch ticks at width 1.
                lColor = System.Drawing.Color.Chocolate;
                lLineThickness = 2f;

                // 基礎底面の補助線
                lPoint1 = new PointF(-e / 2f - 250, 0);
                lPoint2 = new PointF(-e / 2f, 0);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                lLineThickness = 1;
                // First hatch tick, (-275,0) to (-325,-50), slanting down to the left under the
                // ground line.
                lPoint1 = new PointF(-e / 2f - 200, 0);
                lPoint2 = new PointF(-e / 2f - 250, -50);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                int i = 1;
                // The loop adds 5 more ticks shifted 30 right each time, 6 in all. The last one is
                // (-125,0) to (-175,-50).
                while (i <= 5)
                {
                    lPoint1 = new PointF(lPoint1.X + 30, lPoint1.Y);
                    lPoint2 = new PointF(lPoint2.X + 30, lPoint2.Y);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                    i += 1;
                }
                lLineThickness = 2f;
                // Second ground line at y = ux = 50 on the slab side, from the stem's right face
                // at 75 out to 575, which is 100 past the slab edge at 475.
                lPoint1 = new PointF(e / 2, ux);
                lPoint2 = new PointF(-e / 2 + B + 100, ux);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                lLineThickness = 1;
                // First tick on this line, (525,0) to (575,50), rising to meet the y = 50 line.
                lPoint1 = new PointF(-e / 2 + B + 50, ux - 50);
                lPoint2 = new PointF(-e / 2 + B + 100, ux);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                i = 1;
                // Five more ticks shifted 30 left, 6 in all. The last one is (375,0) to (425,50).
                while (i <= 5)
                {
                    lPoint1 = new PointF(lPoint1.X - 30, lPoint1.Y);
                    lPoint2 = new PointF(lPoint2.X - 30, lPoint2.Y);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                    i += 1;
                }

                // 寸法線を描画
                dp.Dimensions.StartShape = LineEndShapeEnum.FilledArrow;
                dp.Dimensions.EndShape = LineEndShapeEnum.FilledArrow;
                dp.Dimensions.StartSize = new SizeF(15f, 15f);
                dp.Dimensions.EndSize = new SizeF(15f, 15f);
                dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f);
                dp.Dimensions.Color = Color.Green;

                // 横寸法

                float h = 50f; // ハミ幅
                // h = 50 and g = 1.5 * h = 75 are the two numeric arguments passed to each
                // Dimensions.Add call below.
                float g = 1.5f * h;
                lPoint1 = new PointF(-e / 2f, h1);
                lPoint2 = new PointF(e / 2f, h1);
                string s = "b";
                // "b" spans the stem top, from -75 to 75, which is 150.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Horizontal, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2f, -h2);
                lPoint2 = new PointF(-e / 2f + B, -h2);
                s = "B";
                // "B" spans the whole bottom face, from -75 to 475, which is 550.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.HorizontalReverse, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                // 上下寸法

                lPoint1 = new PointF(-e / 2f, -h2);
                lPoint2 = new PointF(-e / 2f, (t - h2));
                s = "t";
                // "t" runs up the left face from -300 to -150.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2f, 0);
                lPoint2 = new PointF(-e / 2f, h1);
                s = "h1";
                // "h1" (0 to 400) and "h2" (-300 to 0) are on the same left face as "t" but pass 2
                // * g = 150 where "t" passes g = 75. "h2" and "t" both start at (-75,-300).
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, 2 * g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2f, -h2);
                lPoint2 = new PointF(-e / 2f, 0);
                s = "h2";
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, 2 * g, LayerEnum.Dimension.ToString());


                // 水平細寸法

                lPoint1 = new PointF(-e / 2f + B, 0);
                lPoint2 = new PointF(-e / 2f + B, ux);
                s = "ΔS";
                // "ΔS" spans 0 to ux = 50 on the right edge at x = 475. It is the only dimension
                // placed with BottomLeft text.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.VerticalReverse, DimTextLocationEnum.BottomLeft, h, g, LayerEnum.Dimension.ToString());
                lPoint1 = new PointF(-e / 2f + B, yu);
                lPoint2 = new PointF(-e / 2f + B, h1);
                s = "ct";
                // "ct" spans yu = 325 to h1 = 400, a distance of 75.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.VerticalReverse, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2f + B, -h2);
                lPoint2 = new PointF(-e / 2f + B, yl);
                s = "cb";
                // "cb" spans the bottom -300 up to yl = -205, a distance of 95.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.VerticalReverse, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(0f, -h2);
                // "cl" is measured at x = 0 up to -225, the height of the stirrup's horizontal
                // run, so it spans cl + 5 = 75.
                lPoint2 = new PointF(0f, -h2 + cl + 5);
                s = "cl";
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                // The note says that B is the variable parameter.
                s = "※Bは可変ﾊﾟﾗﾒｰﾀとする。";
                Font lFont = new System.Drawing.Font("ＭＳ ゴシック", 8.0f);
                // The note is measured in pixels with a temporary Graphics from dp. That Graphics
                // is disposed as soon as the size is known.
                Graphics lGraphics = this.dp.CreateGraphics();
                lSize = lGraphics.MeasureString(s, lFont);
                lGraphics.Dispose();

                // The measured size is truncated to whole pixels, because ConvertToWcs is called
                // here with a Size.
                Size lSize1 = new System.Drawing.Size((int)lSize.Width, (int)lSize.Height);
                lSize = this.dp.ConvertToWcs(lSize1);
                // Pixel point (0, dp.Height) is the control's bottom-left corner, converted to
                // world coordinates.
                System.Drawing.PointF lPoint = this.dp.ConvertToWcs(new System.Drawing.Point(0, this.dp.Height));
                // The note is placed 1.5 converted text heights from that corner in world y, with
                // rotation 0.
                this.dp.Strings.Add(s, new System.Drawing.PointF(lPoint.X, lPoint.Y + 1.5f * lSize.Height), 0f);


                // 登録情報

                if (m_Table.Rows.Count == 0)
                {
                    // IsDouble is cleared for this shape before the rows are built.
                    m_Fg.IsDouble = false;
                    DataRow lRow = m_Table.NewRow();
                    lRow["F_Item"] = "b";
                    lRow["F_Value"] = m_Fg.b.ToString();
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "h1";
                    lRow["F_Value"] = m_Fg.h1.ToString();
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "h2";
                    lRow["F_Value"] = m_Fg.h2.ToString();
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    // B gets an initial-value row and an increment row, matching the note that B
                    // is the variable parameter.
                    lRow["F_Item"] = "B(初期値)";
                    lRow["F_Value"] = m_Fg.BStart.ToString();
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "Bの増分";
                    lRow["F_Value"] = m_Fg.BIncrement.ToString();
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "B";
                    // The "B" row itself is added with an empty value; only its start and
                    // increment are filled in here.
                    lRow["F_Value"] = string.Empty;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "t";
                    lRow["F_Value"] = m_Fg.t.ToString();
                    m_Table.Rows.Add(lRow);

                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "ΔS";
                    lRow["F_Value"] = m_Fg.DeltaS.ToString();
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "ct(上端筋芯)";
                    // ct and cb take m_Fg's ctString and cbString values, where the other sizes
                    // use ToString().
                    lRow["F_Value"] = m_Fg.ctString;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "cb(下端筋芯)";
                    lRow["F_Value"] = m_Fg.cbString;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "cl(ﾍﾞｰｽ筋芯)";
                    lRow["F_Value"] = m_Fg.cl.ToString();
                    m_Table.Rows.Add(lRow);

                    lRow = m_Table.NewRow();
                    // The six bar rows take their values from m_Fg directly, without ToString().
                    lRow["F_Item"] = "主筋(上)";
                    lRow["F_Value"] = m_Fg.UpperMainBar;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "主筋(下)";
                    lRow["F_Value"] = m_Fg.LowerMainBar;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "腹筋";
                    lRow["F_Value"] = m_Fg.MidBar;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                    lRow["F_Value"] = m_Fg.Stirrup;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "ﾍﾞｰｽ筋";
                    lRow["F_Value"] = m_Fg.BaseBar;
                    m_Table.Rows.Add(lRow);
                    lRow = m_Table.NewRow();
                    lRow["F_Item"] = "配力筋";
                    lRow["F_Value"] = m_Fg.TransmitBar;
                    m_Table.Rows.Add(lRow);

                    // Called only after all 17 rows exist, and only on the path that seeded the
                    // table.
                    this.SetInit();
                    this.InitializeFlag();
                }
            }
            catch (System.Exception ex)
            {
                // Any failure is rethrown carrying only the original message plus the form name
                // and ".DrawNunoL"; the original exception is not passed on.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawNunoL)");
            }

        }


        /// <summary>
        /// 布形T形(H形と同じ形状での計算)
        /// </summary>
        /// <remarks></remarks>
        private void DrawNunoTiH()
        {
            // Draws the inverted-T section: a centred stem on a slab that projects on both sides.
            // It follows the same sequence as DrawNunoL, but calls DrawBaseLine(false) and draws a
            // closed stirrup and two base bars.
            try
            {
                // ベースラインを描画
                DrawBaseLine(false);

                // 基礎下部描画
                // 線データの描画
                System.Drawing.Color lColor = System.Drawing.Color.DimGray;
                float lLineThickness = 2f;
                System.Drawing.Drawing2D.DashStyle lDashStyle = System.Drawing.Drawing2D.DashStyle.Solid;
                String lLayerName = LayerEnum.Outline.ToString();

                // Fixed sizes: stem width e = 150, left projection a = 150, right projection Bs =
                // 300, t = 150, h1 = 400, h2 = 300. The bar heights work out as in DrawNunoL: yu =
                // 325, yl = -205, y = 60.
                float e = 150f;
                float a = 150f;
                float Bs = 300f;
                float t = 150f;
                float h1 = 400f;
                float h2 = 300f;
                float ux = 50f;
                float uyu = 50f;
                float cl = 70f;
                float yu = (h1 - uyu) - 25;
                float yl = -h2 + cl + 25;
                float y = (yu + yl) / 2;

                // 基礎線
                System.Drawing.PointF lPoint1 = new System.Drawing.PointF(-e / 2f, h1);
                System.Drawing.PointF lPoint2 = new System.Drawing.PointF(e / 2f, h1);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                lPoint1 = new System.Drawing.PointF(-e / 2f, h1);
                // Both stem faces stop at t - h2 = -150, the slab top, because the slab projects
                // on both sides.
                lPoint2 = new System.Drawing.PointF(-e / 2f, t - h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                lPoint1 = new System.Drawing.PointF(e / 2f, h1);
                lPoint2 = new System.Drawing.PointF(e / 2f, t - h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                lPoint1 = new System.Drawing.PointF(-e / 2f, t - h2);
                // Left slab top runs from -75 out to -e/2 - a = -225.
                lPoint2 = new System.Drawing.PointF((-e / 2f - a), (t - h2));
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF((e / 2f), t - h2);
                // Right slab top runs from 75 out to e/2 + Bs = 375.
                lPoint2 = new System.Drawing.PointF((e / 2f + Bs), (t - h2));
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF((-e / 2f - a), t - h2);
                lPoint2 = new System.Drawing.PointF((-e / 2f - a), -h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF((e / 2f + Bs), t - h2);
                lPoint2 = new System.Drawing.PointF((e / 2f + Bs), -h2);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lPoint1 = new System.Drawing.PointF(-e / 2f - a, -h2);
                lPoint2 = new System.Drawing.PointF((e / 2f + Bs), -h2);
                // The bottom face spans -225 to 375, giving a total width of 600.
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                // 主筋(上)
                System.Drawing.PointF lCenter = new System.Drawing.PointF(0f, yu);
                PointShapeEnum lShape = PointShapeEnum.CircleDot;
                SizeF lSize = new System.Drawing.SizeF(16f, 16f);
                lColor = System.Drawing.Color.Red;
                lLineThickness = 2f;
                lLayerName = LayerEnum.UpperMainBar.ToString();
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // 主筋(下)
                lCenter = new System.Drawing.PointF(0f, yl);
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                lColor = System.Drawing.Color.Black;

                // 腹筋
                lCenter = new System.Drawing.PointF(0f, y);
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // ベース筋
                lCenter = new System.Drawing.PointF(-e / 2f - a + cl + 15, yl);
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // Right base bar at 75 + 300 - 70 - 15 = 290, which is 85 inside the right edge.
                lCenter = new System.Drawing.PointF(e / 2f + Bs - cl - 15, yl);
                dp.Points.Add(lCenter, string.Empty, lShape, lSize, lColor, lLineThickness, lDashStyle, lLayerName);

                // スターラップ
                lColor = System.Drawing.Color.Blue;
                lLineThickness = 4f;
                // The hooked stirrup is drawn as a closed loop: top arc, left leg, bottom arc,
                // right leg. The plain case is a single leg. Both are followed by the shared
                // bottom cross bar.
                if (Footing.HasStirrupHook)
                {
                    // 折り曲げ鉄筋
                    lCenter = new PointF(0f, h1 - uyu - 20);
                    // Top arc centre (0, 330), radius 15, with its ends at x = ±15.
                    dp.Arcs.Add(lCenter, 15f, 0f, 180f, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    lPoint1 = new PointF(15f, h1 - uyu - 20);
                    // Short right leg from the top arc, from 330 down to 300.
                    lPoint2 = new PointF(15f, h1 - uyu - 50);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    // Left leg from 335 down to -h2 + cl + 18 = -212.
                    lPoint1 = new PointF(-15f, h1 - uyu - 15);
                    lPoint2 = new PointF(-15f, -h2 + cl + 18);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    // Bottom arc centre (0, -h2 + cl + 20) = (0, -210), radius 15, with angle
                    // arguments 180 and 0.
                    lCenter = new PointF(0f, -h2 + cl + 20);
                    dp.Arcs.Add(lCenter, 15f, 180f, 0f, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                    lPoint1 = new PointF(15f, -h2 + cl + 18);
                    // Right leg rising from -212 to -h2 + cl + 50 = -180, closing the loop with
                    // the bottom arc.
                    lPoint2 = new PointF(15f, -h2 + cl + 50);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                }
                else
                {
                    // 標準鉄筋
                    lPoint1 = new PointF(-15, h1 - uyu);
                    lPoint2 = new PointF(-15, -h2 + cl);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                }

                // 下端横筋
                lPoint1 = new PointF((-e / 2f - a + cl), (-h2 + cl + 5));
                lPoint2 = new PointF((e / 2f + Bs - cl), (-h2 + cl + 5));
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);

                lColor = System.Drawing.Color.Chocolate;
                lLineThickness = 2f;

                // 基礎底面の補助線
                lPoint1 = new PointF(-e / 2f - a - 100, 0);
                lPoint2 = new PointF(-e / 2f, 0);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                lLineThickness = 1f;
                // First tick runs from (-325,-50) up to (-275,0).
                lPoint1 = new PointF(-e / 2f - a - 100, -50);
                lPoint2 = new PointF(-e / 2f - a - 50, 0);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                int i = 1;
                // Five more ticks shifted 30 right each time, 6 in all. The last one is (-175,-50)
                // to (-125,0).
                while (i <= 5)
                {
                    lPoint1 = new PointF(lPoint1.X + 30, lPoint1.Y);
                    lPoint2 = new PointF(lPoint2.X + 30, lPoint2.Y);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                    i += 1;
                }
                lLineThickness = 2f;
                lPoint1 = new PointF(e / 2, ux);
                // The right ground line at y = ux = 50 runs from 75 to e/2 + a + 100 = 325. It is
                // computed from a rather than Bs, so it ends 50 short of the right edge at 375.
                lPoint2 = new PointF(e / 2 + a + 100, ux);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                lLineThickness = 1;
                lPoint1 = new PointF(e / 2 + a + 50, ux - 50);
                // First right tick (275,0) to (325,50). Five more follow, shifted 30 left, ending
                // at (125,0) to (175,50).
                lPoint2 = new PointF(e / 2 + a + 100, ux);
                dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                i = 1;
                while (i <= 5)
                {
                    lPoint1 = new PointF(lPoint1.X - 30, lPoint1.Y);
                    lPoint2 = new PointF(lPoint2.X - 30, lPoint2.Y);
                    dp.Lines.Add(lPoint1, lPoint2, string.Empty, lColor, lLineThickness, lDashStyle, lLayerName);
                    i += 1;
                }
                // 寸法線を描画
                dp.Dimensions.StartShape = LineEndShapeEnum.FilledArrow;
                dp.Dimensions.EndShape = LineEndShapeEnum.FilledArrow;
                dp.Dimensions.StartSize = new SizeF(15f, 15f);
                dp.Dimensions.EndSize = new SizeF(15f, 15f);
                dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f);
                dp.Dimensions.Color = Color.Green;

                // 横寸法
                float h = 50f; // ハミ幅
                float g = 1.5f * h;
                lPoint1 = new PointF(-e / 2, h1);
                lPoint2 = new PointF(e / 2, h1);
                string s = "b";
                // "b" spans the stem top, from -75 to 75.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Horizontal, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2 - a - 0, -h2);
                lPoint2 = new PointF(-e / 2, -h2);
                // The left projection, whose width comes from a = 150, is labelled "Bs".
                s = "Bs";
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.HorizontalReverse, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(e / 2 + 0, -h2);
                lPoint2 = new PointF(e / 2 + Bs, -h2);
                // The right projection, whose width comes from the local Bs = 300, is labelled
                // "Bu". The note and the table treat Bu as the variable part.
                s = "Bu";
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.HorizontalReverse, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2 - a - 0, -h2);
                lPoint2 = new PointF(e / 2 + Bs, -h2);
                s = "B";
                // "B" is the overall -225 to 375, a width of 600. It passes 2 * g = 150 where "Bs"
                // and "Bu" on the same bottom line pass g = 75.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.HorizontalReverse, DimTextLocationEnum.TopLeft, h, 2 * g, LayerEnum.Dimension.ToString());

                // 上下寸法
                lPoint1 = new PointF(-e / 2 - a - 0, -h2);
                lPoint2 = new PointF(-e / 2 - a - 0, (t - h2));
                s = "t";
                // The vertical dimensions sit on the left slab edge at x = -225. "t" runs from
                // -300 to -150.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2 - a - 0, 0);
                lPoint2 = new PointF(-e / 2 - a - 0, h1);
                s = "h1";
                // "h1" (0 to 400) and "h2" (-300 to 0) pass 2 * g = 150, where "t" passes g = 75.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, 2 * g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(-e / 2 - a - 0, -h2);
                lPoint2 = new PointF(-e / 2 - a - 0, 0);
                s = "h2";
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, 2 * g, LayerEnum.Dimension.ToString());

                // 水平細寸法
                lPoint1 = new PointF(e / 2 + Bs + 0, 0);
                lPoint2 = new PointF(e / 2 + Bs + 0, ux);
                s = "ΔS";
                // "ΔS" spans 0 to 50 at the right edge x = 375, with BottomLeft text.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.VerticalReverse, DimTextLocationEnum.BottomLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(e / 2 + Bs + 0, yu);
                lPoint2 = new PointF(e / 2 + Bs + 0, h1);
                s = "ct";
                // "ct" spans 325 to 400 on the right edge.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.VerticalReverse, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(e / 2 + Bs + 0, -h2);
                lPoint2 = new PointF(e / 2 + Bs + 0, yl);
                s = "cb";
                // "cb" spans -300 to -205 on the right edge.
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.VerticalReverse, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                lPoint1 = new PointF(0f, -h2);
                // "cl" is measured at x = 0 from the bottom up to -225, the cross bar height, so
                // it spans 75.
                lPoint2 = new PointF(0f, -h2 + cl + 5);
                s = "cl";
                dp.Dimensions.Add(lPoint1, lPoint2, s, DimLayoutEnum.Vertical, DimTextLocationEnum.TopLeft, h, g, LayerEnum.Dimension.ToString());

                // The note names Bu as the variable parameter. It is measured and placed exactly
                // as in DrawNunoL.
                s = "※Buは可変ﾊﾟﾗﾒｰﾀとする。";
                Font lFont = new System.Drawing.Font("ＭＳ ゴシック", 8f);
                Graphics lGraphics = this.dp.CreateGraphics();
                lSize = lGraphics.MeasureString(s, lFont);
                lGraphics.Dispose();

                Size lSize1 = new System.Drawing.Size((int)lSize.Width, (int)lSize.Height);
                lSize = this.dp.ConvertToWcs(lSize1);
                System.Drawing.PointF lPoint = this.dp.ConvertToWcs(new System.Drawing.Point(0, this.dp.Height));
                this.dp.Strings.Add(s, new System.Drawing.PointF(lPoint.X, lPoint.Y + 1.5f * lSize.Height), 0f);

                // 登録情報
                if (m_Table.Rows.Count == 0)
                {
                        // Seeds 18 rows: the same set as DrawNunoL, except that the B
                        // initial-value and increment rows become a "Bs" row plus Bu initial-value
                        // and increment rows.
                        m_Fg.IsDouble = false;
                        DataRow lRow = m_Table.NewRow();
                        lRow["F_Item"] = "b";
                        lRow["F_Value"] = m_Fg.b.ToString();
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "h1";
                        lRow["F_Value"] = m_Fg.h1.ToString();
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "h2";
                        lRow["F_Value"] = m_Fg.h2.ToString();
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "Bs";
                        // Bs, BuStart and BuIncrement come from m_Fg, while "B" is again added
                        // with an empty value.
                        lRow["F_Value"] = m_Fg.Bs.ToString();
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "Bu(初期値)";
                        lRow["F_Value"] = m_Fg.BuStart.ToString();
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "Buの増分";
                        lRow["F_Value"] = m_Fg.BuIncrement.ToString();
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "B";
                        lRow["F_Value"] = string.Empty;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "t";
                        lRow["F_Value"] = m_Fg.t.ToString();
                        m_Table.Rows.Add(lRow);

                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "ΔS";
                        lRow["F_Value"] = m_Fg.DeltaS.ToString();
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "ct(上端筋芯)";
                        lRow["F_Value"] = m_Fg.ctString;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "cb(下端筋芯)";
                        lRow["F_Value"] = m_Fg.cbString;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "cl(ﾍﾞｰｽ筋芯)";
                        lRow["F_Value"] = m_Fg.cl.ToString();
                        m_Table.Rows.Add(lRow);

                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "主筋(上)";
                        lRow["F_Value"] = m_Fg.UpperMainBar;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "主筋(下)";
                        lRow["F_Value"] = m_Fg.LowerMainBar;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "腹筋";
                        lRow["F_Value"] = m_Fg.MidBar;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                        lRow["F_Value"] = m_Fg.Stirrup;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "ﾍﾞｰｽ筋";
                        lRow["F_Value"] = m_Fg.BaseBar;
                        m_Table.Rows.Add(lRow);
                        lRow = m_Table.NewRow();
                        lRow["F_Item"] = "配力筋";
                        lRow["F_Value"] = m_Fg.TransmitBar;
                        m_Table.Rows.Add(lRow);

                        // Runs only after the 18 rows are added, and only when the table started
                        // out empty.
                        this.SetInit();
                        this.InitializeFlag();
                    }
            }
            catch (System.Exception ex)
            {
                // Failures are rethrown with the original message, the form name and the tag
                // ".DrawNunoTH" appended.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawNunoTH)");
            }

        }

        #endregion
    }
}
