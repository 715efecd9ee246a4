/*
 * Draws a fixed sample cross-section of the W-type β11 footing onto the form's drawing, fills the
 * parameter table with default values the first time, and tracks which parameters the user has
 * edited. DrawBetaIi_W adds outline lines, bar points, cover lines and dimension annotations, all
 * with hard-coded sizes. Only when m_Table is empty does it fill the table from m_Fg, then call
 * SetInit and InitializeFlag in that order, so the stored initial strings match the rows just
 * written and the flags InitializeFlag lists start false. SetChangedFlag later compares each table
 * row's text with those stored strings and raises the matching flag. ShowTable binds m_Table to
 * the grid fg, sorted by F_Order, and marks the auto-calculated rows with a green underlined
 * style.
 */
using SYRALIO;
using System.Data;

namespace FootingDesigner
{
    /// <summary>
    /// 基礎設計
    /// </summary>
    public partial class frmFooting : System.Windows.Forms.Form
    {
        /// <summary>
        /// β１1(W型)の断面図作成
        /// </summary>
        private void DrawBetaIi_W()
        {
            // Any failure while drawing or filling the table is rethrown as an
            // ApplicationException whose message has the form's Name and this method's name
            // appended, e.g. "msg(frmFooting.DrawBetaIi_W)" when Name is frmFooting.
            try
            {
                // DrawBaseLine is called with false before any shape is added; everything below is
                // appended through dp's Lines, Points and Dimensions collections.
                this.DrawBaseLine(false);

                // Every outline line reuses this colour, width, style and layer until the bar
                // points switch them.
                System.Drawing.Color l_Color = System.Drawing.Color.DimGray;
                float l_Width = 2.0F;
                System.Drawing.Drawing2D.DashStyle l_Style = System.Drawing.Drawing2D.DashStyle.Solid;
                //線-外形
                string l_Layer = LayerEnum.Outline.ToString();

                //b:幅
                float l_b = 230.0F;
                //h1:一段目ハンチ高
                float l_h1 = 230.0F;
                //h2:二段目ハンチ高
                float l_h2 = 150.0F;
                //h3:ベース筋ハンチ高
                float l_h3 = 150.0F;
                //B:上端幅
                float l_B = 400.0F;
                //Bu:下端幅
                float l_Bu = 250.0F;
                //B2:ベース筋張出し幅
                float l_B2 = 150.0F;
                //t:フーチング厚
                float l_t = 50.0F;
                //上側端部から上端筋芯距離
                float l_ct = 70.0F;
                //上端筋芯位置
                float l_cb = l_B - l_t - 25.0F;
                //ハンチ端部筋芯距離
                float l_cbu = -l_Bu + l_ct + 25.0F;
                //上主筋
                float l_UpperMainBar = (l_cb + l_cbu) / 2.0F;


                //水平線(Bu)
                System.Drawing.PointF l_Source = new System.Drawing.PointF(l_b * -2.5F, l_B);
                // With the fixed sizes above, l_cb = 400 - 50 - 25 = 325, l_cbu = -250 + 70 + 25 =
                // -155 and l_UpperMainBar = (325 - 155) / 2 = 85; these three y values place the
                // top, haunch-side and middle bar rows. This first line runs at y = l_B = 400 from
                // x = -575 to 575, which is 2.5 times l_b on each side.
                System.Drawing.PointF l_Destin = new System.Drawing.PointF(l_b * 2.5F, l_B);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //水平線(フーチング下端)
                l_Source = new System.Drawing.PointF(l_b * -2.5F, l_B - l_h2);
                // The lower footing edge at y = 400 - 150 = 250 stops where the left haunch
                // begins, at x = -115 - 150 = -265, leaving room for the diagonal drawn further
                // down.
                l_Destin = new System.Drawing.PointF(l_b * -1.0F/2.0F - l_B2, l_B - l_h2);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //水平線(フーチング下端)
                l_Source = new System.Drawing.PointF(l_b * 1.0F/2.0F + l_B2, l_B - l_h2);
                // Mirror of the previous segment, running from x = 265 out to 575.
                l_Destin = new System.Drawing.PointF(l_b * 2.5F, l_B - l_h2);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //垂直線(デッキプレート支承中心)
                l_Source = new System.Drawing.PointF(l_b * -1.0F/2.0F, -l_Bu);
                // The support-centre verticals stand at x = ±l_b/2 = ±115. They run from the
                // bottom at y = -250 up to y = 400 - 150 - 150 = 100, where the haunch diagonal
                // ends.
                l_Destin = new System.Drawing.PointF(l_b * -1.0F/2.0F, l_B - l_h2 - l_h3);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //垂直線(デッキプレート支承中心)
                l_Source = new System.Drawing.PointF(l_b * 1.0F/2.0F, -l_Bu);
                l_Destin = new System.Drawing.PointF(l_b * 1.0F/2.0F, l_B - l_h2 - l_h3);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //水平線(Bu)_下端
                l_Source = new System.Drawing.PointF(l_b * -1.0F/2.0F, -l_Bu);
                // Closes the bottom of the web between the two verticals at y = -250, so the width
                // here equals l_b = 230.
                l_Destin = new System.Drawing.PointF(l_b * 1.0F/2.0F, -l_Bu);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //斜線(支承左外ハンチ)
                l_Source = new System.Drawing.PointF(l_b * -1.0F/2.0F - l_B2, l_B - l_h2);
                // The left haunch runs from (-265, 250) to (-115, 100), which is 150 across and
                // 150 down. The cover offsets below rely on this 1:1 slope.
                l_Destin = new System.Drawing.PointF(l_b * -1.0F/2.0F, l_B - l_h2 - l_h3);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //斜線(支承右外ハンチ)
                l_Source = new System.Drawing.PointF(l_b * 1.0F/2.0F + l_B2, l_B - l_h2);
                // Mirror of the left haunch, joining (265, 250) to (115, 100).
                l_Destin = new System.Drawing.PointF(l_b * 1.0F/2.0F, l_B - l_h2 - l_h3);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //点
                //上側端部筋芯
                System.Drawing.PointF l_Position = new System.Drawing.PointF(-l_b/2.0F + l_t + 30.0F, l_cb);
                // Bar centres switch to red 16×16 double circles on the UpperMainBar layer, while
                // l_Style stays Solid and l_Width stays 2. The first point sits at x = -115 + 50 +
                // 30 = -35, y = l_cb = 325; its mirror is at x = 35.
                SYRALIO.PointShapeEnum l_Shape = PointShapeEnum.DoubleCircle;
                System.Drawing.SizeF l_Size = new System.Drawing.SizeF(16.0F, 16.0F);
                l_Color = System.Drawing.Color.Red;
                l_Width = 2.0F;
                l_Layer = LayerEnum.UpperMainBar.ToString();
                this.dp.Points.Add(l_Position, string.Empty, l_Shape, l_Size, l_Color, l_Width, l_Style, l_Layer);
                //上側端部筋芯
                l_Position = new System.Drawing.PointF(l_b/2.0F - l_t - 30.0F, l_cb);
                // Reuses the same shape, size, colour and layer for the right top bar.
                this.dp.Points.Add(l_Position, string.Empty, l_Shape, l_Size, l_Color, l_Width, l_Style, l_Layer);
                //ハンチ側端部筋芯
                l_Position = new System.Drawing.PointF(-l_b/2.0F + l_t + 30.0F, l_cbu);
                // The haunch-side bars repeat the same two x values, ±35, at y = l_cbu = -155.
                this.dp.Points.Add(l_Position, string.Empty, l_Shape, l_Size, l_Color, l_Width, l_Style, l_Layer);
                //ハンチ側端部筋芯
                l_Position = new System.Drawing.PointF(l_b/2.0F - l_t - 30.0F, l_cbu);
                this.dp.Points.Add(l_Position, string.Empty, l_Shape, l_Size, l_Color, l_Width, l_Style, l_Layer);
                //主筋(中央)
                l_Color = System.Drawing.Color.Black;
                // The middle main bars sit at y = 85, midway between the top and haunch-side rows.
                // They differ from the four red points only in colour, because l_Color was changed
                // to black just before.
                l_Position = new System.Drawing.PointF(-l_b/2.0F + l_t + 30.0F, l_UpperMainBar);
                this.dp.Points.Add(l_Position, string.Empty, l_Shape, l_Size, l_Color, l_Width, l_Style, l_Layer);
                l_Position = new System.Drawing.PointF(l_b/2.0F - l_t - 30.0F, l_UpperMainBar);
                this.dp.Points.Add(l_Position, string.Empty, l_Shape, l_Size, l_Color, l_Width, l_Style, l_Layer);

                //かぶり③
                l_Color = System.Drawing.Color.Blue;
                // The cover lines keep the UpperMainBar layer set for the points but are drawn in
                // blue at width 4.
                l_Width = 4.0F;
                //垂直線(上端鋼材左)
                l_Source = new System.Drawing.PointF(-l_b/2.0F + l_t + 15.0F, l_B - l_t);
                // The cover rectangle is inset to x = ±(115 - 50 - 15) = ±50 and spans from y =
                // 400 - 50 = 350 down to y = -250 + 70 + 10 = -170.
                l_Destin = new System.Drawing.PointF(-l_b/2.0F + l_t + 15.0F, -l_Bu + l_ct + 10.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //垂直線(上端鋼材右)
                l_Source = new System.Drawing.PointF(l_b/2.0F - l_t - 15.0F, l_B - l_t);
                l_Destin = new System.Drawing.PointF(l_b/2.0F - l_t - 15.0F, -l_Bu + l_ct + 10.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //水平線(上端鋼材上)
                l_Source = new System.Drawing.PointF(-l_b/2.0F + l_t + 15.0F, l_B - l_t);
                // Top edge of the inset rectangle at y = 350, between x = -50 and 50.
                l_Destin = new System.Drawing.PointF(l_b/2.0F - l_t - 15.0F, l_B - l_t);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //水平線(上端鋼材上)
                l_Source = new System.Drawing.PointF(-l_b/2.0F + l_t + 15.0F, l_B - l_t);
                l_Destin = new System.Drawing.PointF(l_b/2.0F - l_t - 15.0F, l_B - l_t);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //下端鋼材下
                l_Source = new System.Drawing.PointF(-l_b/2.0F + l_t + 15.0F, -l_Bu + l_ct + 10.0F);
                // The bottom edge at y = -170 closes the rectangle.
                l_Destin = new System.Drawing.PointF(l_b/2.0F - l_t - 15.0F, -l_Bu + l_ct + 10.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //水平線(鉄筋１段目)
                l_Width = 3.0F;
                // The first bar-row line lies 15 above the middle main bars, at y = 100, and runs
                // from x = -65 to 65 (inset from the web face by l_t = 50). It is drawn at width
                // 3.
                l_Source = new System.Drawing.PointF(-l_b/2.0F + l_t, l_UpperMainBar + 15.0F);
                l_Destin = new System.Drawing.PointF(l_b/2.0F - l_t, l_UpperMainBar + 15.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //斜線(鉄筋１段目左)
                l_Source = new System.Drawing.PointF(-l_b/2.0F + l_t, l_UpperMainBar + 15.0F);
                // Each end turns inward by 20 and down by 35, ending at (-45, 65) on the left and
                // (45, 65) on the right.
                l_Destin = new System.Drawing.PointF(-l_b/2.0F + l_t + 20.0F, l_UpperMainBar - 20.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);
                //斜線(鉄筋１段目右)
                l_Source = new System.Drawing.PointF(l_b/2.0F - l_t, l_UpperMainBar + 15.0F);
                l_Destin = new System.Drawing.PointF(l_b/2.0F - l_t - 20.0F, l_UpperMainBar - 20.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, l_Style, l_Layer);

                //かぶり④
                l_Width = 3.0F;
                //水平線(かぶり④上端)
                l_Source = new System.Drawing.PointF(-l_b * 5.0F/2.0F, l_B - l_h2 + l_ct);
                // Dotted line at y = 250 + 70 = 320 across the full 5·l_b span. DashStyle.Dot is
                // passed directly rather than through l_Style.
                l_Destin = new System.Drawing.PointF(l_b * 5.0F/2.0F, l_B - l_h2 + l_ct);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, System.Drawing.Drawing2D.DashStyle.Dot, l_Layer);

                // Two lines are offset by d = l_ct + 10 = 80, one from the horizontal footing edge
                // and one from the 45° haunch. w is the horizontal shift of the corner where they
                // meet: 80 · tan(22.5°) ≈ 33.14. The angle is converted to radians before
                // Math.Tan.
                float w = (l_ct + 10.0F) * (float)System.Math.Tan(22.5F * System.Math.PI/180.0F);
                //ハンチ勾配は1：1なので、かぶり寸法に0.707を掛ける
                float h = 0.707F * (l_ct + 10.0F);

                //水平線(かぶり⑤⑥左)
                l_Source = new System.Drawing.PointF(-l_b * 2.0F,  l_B - l_h2 + l_ct + 10.0F);
                // The left cover line lies at y = 250 + 80 = 330 and runs from x = -460 (2·l_b) to
                // the offset corner at -265 + 33.14 ≈ -231.86.
                l_Destin = new System.Drawing.PointF(-l_b * 1.0F / 2.0F - l_B2 + w, l_B - l_h2 + l_ct + 10.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, System.Drawing.Drawing2D.DashStyle.Dot, l_Layer);
                //斜線(かぶり⑤⑥左)
                l_Source = new System.Drawing.PointF(-l_b * 1.0F / 2.0F - l_B2 + w, l_B - l_h2 + l_ct + 10.0F);
                // The diagonal ends at (-115 + h, 100 + h) ≈ (-58.44, 156.56). Both of its ends
                // satisfy x + y ≈ 98.1, while the haunch satisfies x + y = -15, so this segment
                // stays parallel to the haunch at a distance of 113.1 / √2 = 80.
                l_Destin = new System.Drawing.PointF(-l_b * 1.0F / 2.0F + h, l_B - l_h2 - l_h3 + h);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, System.Drawing.Drawing2D.DashStyle.Dot, l_Layer);

                //水平線(かぶり⑤⑥)
                l_Source = new System.Drawing.PointF(-l_b * 1.0F / 2.0F + h, l_B - l_h2 - l_h3 + h);
                // Joins the two diagonal ends across the web at y ≈ 156.56, from x ≈ -58.44 to
                // 58.44.
                l_Destin = new System.Drawing.PointF(l_b * 1.0F / 2.0F - h, l_B - l_h2 - l_h3 + h);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, System.Drawing.Drawing2D.DashStyle.Dot, l_Layer);

                //斜線(かぶり⑤⑥右)
                l_Source = new System.Drawing.PointF(l_b * 1.0F / 2.0F - h, l_B - l_h2 - l_h3 + h);
                // The right side mirrors the left with x negated, running from (58.44, 156.56) to
                // (231.86, 330).
                l_Destin = new System.Drawing.PointF(l_b * 1.0F / 2.0F + l_B2 - w, l_B - l_h2 + l_ct + 10.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, System.Drawing.Drawing2D.DashStyle.Dot, l_Layer);
                //水平線(かぶり⑤⑥右)
                l_Source = new System.Drawing.PointF(l_b * 1.0F / 2.0F + l_B2 - w, l_B - l_h2 + l_ct + 10.0F);
                // Continues from the right offset corner out to x = 575 at y = 330.
                l_Destin = new System.Drawing.PointF(l_b * 5.0F / 2.0F, l_B - l_h2 + l_ct + 10.0F);
                this.dp.Lines.Add(l_Source, l_Destin, string.Empty, l_Color, l_Width, System.Drawing.Drawing2D.DashStyle.Dot, l_Layer);

                //寸法線
                this.dp.Dimensions.StartShape = LineEndShapeEnum.ArrowFill;
                // Arrow shape and size, font and colour are set on dp.Dimensions before any of the
                // dimensions below are added.
                this.dp.Dimensions.EndShape = LineEndShapeEnum.ArrowFill;
                this.dp.Dimensions.StartSize = new System.Drawing.SizeF(15.0F, 15.0F);
                this.dp.Dimensions.EndSize = new System.Drawing.SizeF(15.0F, 15.0F);
                this.dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F);
                this.dp.Dimensions.Color = System.Drawing.Color.Green;
                // Every Add below passes the extension size 50 and a text gap of 1.5 × 50 = 75; h1
                // and h2 pass a doubled gap of 150.
                float l_ExtendSize = 50.0F;
                float l_DimTextGap = l_ExtendSize * 1.5F;
                //b:幅
                l_Source = new System.Drawing.PointF(-l_b/2.0F, l_B);
                // b spans the web width from x = -115 to 115 along the top line at y = 400.
                l_Destin = new System.Drawing.PointF(l_b/2.0F, l_B);
                string l_DimText = "b";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Between, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //B1(b)
                l_Source = new System.Drawing.PointF(-l_b/2.0F, -l_Bu);
                // B1(b) measures the same 230 width at the bottom, y = -250, with its layout set
                // to Bottom.
                l_Destin = new System.Drawing.PointF(l_b/2.0F, -l_Bu);
                l_DimText = "B1(b)";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Bottom, DimTextLocationEnum.Center, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //B2(左)
                l_Source = new System.Drawing.PointF(-l_b/2.0F - l_B2, -l_Bu);
                // B2 covers the 150 between the haunch start at x = -265 and the web face at -115;
                // the right copy covers 115 to 265.
                l_Destin = new System.Drawing.PointF(-l_b/2.0F, -l_Bu);
                l_DimText = "B2";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Bottom, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //B2(右)
                l_Source = new System.Drawing.PointF(l_b/2.0F, -l_Bu);
                l_Destin = new System.Drawing.PointF(l_b/2.0F + l_B2, -l_Bu);
                l_DimText = "B2";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Bottom, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //t(右端)
                l_Source = new System.Drawing.PointF(3.0F*l_b, l_B - l_h2);
                // The dimension labelled t spans y = 250 to 400, a length of l_h2 = 150. It sits
                // at x = 3·l_b = 690, right of every line drawn above.
                l_Destin = new System.Drawing.PointF(3.0F*l_b, l_B);
                l_DimText = "t";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Right, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //h3
                l_Source = new System.Drawing.PointF(3.0F*l_b, l_B - l_h2 - l_h3);
                // h3 spans the haunch height from y = 100 to 250 on the same x = 690 line,
                // directly below t.
                l_Destin = new System.Drawing.PointF(3.0F*l_b, l_B - l_h2);
                l_DimText = "h3";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Right, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //h1
                l_Source = new System.Drawing.PointF(-l_b/2.0F, 0.0F);
                // h1 runs from y = 0 to l_B = 400 and h2 from y = -250 to 0, both on the left web
                // face, so the height is split at y = 0.
                l_Destin = new System.Drawing.PointF(-l_b/2.0F, l_B);
                l_DimText = "h1";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Left, DimTextLocationEnum.Right, l_ExtendSize, 2.0F * l_DimTextGap, LayerEnum.Dimension.ToString());
                //h2
                l_Source = new System.Drawing.PointF(-l_b/2.0F, -l_Bu);
                l_Destin = new System.Drawing.PointF(-l_b/2.0F, 0.0F);
                l_DimText = "h2";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Left, DimTextLocationEnum.Right, l_ExtendSize, 2.0F * l_DimTextGap, LayerEnum.Dimension.ToString());
                //ct
                l_Source = new System.Drawing.PointF(l_b/2.0F, l_cb);
                // ct measures from the top bar centre at y = 325 to the top at 400, which is 75.
                // cb below measures from y = -250 up to the haunch-side bar at -155, which is 95.
                l_Destin = new System.Drawing.PointF(l_b/2.0F, l_B);
                l_DimText = "ct";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Right, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //cb
                l_Source = new System.Drawing.PointF(l_b/2.0F, -l_Bu);
                l_Destin = new System.Drawing.PointF(l_b/2.0F, l_cbu);
                l_DimText = "cb";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Right, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //cx(左)
                l_Source = new System.Drawing.PointF(-l_b/2.0F, l_cb);
                // cx is the horizontal distance from the web face to the bar centre, 115 - 35 =
                // 80, shown once per side at y = 325.
                l_Destin = new System.Drawing.PointF(-l_b/2.0F + l_t + 30.0F, l_cb);
                l_DimText = "cx";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Bottom, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());
                //cx(右)
                l_Source = new System.Drawing.PointF(l_b/2.0F - l_t - 30.0F, l_cb);
                l_Destin = new System.Drawing.PointF(l_b/2.0F, l_cb);
                l_DimText = "cx";
                this.dp.Dimensions.Add(l_Source, l_Destin, l_DimText, DimLayoutEnum.Bottom, DimTextLocationEnum.Right, l_ExtendSize, l_DimTextGap, LayerEnum.Dimension.ToString());

