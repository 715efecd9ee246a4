/*
 * Builds two fixed schematic cross-section drawings of a footing, an L-shaped end and an I-shaped
 * end, as lines, circle points and labelled dimensions, and fills the parameter grid table on
 * first use. Each Draw method first calls DrawBaseLine, then adds geometry in a set order: the
 * outline on the Outline layer, main-bar points, stirrups and shear bar, slab bars, and dimension
 * lines whose labels are symbols such as b, h1 or B2. All coordinates come from local constants
 * and never from the m_Fg values, so the picture stays the same whatever numbers the grid holds.
 * The table gets thirteen name/value rows from m_Fg only while it has no rows, after which SetInit
 * and InitializeFlag run. Any exception is rethrown as an ApplicationException tagged with the
 * form name and method name.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SYRALIO;
using System.Diagnostics;//ﾌﾟﾛｾｽ用
using System.Xml.Serialization;
using System.Runtime.CompilerServices;


namespace FootingDesigner
{
    public partial class frmFooting : Form
    {
        #region ﾌｰﾃｨﾝｸﾞの減打成図・配筋図
        //------------------------------------------------------
        //ﾌｰﾃｨﾝｸﾞの減打成図・配筋図
        //------------------------------------------------------
        private void DrawBetaL_W()
        {
            // Draws the L-shaped variant: a wall of width tw rising to h01, with a slab on the
            // right whose top lies at t1 − h04 + t2 = 50 and whose underside lies at t1 − h04 =
            // −100, meeting the base through a 45° slope. With the constants below, x runs from
            // −115 at the left face to 460 at the cut end of the slab, and y runs from −250 at the
            // base to 400 at the top, with y = 0 the line that h1 and h2 are measured from.
            try
            {
                // Called with true here and with false in DrawBetaI_W, before any other geometry
                // is added.
                DrawBaseLine(true);

                #region 図面定数
                #region 下段立上部分の寸法

                // tw and dt are both 230 and the outline mixes them: the base runs from −tw/2 to
                // −tw/2 + dt, and it ends at tw/2 = 115 under the right face only while the two
                // are equal.
                float tw = 230.0F;//柱幅
                float dt = 230.0F;//柱奥行

                // t1 sets both the run and the rise of the slope (150 by 150, so 45°) and,
                // together with t2, the levels of the slab's top and underside.
                float t1 = 150.0f;//幅2
                float t2 = 150.0f;//幅3

                // Levels are measured from y = 0: the top edge is at +h01 and the base at −h04.
                float h01 = 400.0f;    //上端高さ
                float h04 = 250.0f;    //下端深さ

                // The bar centres below are derived from these: yt = 400 − 50 − 25 = 325, yb =
                // −250 + 70 + 25 = −155, and ym = (325 − 155) / 2 = 85.
                float dx = 50;   //Ｘ方向へのｵﾌｾｯﾄ(移動量)
                float dy = 70;   //Y方向へのｵﾌｾｯﾄ(移動量)
                #endregion

                #region D方向主筋間芯々
                //上端筋芯
                float yt = h01 - dx - 25;
                //下端筋芯
                float yb = -h04 + dy + 25;
                //中間筋芯
                float ym = (yt + yb) / 2;
                #endregion


                #endregion

                #region パネルに描画
                Color ColorP;
                float lw1;
                DashStyle dst = DashStyle.Solid;
                // Layer starts as the Outline layer name and is reassigned only once, before the
                // main-bar points; ColorP and lw1 are likewise reused and overwritten section by
                // section, so each section must set them before its first Add.
                string Layer = LayerEnum.Outline.ToString();

                { //外周の構造線
                    //地中梁天端
                    ColorP = Color.DimGray;
                    lw1 = 2.0f;
                    
                    #region 外周線

                    //地中梁天端
                    PointF sp1 = new PointF(-tw / 2, h01);
                    PointF ep1 = new PointF(tw / 2, h01);
                    // The top edge spans the full wall width, x −115 to 115 at y 400; the b
                    // dimension below is drawn on the same two points.
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    //左側の線
                    sp1 = new PointF(-tw / 2, h01);
                    ep1 = new PointF(-tw / 2, -h04);
                    // The left face runs the full height, from 400 down to the base at −250.
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    //右側の線　スラブ打ち下ろし部分
                    sp1 = new PointF(tw / 2, h01);
                    // The right face stops at y = t1 − h04 + t2 = 150 − 250 + 150 = 50, where the
                    // slab top meets the wall.
                    ep1 = new PointF(tw / 2, t1 - h04 + t2);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    //右側の線　スラブ打ち下ろし部分(直線部分)
                    sp1 = new PointF(tw / 2, t1 - h04 + t2);
                    // The slab top runs out to x = 2·tw = 460, the same x where the t and h3
                    // dimensions are placed.
                    ep1 = new PointF(2 * tw, t1 - h04 + t2);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);


                    //下端線 最下端
                    sp1 = new PointF(-tw / 2, -h04);
                    // The base runs from x −115 to −115 + 230 = 115.
                    ep1 = new PointF(-tw / 2 + dt, -h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    // 下端線 法線　B
                    sp1 = new PointF(-tw / 2 + dt, -h04);
                    // The slope runs from (115, −250) to (265, −100); t1 is used for both the
                    // horizontal and the vertical step, so it rises at 45°.
                    ep1 = new PointF(-tw / 2 + dt + t1, t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    // 下端線 下端
                    sp1 = new PointF(-tw / 2 + dt + t1, t1 - h04);
                    // The slab underside runs from x 265 to 460 at y −100; no vertical line is
                    // drawn at x 460.
                    ep1 = new PointF(2 * tw, t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);
                    #endregion

                }

                #region 主筋ポイント
                // Bars sit 80 in from each face: x = −115 + 50 + 30 = −35 on the left and 115 − 50
                // − 30 = 35 on the right; the cx dimensions later measure exactly this 80.
                PointF mp = new PointF(-tw / 2 + dx + 30f, yt);//主筋ポイント指定
                PointShapeEnum shape = PointShapeEnum.Circle;//主筋ポイント図形
                // Every bar circle is 16 by 16 and drawn with the Circle shape chosen above.
                SizeF sizeP = new SizeF(16.0F, 16.0f);//主筋ﾎﾟｲﾝﾄ大きさ
                ColorP = Color.Red;
                lw1 = 2.0f;

                //主筋(上)
                mp = new PointF(-tw / 2 + dx + 30f, yt);//主筋ポイント指定
                // From here on Layer is not reassigned, so the bar points, stirrups, shear bar,
                // slab bar and arrow lines all carry this UpperMainBar layer name.
                Layer = LayerEnum.UpperMainBar.ToString();
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                // The upper pair sits at y = yt = 325.
                mp = new PointF(tw / 2 - dx - 30f, yt);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                //主筋(下)
                mp = new PointF(-tw / 2 + dx + 30f, yb);
                // The lower pair sits at y = yb = −155.
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);


                mp = new PointF(tw / 2 - dx - 30f, yb);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                //中間の黒丸
                ColorP = Color.Black;
                // The middle pair sits at y = ym = 85 and is drawn black instead of red; lw1 stays
                // 2.
                mp = new PointF(-tw / 2 + dx + 30f, ym);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                mp = new PointF(tw / 2 - dx - 30f, ym);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);
                #endregion

                #region スターラップ
                //線の長さは筋の直径分小さくする
                //原点を間にして座標指定
                ColorP = Color.Blue;
                lw1 = 4.0f;
                // Stirrup legs sit 15 inside the dx offset: x = −115 + 50 + 15 = −50 and 50, so
                // the bar circles at ±35 fall between them. They run from y = 400 − 50 = 350 down
                // to −250 + 70 + 10 = −170, enclosing the bar rows at 325 and −155.
                PointF sp = new PointF(-tw / 2 + dx + 15, h01 - dx);
                PointF ep = new PointF(-tw / 2 + dx + 15, -h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);
                //右辺
                sp = new PointF(tw / 2 - dx - 15, h01 - dx);
                ep = new PointF(tw / 2 - dx - 15, -h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);
                //上
                sp = new PointF(-tw / 2 + dx + 15, h01 - dx);
                // The top of the stirrup joins the two legs at y 350.
                ep = new PointF(tw / 2 - dx - 15, h01 - dx);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                sp = new PointF(-tw / 2 + dx + 15, h01 - dx);
                ep = new PointF(tw / 2 - dx - 15, h01 - dx);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                //下
                sp = new PointF(-tw / 2 + dx + 15, -h04 + dy + 10);
                ep = new PointF(tw / 2 - dx - 15, -h04 + dy + 10);
                // The bottom joins them at y −170.
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                //せん断補強筋(腹筋)
                lw1 = 3.0f;
                // The shear bar runs across from x −65 to 65 at ym + 15 = 100, wider than the
                // stirrup legs at ±50.
                sp = new PointF(-tw / 2 + dx, ym + 15);
                ep = new PointF(tw / 2 - dx, ym + 15);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                sp = new PointF(-tw / 2 + dx, ym + 15);
                // Each hook end drops 35 and turns 20 inward, (−65, 100) to (−45, 65), mirrored on
                // the right side.
                ep = new PointF(-tw / 2 + dx + 20, ym - 20);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                sp = new PointF(tw / 2 - dx, ym + 15);
                ep = new PointF(tw / 2 - dx - 20, ym - 20);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);
                #endregion

                #region 打ち上げ部分の配筋
                //打ち上げ部分の配筋の配筋(腹筋)
                lw1 = 3.0f;
                // The slab bar is shown dotted at y = t1 − h04 + dy = 150 − 250 + 70 = −30, from x
                // 65 out to the slab end at 460.
                sp = new PointF(65, t1 - h04 + dy);
                ep = new PointF(2 * tw, t1 - h04 + dy);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);

                sp = new PointF(65, t1 - h04 + dy);
                // Its anchorage drops 150, from (65, −30) to (65, −180), ending inside the wall
                // below the slab underside at −100.
                ep = new PointF(65, t1 - h04 + dy - 150);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);

                #endregion

                #region せん断図用矢印線

                //構造線と兼用
                //構造線の始点終点を意識して矢印線指定
                ColorP = Color.Chocolate;
                lw1 = 2.0f;
                // The chocolate arrow shaft runs along the y = 0 line from x −365 to the left face
                // at −115.
                sp = new PointF(-tw / 2 - 250, 0);
                ep = new PointF(-tw / 2, 0);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                //斜矢印線
                lw1 = 1.0f;
                // The first diagonal tick runs from (−315, 0) down-left to (−365, −50).
                sp = new PointF(-tw / 2 - 200, 0);
                ep = new PointF(-tw / 2 - 250, -50);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                // Each pass moves both ends 30 to the right before adding, so five more ticks
                // follow with start x −285, −255, −225, −195 and −165, six ticks in all, the last
                // ending at x −215.
                for (int i = 0; i < 5; i++)
                {
                    sp = new PointF(sp.X + 30, sp.Y);
                    ep = new PointF(ep.X + 30, ep.Y);
                    dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);
                }

                #endregion

                #region 図面寸法線
                //記入用矢印の指定

                dp.Dimensions.StartShape = LineEndShapeEnum.Vector;
                // These dimension style properties are all set before the first Dimensions.Add
                // call in this method; DrawBetaI_W sets the same values again.
                dp.Dimensions.EndShape = LineEndShapeEnum.Vector;
                dp.Dimensions.StartSize = new SizeF(15.0f, 15.0f);
                dp.Dimensions.EndSize = new SizeF(15.0f, 15.0f);
                dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9F);
                dp.Dimensions.Color = Color.Green;
                // d1 = 50 and d2 = 1.5 · 50 = 75 are passed to every Dimensions.Add; the h1 and h2
                // height dimensions pass 2 · d2 = 150 instead.
                float d1 = 50.0f;//間隔
                float d2 = 1.5f * d1;

                {//長さ寸法
                    sp = new PointF(-tw / 2, h01);
                    ep = new PointF(tw / 2, h01);
                    string DimS = "b";
                    // Labels are symbol strings, not measured lengths; b, B1, B2, t, h1, h2 and h3
                    // match F_Item names written to the grid. Here b spans 230 along the top edge.
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.UpperLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    sp = new PointF(-tw / 2, -h04);
                    // B1 spans the base, −115 to 115.
                    ep = new PointF(-tw / 2 + dt, -h04);
                    DimS = "B1";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    sp = new PointF(-tw / 2 + dt, -h04);
                    // B2 spans the horizontal run of the slope, 115 to 265.
                    ep = new PointF(-tw / 2 + dt + t1, -h04);
                    DimS = "B2";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    // t spans the slab from y −100 to 50 at x 460, the cut end.
                    sp = new PointF(2 * tw, t1 - h04);
                    ep = new PointF(2 * tw, t2 + t1 - h04);
                    DimS = "t";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    // h3 spans from the base at −250 up to the slab underside at −100.
                    sp = new PointF(2 * tw, -h04);
                    ep = new PointF(2 * tw, t1 - h04);
                    DimS = "h3";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    //高さ寸法
                    sp = new PointF(-tw / 2, 0);
                    // h1 runs from the y = 0 line up to 400, and h2 below runs from −250 up to 0,
                    // both on the left face with the larger 150 offset.
                    ep = new PointF(-tw / 2, h01);
                    DimS = "h1";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.RightTop, DimTextLocationEnum.FirstTop, d1, 2 * d2, LayerEnum.Dimension.ToString());

                    sp = new PointF(-tw / 2, -h04);
                    ep = new PointF(-tw / 2, 0);
                    DimS = "h2";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.RightTop, DimTextLocationEnum.FirstTop, d1, 2 * d2, LayerEnum.Dimension.ToString());

                    //かぶり
                    sp = new PointF(tw / 2, yt);
                    // ct spans from the upper bar centre at 325 to the top at 400, a length of 75.
                    ep = new PointF(tw / 2, h01);
                    DimS = "ct";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    // cb spans from the base at −250 to the lower bar centre at −155, a length of
                    // 95.
                    sp = new PointF(tw / 2, -h04);
                    ep = new PointF(tw / 2, yb);
                    DimS = "cb";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    //主筋かぶり
                    sp = new PointF(-tw / 2, yt);
                    // Both cx dimensions measure from face to bar centre along the upper row, 80
                    // on each side.
                    ep = new PointF(-tw / 2 + dx + 30, yt);
                    DimS = "cx";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    //主筋かぶり
                    sp = new PointF(tw / 2 - dx - 30, yt);
                    ep = new PointF(tw / 2, yt);
                    DimS = "cx";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());
                   
                    #region グリッドの設定値
                    // Rows are added only while m_Table is empty, so later calls leave existing
                    // rows untouched; thirteen rows are added in a fixed order, each with an
                    // F_Item name and an F_Value.
                    if (m_Table.Rows.Count == 0)
                    {
                        // IsDouble is set to true before any m_Fg value is read into the rows.
                        m_Fg.IsDouble = true;
                        DataRow row = m_Table.NewRow();
                        row["F_Item"] = "b";
                        // The dimension values b, h1, h2, h3, B1, B2 and t are converted with
                        // ToString before they are stored.
                        row["F_Value"] = m_Fg.b.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "h1";
                        row["F_Value"] = m_Fg.h1.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "h2";
                        row["F_Value"] = m_Fg.h2.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "h3";
                        row["F_Value"] = m_Fg.h3.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "B1";
                        row["F_Value"] = m_Fg.B1.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "B2";
                        row["F_Value"] = m_Fg.B2.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "t";
                        row["F_Value"] = m_Fg.t.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "cx,ct(上端筋芯)";
                        // The two cover rows take the ctString and cbString members as they are,
                        // with no conversion.
                        row["F_Value"] = m_Fg.ctString;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "cx,cb(下端筋芯)";
                        row["F_Value"] = m_Fg.cbString;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "主筋(上)";
                        // The bar rows and the stirrup row take m_Fg's values directly, without
                        // ToString.
                        row["F_Value"] = m_Fg.UpperMainBar;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "主筋(下)";
                        row["F_Value"] = m_Fg.LowerMainBar;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "腹筋";
                        row["F_Value"] = m_Fg.MidBar;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                        row["F_Value"] = m_Fg.Stirrup;
                        m_Table.Rows.Add(row);

                        // SetInit and then InitializeFlag run only on this first fill, after all
                        // thirteen rows exist.
                        SetInit();
                        InitializeFlag();
                    }

                    #endregion
                }
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // The new exception carries only the message text, in the form
                // message(FormName.DrawBetaL_W); the original exception is not attached as its
                // inner exception.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawBetaL_W)");
            }
        }
        #endregion
        #region ﾌｰﾃｨﾝｸﾞの端部｢I｣型　一般的な場合の端部の減打成図・配筋図
        //------------------------------------------------------
        //ﾌｰﾃｨﾝｸﾞの端部｢I｣型　一般的な場合の端部の減打成図・配筋図
        //------------------------------------------------------
        private void DrawBetaI_W()
        {
            // Draws the I-shaped variant: a wall of width tw centred on x = 0, with a slab on both
            // sides out to ±2.5·dt = ±575, each side meeting the central base through a 45° slope.
            // Apart from the outline, the slab bars and a few dimension positions, the bar points,
            // stirrups, shear bar, cover dimensions and grid rows repeat DrawBetaL_W exactly; no
            // shear arrows are drawn here.
            try
            {
                // Called with false here, where DrawBetaL_W passes true.
                DrawBaseLine(false);//仮想線の描画

                #region 図面定数
                #region 下段立上部分の寸法

                // As in DrawBetaL_W, both are 230; the slab undersides end at ∓(dt/2 + t1) while
                // the slopes end at ∓(tw/2 + t1), and these meet at ±265 only while tw equals dt.
                float tw = 230.0F;//柱幅
                float dt = 230.0F;//柱奥行


                // t1 is also the run and the rise of each slope, 150 each.
                float t1 = 150.0f;//壁2
                float t2 = 150.0f;//壁3



                float h01 = 400.0f;    //上端高さ
                float h04 = 250.0f;    //下端深さ



                // The derived bar levels are the same as before: yt 325, yb −155, ym 85.
                float dx = 50;   //Ｘ方向へのｵﾌｾｯﾄ(移動量)
                float dy = 70;   //Y方向へのｵﾌｾｯﾄ(移動量)


                #endregion

                #region D方向主筋間芯々
                //上端筋芯
                float yt = h01 - dx - 25;
                //下端筋芯
                float yb = -h04 + dy + 25;
                //中間筋芯
                float ym = (yt + yb) / 2;
                #endregion


                #endregion

                #region パネルに描画
                Color ColorP;
                float lw1;
                DashStyle dst = DashStyle.Solid;
                string Layer = LayerEnum.Outline.ToString();

                {	//外周の構造線
                    //地中梁天端
                    ColorP = Color.DimGray;
                    lw1 = 2.0f;
                    
                    #region 外周線

                    //地中梁天端
                    PointF sp1 = new PointF(-tw / 2, h01);
                    // The top edge runs from −115 to 115 at y 400, as in the L variant.
                    PointF ep1 = new PointF(tw / 2, h01);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    //左側の線
                    sp1 = new PointF(-tw / 2, h01);
                    // Both wall faces stop at t2 + t1 − h04 = 50, the slab top.
                    ep1 = new PointF(-tw / 2, t2 + t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    

                    //右側の線 
                    sp1 = new PointF(tw / 2, h01);
                    ep1 = new PointF(tw / 2, t2 + t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);





                    //左側の線　スラブ打ち下ろし部分(直線部分)
                    sp1 = new PointF(-tw / 2, t2 + t1 - h04);
                    // The slab tops run outward from each face, to −575 on the left and 575 on the
                    // right, that is 2.5 · 230.
                    ep1 = new PointF(-2.5f * dt, t2 + t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    //右側の線　スラブ打ち下ろし部分(直線部分)
                    sp1 = new PointF(tw / 2, t2 + t1 - h04);
                    ep1 = new PointF(2.5f * dt, t2 + t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    //左側の線　スラブ下端
                    sp1 = new PointF(-2.5f * dt, t1 - h04);
                    // The slab undersides at y −100 run in from ±575 to ±265, where the slopes
                    // end.
                    ep1 = new PointF(-dt / 2 - t1, t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    //右側の線　スラブ下端
                    sp1 = new PointF(2.5f * dt, t1 - h04);
                    ep1 = new PointF(dt / 2 + t1, t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);




                    //下端線 上端
                    sp1 = new PointF(-tw / 2, -h04);
                    // The base spans only the wall width, −115 to 115 at y −250.
                    ep1 = new PointF(tw/2, -h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    // 下端線 法線　B
                    sp1 = new PointF(-tw / 2, -h04);
                    // The slopes climb 150 outward and 150 up from each base corner, (∓115, −250)
                    // to (∓265, −100), giving 45°.
                    ep1 = new PointF(-tw / 2-t1, t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);

                    // 下端線 法線　B
                    sp1 = new PointF(tw / 2, -h04);
                    ep1 = new PointF(tw / 2+t1, t1 - h04);
                    dp.Lines.Add(sp1, ep1, string.Empty, ColorP, lw1, dst, Layer);






                    #endregion

                }

                #region 主筋ポイント
                // The bar positions are the same as in the L variant: x ±35 at y 325, −155 and 85,
                // with red upper and lower pairs and a black middle pair.
                PointF mp = new PointF(-tw / 2 + dx + 30f, yt);//主筋ポイント指定
                PointShapeEnum shape = PointShapeEnum.Circle;//主筋ポイント図形
                SizeF sizeP = new SizeF(16.0F, 16.0f);//主筋ﾎﾟｲﾝﾄ大きさ

                ColorP = Color.Red;
                lw1 = 2.0f;

                //主筋(上)
                Layer = LayerEnum.UpperMainBar.ToString();
                // Layer is switched once here and kept for every later point and line in this
                // method.
                mp = new PointF(-tw / 2 + dx + 30f, yt);//主筋ポイント指定
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                mp = new PointF(tw / 2 - dx - 30f, yt);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                //主筋(下)
                mp = new PointF(-tw / 2 + dx + 30f, yb);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);


                mp = new PointF(tw / 2 - dx - 30f, yb);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                //中間の黒丸
                ColorP = Color.Black;
                mp = new PointF(-tw / 2 + dx + 30f, ym);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                mp = new PointF(tw / 2 - dx - 30f, ym);
                dp.Points.Add(mp, string.Empty, shape, sizeP, ColorP, lw1, dst, Layer);

                #endregion

                #region スターラップ

                //線の長さは筋の直径分小さくする
                //原点を間にして座標指定
                ColorP = Color.Blue;
                lw1 = 4.0f;
                // The stirrup and shear bar geometry matches DrawBetaL_W: legs at x ±50 from y 350
                // to −170, and a shear bar at y 100 with hooks down to (±45, 65).
                PointF sp = new PointF(-tw / 2 + dx + 15, h01 - dx);
                PointF ep = new PointF(-tw / 2 + dx + 15, -h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);
                //右辺
                sp = new PointF(tw / 2 - dx - 15, h01 - dx);
                ep = new PointF(tw / 2 - dx - 15, -h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);
                //上
                sp = new PointF(-tw / 2 + dx + 15, h01 - dx);
                ep = new PointF(tw / 2 - dx - 15, h01 - dx);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                sp = new PointF(-tw / 2 + dx + 15, h01 - dx);
                ep = new PointF(tw / 2 - dx - 15, h01 - dx);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                //下
                sp = new PointF(-tw / 2 + dx + 15, -h04 + dy + 10);
                ep = new PointF(tw / 2 - dx - 15, -h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);


                //せん断補強筋(腹筋)
                lw1 = 3.0f;
                sp = new PointF(-tw / 2 + dx, ym + 15);
                ep = new PointF(tw / 2 - dx, ym + 15);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);


                sp = new PointF(-tw / 2 + dx, ym + 15);
                ep = new PointF(-tw / 2 + dx + 20, ym - 20);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);

                

                sp = new PointF(tw / 2 - dx, ym + 15);
                ep = new PointF(tw / 2 - dx - 20, ym - 20);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, dst, Layer);


                #endregion

                #region 打ち上げ部分の配筋

                //打ち上げ部分の配筋の配筋(腹筋)
                ColorP = Color.Blue;
                lw1 = 3.0f;
                // The upper slab bar runs dotted across the whole section, from −575 to 575 at y
                // −30.
                sp = new PointF(-2.5f * dt, t1 - h04 + dy);
                ep = new PointF(2.5f * dt, t1 - h04 + dy);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);

                //テーパー部分のずれ
                float tp = (dy + 10) * (float)Math.Tan(Math.PI / 8.0);

                //左下
                sp = new PointF(-2f * dt, t1 - h04 + dy + 10);
                // tp = (dy + 10) · tan(π/8) = 80 · 0.4142 ≈ 33.1 moves each bend of the lower bar
                // toward the middle; π/8 is 22.5°, half the 45° turn of the slope. The left run
                // goes from x −460 to −265 + 33.1 ≈ −231.9 at y −100 + 80 = −20.
                ep = new PointF(-dt / 2 - t1 + tp, t1 - h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);



                //中央部分
                sp = new PointF(-dt / 2 - t1 + tp, t1 - h04 + dy + 10);
                // It then runs down to the middle, from (−231.9, −20) to (−115 + 33.1 ≈ −81.9,
                // −180), a drop of 160 over 150 across.
                ep = new PointF(-dt / 2 + tp, -h04 + dy);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);

                sp = new PointF(-dt / 2 + tp, -h04 + dy);
                // The bottom run sits at y −250 + 70 = −180, from −81.9 to 81.9.
                ep = new PointF(dt / 2 - tp, -h04 + dy);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);

                sp = new PointF(dt / 2 - tp, -h04 + dy);
                // This mirrors the left diagonal, (81.9, −180) up to (231.9, −20).
                ep = new PointF(dt / 2 + t1 - tp, t1 - h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);

                //右下
                sp = new PointF(dt / 2 + t1 - tp, t1 - h04 + dy + 10);
                // The right run goes from 231.9 out to 2 · dt = 460, stopping 115 short of the
                // slab end, as the left run does.
                ep = new PointF(2f * dt, t1 - h04 + dy + 10);
                dp.Lines.Add(sp, ep, string.Empty, ColorP, lw1, DashStyle.Dot, Layer);

                #endregion

                #region 図面寸法線

                //記入用矢印の指定
                dp.Dimensions.StartShape = LineEndShapeEnum.Vector;
                // Same dimension style as DrawBetaL_W; d1 is 50 and d2 is 75.
                dp.Dimensions.EndShape = LineEndShapeEnum.Vector;
                dp.Dimensions.StartSize = new SizeF(15.0f, 15.0f);
                dp.Dimensions.EndSize = new SizeF(15.0f, 15.0f);
                dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9F);
                dp.Dimensions.Color = Color.Green;
                float d1 = 50.0f;//間隔
                float d2 = 1.5f * d1;

                {//長さ寸法
                    sp = new PointF(-tw / 2, h01);
                    ep = new PointF(tw / 2, h01);
                    string DimS = "b";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.UpperLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    // B1 here spans only the base under the wall, −115 to 115.
                    sp = new PointF(-tw / 2, -h04);
                    ep = new PointF(tw / 2, -h04);
                    DimS = "B1";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    // B2 appears twice, once for the horizontal run of each slope: −265 to −115
                    // and 115 to 265.
                    sp = new PointF(-tw / 2 - t1, -h04);
                    ep = new PointF(-tw / 2, -h04);
                    DimS = "B2";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    sp = new PointF(tw / 2, -h04);
                    ep = new PointF(tw / 2 + t1, -h04);
                    DimS = "B2";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    //右端高さ
                    sp = new PointF(3f * tw, t1 - h04);
                    // t and h3 are placed at x = 3 · tw = 690, beyond the slab ends at ±575; t
                    // spans −100 to 50 and h3 spans −250 to −100.
                    ep = new PointF(3f * tw, t2 + t1 - h04);
                    DimS = "t";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());
                    //右端厚さ
                    sp = new PointF(3f * tw, -h04);
                    ep = new PointF(3f * tw, t1 - h04);
                    DimS = "h3";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());


                    //高さ寸法
                    sp = new PointF(-tw / 2, 0);
                    // The heights, covers and cx dimensions repeat DrawBetaL_W: h1 from 0 to 400,
                    // h2 from −250 to 0, ct 75, cb 95, and cx 80 on each side.
                    ep = new PointF(-tw / 2, h01);
                    DimS = "h1";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.RightTop, DimTextLocationEnum.FirstTop, d1, 2 * d2, LayerEnum.Dimension.ToString());

                    sp = new PointF(-tw / 2, -h04);
                    ep = new PointF(-tw / 2, 0);
                    DimS = "h2";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.RightTop, DimTextLocationEnum.FirstTop, d1, 2 * d2, LayerEnum.Dimension.ToString());

                    //かぶり
                    sp = new PointF(tw / 2, yt);
                    ep = new PointF(tw / 2, h01);
                    DimS = "ct";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    sp = new PointF(tw / 2, -h04);
                    ep = new PointF(tw / 2, yb);
                    DimS = "cb";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerRight, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    //主筋かぶり
                    sp = new PointF(-tw / 2, yt);
                    ep = new PointF(-tw / 2 + dx + 30, yt);
                    DimS = "cx";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                    //主筋かぶり
                    sp = new PointF(tw / 2 - dx - 30, yt);
                    ep = new PointF(tw / 2, yt);
                    DimS = "cx";
                    dp.Dimensions.Add(sp, ep, DimS, DimLayoutEnum.LowerLeft, DimTextLocationEnum.FirstTop, d1, d2, LayerEnum.Dimension.ToString());

                  

                    #region グリッドの設定値
                    // The same thirteen rows go in, in the same order as DrawBetaL_W and again
                    // only while the table is empty, so whichever variant draws first fills the
                    // grid.
                    if (m_Table.Rows.Count == 0)
                    {
                        m_Fg.IsDouble = true;
                        DataRow row = m_Table.NewRow();
                        row["F_Item"] = "b";
                        row["F_Value"] = m_Fg.b.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "h1";
                        row["F_Value"] = m_Fg.h1.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "h2";
                        row["F_Value"] = m_Fg.h2.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "h3";
                        row["F_Value"] = m_Fg.h3.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "B1";
                        row["F_Value"] = m_Fg.B1.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "B2";
                        row["F_Value"] = m_Fg.B2.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "t";
                        row["F_Value"] = m_Fg.t.ToString();
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "cx,ct(上端筋芯)";
                        row["F_Value"] = m_Fg.ctString;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "cx,cb(下端筋芯)";
                        row["F_Value"] = m_Fg.cbString;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "主筋(上)";
                        row["F_Value"] = m_Fg.UpperMainBar;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "主筋(下)";
                        row["F_Value"] = m_Fg.LowerMainBar;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "腹筋";
                        row["F_Value"] = m_Fg.MidBar;
                        m_Table.Rows.Add(row);

                        row = m_Table.NewRow();
                        row["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                        row["F_Value"] = m_Fg.Stirrup;
                        m_Table.Rows.Add(row);

                        // SetInit and InitializeFlag run after the rows exist, only on this first
                        // fill.
                        SetInit();
                        InitializeFlag();
                    }

                    #endregion
                }
                #endregion
                #endregion
            }
            catch (Exception ex)
            {
                // Same rethrow as DrawBetaL_W, tagged with DrawBetaI_W instead.
                throw new System.ApplicationException(ex.Message + "(" + this.Name + ".DrawBetaI_W)");
            }
        }
        #endregion
    }

}