                // Defaults are written only when the table has no rows. Redrawing after the user
                // has edited values therefore leaves both the table and the stored initial values
                // untouched.
                if (this.m_Table.Rows.Count == 0)
                {
                    //DataTableにDefault値を入力
                    this.m_Fg.IsDouble = true;
                    // Each row pairs a label in F_Item with a value in F_Value. SetChangedFlag and
                    // ShowTable match on these exact label strings, so a renamed label here no
                    // longer maps to its change flag or style.
                    DataRow l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "b";
                    // Numbers are stored as ToString() text, the same conversion SetInit applies,
                    // so a row nobody edits compares equal in SetChangedFlag.
                    l_NewRow["F_Value"] = this.m_Fg.b.ToString();
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "h1";
                    l_NewRow["F_Value"] = this.m_Fg.h1.ToString();
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "h2";
                    l_NewRow["F_Value"] = this.m_Fg.h2.ToString();
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "h3";
                    l_NewRow["F_Value"] = this.m_Fg.h3.ToString();
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "B2";
                    l_NewRow["F_Value"] = this.m_Fg.B2.ToString();
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "t";
                    l_NewRow["F_Value"] = this.m_Fg.t.ToString();
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "cx,ct(上端筋芯)";
                    // "cx,ct(上端筋芯)" is one of the two spellings SetChangedFlag accepts for ct, and
                    // its value comes from ctString rather than a number.
                    l_NewRow["F_Value"] = this.m_Fg.ctString;
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "cx,cb(下端筋芯)";
                    l_NewRow["F_Value"] = this.m_Fg.cbString;
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "主筋(上)";
                    l_NewRow["F_Value"] = this.m_Fg.UpperMainBar;
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "主筋(下)";
                    l_NewRow["F_Value"] = this.m_Fg.LowerMainBar;
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "腹筋";
                    l_NewRow["F_Value"] = this.m_Fg.MidBar;
                    this.m_Table.Rows.Add(l_NewRow);
                    l_NewRow = this.m_Table.NewRow();
                    l_NewRow["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                    l_NewRow["F_Value"] = this.m_Fg.Stirrup;
                    this.m_Table.Rows.Add(l_NewRow);

                    // SetInit must run after the rows are written, so its stored strings are taken
                    // from the same m_Fg values the table now shows.
                    this.SetInit();

                    // Clears the change flags last, so the default values just written are not
                    // reported as user edits.
                    this.InitializeFlag();
                }
            }
            catch (System.Exception l_Err)
            {
                throw new System.ApplicationException(l_Err.Message + "(" + this.Name + ".DrawBetaIi_W)");
            }
        }

        /// <summary>
        /// 初期値の設定
        /// </summary>
        private void SetInit()
        {
            // Stores the current m_Fg values as strings. SetChangedFlag compares the table's text
            // against exactly these, so the same number written with different formatting, e.g.
            // "230" and "230.0", counts as changed.
            this.m_Initb = this.m_Fg.b.ToString();
            this.m_Inith1 = this.m_Fg.h1.ToString();
            this.m_Inith2 = this.m_Fg.h2.ToString();
            this.m_Inith3 = this.m_Fg.h3.ToString();
            this.m_Initdh = this.m_Fg.dh.ToString();
            this.m_InitB1 = this.m_Fg.B1.ToString();
            this.m_InitB2 = this.m_Fg.B2.ToString();
            this.m_InitBs = this.m_Fg.Bs.ToString();
            this.m_InitBStart = this.m_Fg.BStart.ToString();
            this.m_InitBuStart = this.m_Fg.BuStart.ToString();
            this.m_InitBIncrement = this.m_Fg.BIncrement.ToString();
            this.m_InitBuIncrement = this.m_Fg.BuIncrement.ToString();
            // B, and the upper and lower main bars further down, start from an empty string rather
            // than an m_Fg value, so any non-empty text in those rows differs from the stored
            // value.
            this.m_InitB = string.Empty;
            this.m_Initt = this.m_Fg.t.ToString();
            this.m_InitDeltaS = this.m_Fg.DeltaS.ToString();
            this.m_Initct = this.m_Fg.ctString;
            this.m_Initcb = this.m_Fg.cbString;
            this.m_Initcl = this.m_Fg.cl.ToString();
            this.m_Initkt = this.m_Fg.kt.ToString();
            this.m_Initkb = this.m_Fg.kb.ToString();
            this.m_Initkl = this.m_Fg.kl.ToString();
            this.m_InitUpperMainBar = string.Empty;
            this.m_InitLowerMainBar = string.Empty;
            // Bar descriptions are assigned as they are, without ToString().
            this.m_InitMidBar = this.m_Fg.MidBar;
            this.m_InitStirrup = this.m_Fg.Stirrup;
            this.m_InitBaseBar = this.m_Fg.BaseBar;
            this.m_InitTransmitBar = this.m_Fg.TransmitBar;
            this.m_InitStirrupLength = this.m_Fg.StirrupLength.ToString();
            this.m_InitBaseBarLength = this.m_Fg.BaseBarLength.ToString();
        }

        /// <summary>
        /// 変更フラグの初期化
        /// </summary>
        private void InitializeFlag()
        {
            // Resets each flag listed here to false. SetChangedFlag only ever sets flags to true,
            // so this is the only step shown that lowers them.
            this.m_TypeChanged = false;
            this.m_ShapeChanged = false;
            this.m_CodeChanged = false;
            this.m_IsCantiChanged = false;
            this.m_bChanged = false;
            this.m_h1Changed = false;
            this.m_h2Changed = false;
            this.m_h3Changed = false;
            this.m_B1Changed = false;
            this.m_B2Changed = false;
            this.m_BsChanged = false;
            this.m_BChanged = false;
            this.m_BStartChanged = false;
            this.m_BuStartChanged = false;
            this.m_BIncrementChanged = false;
            this.m_BuIncrementChanged = false;
            this.m_BChanged = false;
            this.m_tChanged = false;
            this.m_DeltaSChanged = false;
            this.m_ctChanged = false;
            this.m_cbChanged = false;
            this.m_clChanged = false;
            this.m_ktChanged = false;
            this.m_kbChanged = false;
            this.m_klChanged = false;
            this.m_UpperMainBarChanged = false;
            this.m_LowerMainBarChanged = false;
            this.m_MidBarChanged = false;
            this.m_StirrupChanged = false;
            this.m_TransmitBarChanged = false;
            this.m_BaseBarChanged = false;
            this.m_StirrupLengthChanged = false;
            this.m_BaseBarLengthChanged = false;
        }

        /// <summary>
        /// 変更フラグの設定
        /// </summary>
        private void SetChangedFlag()
        {
            // When the table is null, every flag is left as it was.
            if (this.m_Table != null)
            {
                // Rows are checked in table order. Each label maps to one flag, and a label
                // outside this list changes nothing.
                for (int li = 0; li < this.m_Table.Rows.Count; li++)
                {
                    DataRow lo_Row = this.m_Table.Rows[li];
                    // Both cells are read through ToString(), so the test is ordinal string
                    // equality against the m_Init* value, not a numeric comparison.
                    string ls_Item = lo_Row["F_Item"].ToString();
                    string ls_Value = lo_Row["F_Value"].ToString();
                    if (ls_Item == "b")
                    {
                        // A flag is only raised here, never lowered. Once a value differs, its
                        // flag stays set until InitializeFlag runs, even if the original text is
                        // typed back.
                        if (ls_Value != this.m_Initb) this.m_bChanged = true;
                    }
                    else if (ls_Item == "h1")
                    {
                        if (ls_Value != this.m_Inith1) this.m_h1Changed = true;
                    }
                    else if (ls_Item == "h2")
                    {
                        if (ls_Value != this.m_Inith2) this.m_h2Changed = true;
                    }
                    else if (ls_Item == "h3")
                    {
                        if (ls_Value != this.m_Inith3) this.m_h3Changed = true;
                    }
                    else if (ls_Item == "dh")
                    {
                        if (ls_Value != this.m_Initdh) this.m_dhChanged = true;
                    }
                    else if (ls_Item == "B1")
                    {
                        if (ls_Value != this.m_InitB1) this.m_B1Changed = true;
                    }
                    else if (ls_Item == "B2")
                    {
                        if (ls_Value != this.m_InitB2) this.m_B2Changed = true;
                    }
                    else if (ls_Item == "Bs")
                    {
                        if (ls_Value != this.m_InitBs) this.m_BsChanged = true;
                    }
                    else if (ls_Item == "B(初期値)")
                    {
                        // The table label "B(初期値)" maps to the BStart value, and "Bu(初期値)" below
                        // maps to BuStart.
                        if (ls_Value != this.m_InitBStart) this.m_BStartChanged = true;
                    }
                    else if (ls_Item == "Bu(初期値)")
                    {
                        if (ls_Value != this.m_InitBuStart) this.m_BuStartChanged = true;
                    }
                    else if (ls_Item == "Bの増分")
                    {
                        if (ls_Value != this.m_InitBIncrement) this.m_BIncrementChanged = true;
                    }
                    else if (ls_Item == "Buの増分")
                    {
                        if (ls_Value != this.m_InitBuIncrement) this.m_BuIncrementChanged = true;
                    }
                    else if (ls_Item == "B")
                    {
                        if (ls_Value != this.m_InitB) this.m_BChanged = true;
                    }
                    else if (ls_Item == "t")
                    {
                        if (ls_Value != this.m_Initt) this.m_tChanged = true;
                    }
                    else if (ls_Item == "ΔS")
                    {
                        if (ls_Value != this.m_InitDeltaS) this.m_DeltaSChanged = true;
                    }
                    else if (ls_Item == "ct(上端筋芯)" || ls_Item == "cx,ct(上端筋芯)")
                    {
                        // Two label spellings share the ct flag; the W-type table filled above
                        // uses "cx,ct(上端筋芯)".
                        if (ls_Value != this.m_Initct) this.m_ctChanged = true;
                    }
                    else if (ls_Item == "cb(下端筋芯)" || ls_Item == "cx,cb(下端筋芯)")
                    {
                        if (ls_Value != this.m_Initcb) this.m_cbChanged = true;
                    }
                    else if (ls_Item == "cl(ﾍﾞｰｽ筋芯)")
                    {
                        if (ls_Value != this.m_Initcl) this.m_clChanged = true;
                    }
                    else if (ls_Item == "kt(かぶり)")
                    {
                        if (ls_Value != this.m_Initkt) this.m_ktChanged = true;
                    }
                    else if (ls_Item == "kb(かぶり)")
                    {
                        if (ls_Value != this.m_Initkb) this.m_kbChanged = true;
                    }
                    else if (ls_Item == "kl(かぶり)")
                    {
                        if (ls_Value != this.m_Initkl) this.m_klChanged = true;
                    }
                    else if (ls_Item == "主筋(上)")
                    {
                        if (ls_Value != this.m_InitUpperMainBar) this.m_UpperMainBarChanged = true;
                    }
                    else if (ls_Item == "主筋(下)")
                    {
                        if (ls_Value != this.m_InitLowerMainBar) this.m_LowerMainBarChanged = true;
                    }
                    else if (ls_Item == "腹筋")
                    {
                        if (ls_Value != this.m_InitMidBar) this.m_MidBarChanged = true;
                    }
                    else if (ls_Item == "ｽﾀｰﾗｯﾌﾟ")
                    {
                        if (ls_Value != this.m_InitStirrup) this.m_StirrupChanged = true;
                    }
                    else if (ls_Item == "ﾍﾞｰｽ筋")
                    {
                        if (ls_Value != this.m_InitBaseBar) this.m_BaseBarChanged = true;
                    }
                    else if (ls_Item == "配力筋")
                    {
                        if (ls_Value != this.m_InitTransmitBar) this.m_TransmitBarChanged = true;
                    }
                    else if (ls_Item == "ｽﾀｰﾗｯﾌﾟ部材長")
                    {
                        if (ls_Value != this.m_InitStirrupLength) this.m_StirrupLengthChanged = true;
                    }
                    else if (ls_Item == "ﾍﾞｰｽ筋部材長")
                    {
                        if (ls_Value != this.m_InitBaseBarLength) this.m_BaseBarLengthChanged = true;
                    }
                }
            }
        }

        /// <summary>
        /// 計算した結果をTableに表示します
        /// </summary>
        private void ShowTable()
        {
            try
            {
                // Grid repainting is switched off while the grid is rebound and reconfigured; the
                // finally block switches it back on even when a step throws.
                this.fg.Redraw = false;
                //DataViewを設定し、DataSourceを指定
                string ls_Filter = string.Empty;
                string ls_Sort = "F_Order";
                // The view shows current rows with no filter, sorted by F_Order, so the display
                // order follows F_Order rather than the order rows were added.
                System.Data.DataView l_DataView = new System.Data.DataView(this.m_Table, ls_Filter, ls_Sort, System.Data.DataViewRowState.CurrentRows);
                this.fg.DataSource = l_DataView;

                //カーソルを表示
                this.fg.ShowCursor = true;
                //エラー表示
                this.fg.ShowErrors = true;
                // Selected cells are highlighted only while the grid has focus.
                this.fg.HighLight = C1.Win.FlexGrid.HighLightEnum.WithFocus;
                //グリッドに行追加禁止
                this.fg.AllowAddNew = false;
                //書き換え可能
                this.fg.AllowEditing = true;
                //行の削除
                this.fg.AllowDelete = false;
                //列のソート
                this.fg.AllowSorting = C1.Win.FlexGrid.AllowSortingEnum.None;
                //列の固定化はラベルのみ
                this.fg.Cols.Frozen = 1;

                //ヘッダー部の値を作成
                this.fg[0, 1] = "ﾊﾟﾗﾒｰﾀ";
                // Row 0 holds the header captions for grid columns 1 to 3.
                this.fg[0, 2] = "値";
                this.fg[0, 3] = "表示順";
                // The loop starts at 1, skipping column 0, which is given zero width below.
                for (int li = 1; li < this.fg.Cols.Count; li++)
                {
                    this.fg.Cols[li].TextAlignFixed = C1.Win.FlexGrid.TextAlignEnum.CenterCenter;
                    this.fg.Cols[li].TextAlign = C1.Win.FlexGrid.TextAlignEnum.LeftCenter;
                }
                //名称列は編集変更不可
                this.fg.Cols[1].AllowEditing = false;

                //列の幅と行の高さを規定
                this.fg.Cols[0].Width = 0;
                // Column 1 holds the labels, is 110 wide, frozen and read-only. Column 2 is 80
                // wide, and column 3 is hidden, so only the label and the value are visible.
                this.fg.Cols[1].Width = 110;
                this.fg.Cols[2].Width = 80;
                this.fg.Cols[3].Visible = false;
                this.fg.Rows.DefaultSize = 19;

                //Autoｽﾀｲﾙを作成
                this.fg.Styles.Add("AutoCalc");
                // Styles.Add registers the named style, and its colour and underlined font are
                // then set by looking it up by that name.
                this.fg.Styles["AutoCalc"].ForeColor = System.Drawing.Color.Green;
                this.fg.Styles["AutoCalc"].Font = new System.Drawing.Font("ＭＳ ゴシック",9F, System.Drawing.FontStyle.Underline);

                //自動計算の行にAutoCalcｽﾀｲﾙを設定
                for (int li = 1; li < this.fg.Rows.Count; li++)
                {
                    // Rows are matched by the label text in the F_Item column, starting below the
                    // header row. For these five auto-calculated labels, only the label cell in
                    // column 1 gets the AutoCalc style.
                    if (this.fg[li, "F_Item"].ToString() == "B" || this.fg[li, "F_Item"].ToString() == "主筋(上)" || this.fg[li, "F_Item"].ToString() == "主筋(下)" || this.fg[li, "F_Item"].ToString() == "ｽﾀｰﾗｯﾌﾟ" || this.fg[li, "F_Item"].ToString() == "ﾍﾞｰｽ筋")
                    {
                        C1.Win.FlexGrid.CellRange l_CellRange = this.fg.GetCellRange(li, 1);
                        l_CellRange.Style = this.fg.Styles["AutoCalc"];
                    }
                }

            }
            catch (System.Exception l_Err)
            {
                throw new System.ApplicationException(l_Err.Message + "(" + this.Name + ".ShowTable)");
            }
            finally
            {
                this.fg.Redraw = true;
            }
        }
    }
}
