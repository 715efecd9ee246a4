/*
 * Draws two fixed reinforced-concrete section sketches into the drawing object dp and fills the
 * parameter grid the first time a sketch is shown. DrawBetaIi draws a slab with a tapered rib
 * under it; DrawBetaExt draws an upright member standing on a wider base, with ground lines on
 * each side. Both methods use the same sequence: DrawBaseLine, the concrete outline, bar marks,
 * stirrup, distribution bar, dimension lines, then the grid. All shapes are placed from local
 * millimetre constants, so the picture is a schematic and does not change with the values in m_Fg.
 * Only the grid rows read m_Fg, and they are added only while m_Table is empty.
 */
using System;
using System.Data;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmFooting : Form
    {
        /// <summary>
        /// Draws the slab-and-rib sketch into dp and, on the first call, loads the matching twelve
        /// item/value rows into m_Table. DrawBaseLine is called with false here, and with true in
        /// DrawBetaExt.
        /// </summary>
        private void DrawBetaIi()
        {
            // Any exception in drawing or grid filling is rethrown as an ApplicationException.
            // Only the original message text is carried over, with the form name and method name
            // appended so the failing sketch can be identified.
            try
            {
                //================================
                   // 共通パラメータ
                   //================================
                        DrawBaseLine(false);

                   //== ｺﾝｸﾘｰﾄ外観
                        System.Drawing.Color cOutline = System.Drawing.Color.DimGray;
                        float fOutlineWidth = 2f;
                        System.Drawing.Drawing2D.DashStyle dsOutline = System.Drawing.Drawing2D.DashStyle.Solid;
                        // Every outline segment below goes to this one layer name, taken from the
                        // enum member's text.
                        string sOutlineLayer = LayerEnum.Outline.ToString();

                    //== 基礎の寸法（mm）
                        float B1 = 150f;                // 最大主筋筋芯間距離
                        float B2 = 150f;                // 最大側端筋芯間距離
                        float B1b = 150f;               // 下端主筋筋芯間距離
                        float B3 = 150f;                // 端補強筋間隔
                        // These sizes are used only to place shapes in the sketch. Changing them
                        // moves the picture, but not the values shown in the grid.
                        float t = 200f;                 // 基礎厚
                        float h1 = 400f;                // 基礎天端から下端主筋筋芯までの距離
                        float h3 = 150f;                // 配力筋間隔
                        float ct = 50f;                 // 上端かぶり厚さ
                        float cb = 70f;                 // 下端かぶり厚さ

                        // The upper bar sits 25 below the cover line. With t = 200 and ct = 50,
                        // this gives 200 - 50 - 25 = 125.
                        float UpperY = t - ct - 25;
                        // The lower bar sits 25 above the bottom cover line. With h1 = 400 and cb
                        // = 70, this gives -400 + 70 + 25 = -305.
                        float LowerY = -h1 + cb + 25;
                        // The middle bar is placed halfway between the two main bars: (125 + -305)
                        // / 2 = -90.
                        float MidY = (UpperY + LowerY) / 2;

                    //== 躯体外観
                        System.Drawing.PointF pTop = new System.Drawing.PointF(-2.5f * B2, t);
                        // The top face runs from x = -2.5 * B2 to +2.5 * B2, which is -375 to 375
                        // at y = t = 200.
                        System.Drawing.PointF pEnd = new System.Drawing.PointF(2.5f*B2, t);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                        // The slab underside is at y = t - h3 = 50. It is drawn in two pieces that
                        // stop at x = ±(B1 / 2 + B3) = ±225, leaving a gap where the rib starts.
                        pTop = new System.Drawing.PointF(-2.5f * B2, t-h3);
                        pEnd = new System.Drawing.PointF(-B1 / 2 - B3, t-h3);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);
                        pTop = new System.Drawing.PointF(B1 / 2 + B3, t - h3);
                        pEnd = new System.Drawing.PointF(2.5f* B2, t - h3);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                        // The rib sides are vertical at x = ±B1 / 2 = ±75. They run from the
                        // bottom (y = -400) up to y = t - h3 - B1b = -100, where the sloped faces
                        // begin.
                        pTop = new System.Drawing.PointF(-B1 / 2, -h1);
                        pEnd = new System.Drawing.PointF(-B1 / 2, t - h3 - B1b);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);
                        pTop = new System.Drawing.PointF(B1 / 2, -h1);
                        pEnd = new System.Drawing.PointF(B1 / 2, t - h3 - B1b);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);
                        // The rib bottom closes the two sides at y = -h1.
                        pTop = new System.Drawing.PointF(-B1 / 2, -h1);
                        pEnd = new System.Drawing.PointF(B1 / 2, -h1);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                        // The sloped faces link each end of the slab-underside gap (±225, 50) to
                        // the top of a rib side (±75, -100). This closes the outline.
                        pTop = new System.Drawing.PointF(-B1 / 2 - B3, t - h3);
                        pEnd = new System.Drawing.PointF(-B1 / 2, t - h3 - B1b);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);
                        pTop = new System.Drawing.PointF(B1 / 2 + B3, t - h3);
                        pEnd = new System.Drawing.PointF(B1 / 2, t - h3 - B1b);
                        dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                    //== 配筋
                        System.Drawing.Color cBar;
                        float fBar;
                        System.Drawing.Drawing2D.DashStyle dsBar = System.Drawing.Drawing2D.DashStyle.Solid;
                        // cBar, fBar and sBarLayer are reused by every bar, stirrup and
                        // distribution-bar shape below. Each block changes only the values it
                        // needs, so later blocks inherit whatever the earlier ones left behind.
                        string sBarLayer;

                        System.Drawing.PointF pTarget;
                        PointShapeEnum pShape = PointShapeEnum.Circle;
                        System.Drawing.SizeF wSize = new System.Drawing.SizeF(16f, 16f);

                        //主筋
                            cBar = System.Drawing.Color.Red;
                            fBar = 2f;
                            // The layer is set once here and never changed. So the stirrup and
                            // distribution-bar shapes below are also added to the UpperMainBar
                            // layer.
                            sBarLayer = LayerEnum.UpperMainBar.ToString();

                            // The main-bar marks are 16 × 16 circles on the centre line x = 0, at
                            // the UpperY and LowerY heights worked out above.
                            pTarget = new System.Drawing.PointF(0f, UpperY);
                            dp.Points.Add(pTarget, string.Empty, pShape, wSize, cBar, fBar, dsBar, sBarLayer);

                            pTarget = new System.Drawing.PointF(0f, LowerY);
                            dp.Points.Add(pTarget, string.Empty, pShape, wSize, cBar, fBar, dsBar, sBarLayer);

                            pTarget = new System.Drawing.PointF(0f, MidY);
                            // The colour switches to black only after the two red marks are added.
                            // So the upper and lower bars show red and the middle bar shows black.
                            cBar = System.Drawing.Color.Black;
                            dp.Points.Add(pTarget, string.Empty, pShape, wSize, cBar, fBar, dsBar, sBarLayer);

                        //ｽﾀｰﾗｯﾌﾟ
                            cBar = System.Drawing.Color.Blue;
                            fBar = 4f;

                            // The hook flag comes from Footing, not from m_Fg. It chooses between
                            // a hooked stirrup, made of two arcs and three legs, and a single
                            // straight leg.
                            if (Footing.HasStirrupHook)
                            {
                                // The upper hook is centred at y = t - ct - 20 = 130 with radius
                                // 15. The short return leg at x = 15 runs from 130 down to t - ct
                                // - 50 = 100.
                                pTarget = new System.Drawing.PointF(0f, t - ct - 20);
                                dp.Arcs.Add(pTarget, 15f, 0f, 180f, string.Empty, cBar, fBar, dsBar, sBarLayer);
                                pTop = new System.Drawing.PointF(15f, t - ct - 20);
                                pEnd = new System.Drawing.PointF(15f, t - ct - 50);
                                dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                                // The main stirrup leg at x = -15 runs from t - ct - 15 = 135 down
                                // to -h1 + cb + 19 = -311. It spans almost the whole depth between
                                // the two hooks.
                                pTop = new System.Drawing.PointF(-15f, t - ct - 15);
                                pEnd = new System.Drawing.PointF(-15f,-h1+cb+19);
                                dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                                // The lower return leg at x = 15 runs from -310 up to -280. Its
                                // hook arc is centred at (0, -310), 20 above the bottom cover
                                // line.
                                pTop = new System.Drawing.PointF(15f,-h1+cb+20);
                                pEnd = new System.Drawing.PointF(15f, -h1+cb+50);
                                dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                                pTarget = new System.Drawing.PointF(0f, -h1 + cb + 20);
                                dp.Arcs.Add(pTarget, 15f, 180f, 360f, string.Empty, cBar, fBar, dsBar, sBarLayer);
                            }
                            else
                            {
                                // Without a hook, the stirrup is one vertical line at x = -15 from
                                // the top cover line (150) to the bottom cover line (-330).
                                pTop = new System.Drawing.PointF(-15f, t - ct);
                                pEnd = new System.Drawing.PointF(-15f, -h1 + cb);
                                dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                            }

                        //配力筋
                            fBar = 3f;
                            // The colour is still the stirrup blue because cBar is not reset here.
                            // Moving this block above the stirrup block would draw it in the black
                            // left over from the middle bar. The first dotted line is at y = t -
                            // h3 + cb = 120 and runs the full width of the sketch.
                            pTop = new System.Drawing.PointF(-2.5f * B2, t - h3 + cb);
                            pEnd = new System.Drawing.PointF(2.5f * B2, t - h3 + cb);
                            dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);

                            // dep is the horizontal pull-back where the bar meets a sloped face:
                            // 80 × tan 22.5° ≈ 33.1, with 80 = cb + 10.
                            float dep = (cb + 10f) * (float)Math.Tan(22.5f / 180f * Math.PI);
                            // half is 80 × 0.707 ≈ 56.6. It moves the bar's bottom corners inward
                            // and upward from the rib corners (±75, -100) to about (±18.4, -43.4).
                            float half = 0.707f * (cb + 10f);
                            // The second dotted bar is a five-segment polyline at y = t - h3 + cb
                            // + 10 = 130. Its left end starts at -2 * B2 = -300, while the first
                            // dotted bar starts at -375.
                            pTop = new System.Drawing.PointF(-2f * B2, t - h3 + cb + 10f);
                            pEnd = new System.Drawing.PointF(-B1 / 2 - B3 + dep, t - h3 + cb + 10f);
                            dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);
                            pTop = new System.Drawing.PointF(-B1 / 2 - B3 + dep, t - h3 + cb + 10f);
                            // This segment goes down from (-225 + dep, 130) ≈ (-191.9, 130) to the
                            // inset left corner.
                            pEnd = new System.Drawing.PointF(-B1 / 2 + half, t - h3 - B1b + half);
                            dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);
                            pTop = new System.Drawing.PointF(-B1 / 2 + half, t - h3 - B1b + half);
                            // This bottom segment is the flat run between the two inset corners at
                            // y ≈ -43.4.
                            pEnd = new System.Drawing.PointF(B1 / 2 - half, t - h3 - B1b + half);
                            dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);
                            pTop = new System.Drawing.PointF(B1 / 2 - half, t - h3 - B1b + half);
                            // This segment mirrors the left one and climbs back to (225 - dep,
                            // 130) ≈ (191.9, 130).
                            pEnd = new System.Drawing.PointF(B1 / 2 + B3 - dep, t - h3 + cb + 10f);
                            dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);
                            pTop = new System.Drawing.PointF(B1 / 2 + B3 - dep, t - h3 + cb + 10f);
                            // The right tail runs along y = 130 to x = 2.5 * B2 = 375.
                            pEnd = new System.Drawing.PointF(2.5f * B2, t - h3 + cb + 10f);
                            dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);


                    //== 寸法線
                        dp.Dimensions.StartShape = LineEndShapeEnum.Circle;
                        dp.Dimensions.EndShape = LineEndShapeEnum.Circle;
                        dp.Dimensions.StartSize = new System.Drawing.SizeF(15f, 15f);
                        dp.Dimensions.EndSize = new System.Drawing.SizeF(15f, 15f);
                        dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f);
                        dp.Dimensions.Color = System.Drawing.Color.Green;
                        float GuideLength = 50f;
                        // Offset is 1.5 × 50 = 75. The h1 and h2 dimensions use twice that, 150,
                        // so they are drawn further out than the others.
                        float Offset = 1.5f * GuideLength;

                        // The b dimension spans the rib width, -75 to 75, and is placed on the top
                        // face.
                        pTop = new System.Drawing.PointF(-B1 / 2, t);
                        pEnd = new System.Drawing.PointF(B1 / 2, t);
                        string sText = "b";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.Horizontal, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());
                        // The same rib width is dimensioned again on the bottom face, with the
                        // label B1(b).
                        pTop = new System.Drawing.PointF(-B1 / 2, -h1);
                        pEnd = new System.Drawing.PointF(B1 / 2, -h1);
                        sText = "B1(b)";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.HorizontalBottom, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());
                        // Each B2 dimension spans from a rib side to the nearer end of the
                        // slab-underside gap: 150 on each side.
                        pTop = new System.Drawing.PointF(-B1 / 2 - B3, -h1);
                        pEnd = new System.Drawing.PointF(-B1 / 2, -h1);
                        sText = "B2";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.HorizontalBottom, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());
                        pTop = new System.Drawing.PointF(B1 / 2, -h1);
                        pEnd = new System.Drawing.PointF(B1 / 2+B3, -h1);
                        sText = "B2";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.HorizontalBottom, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());
                        // The label t is drawn at x = 3 * B2 = 450, from the slab underside (50)
                        // to the top (200). The span it covers is h3, not the local t.
                        pTop = new System.Drawing.PointF(3 * B2, t - h3);
                        pEnd = new System.Drawing.PointF(3 * B2, t );
                        sText = "t";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalRight, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());
                        // The label h3 spans from -100 to 50, which is the sloped part between the
                        // rib side tops and the slab underside.
                        pTop = new System.Drawing.PointF(3 * B2, t - h3-B1b);
                        pEnd = new System.Drawing.PointF(3 * B2, t - h3);
                        sText = "h3";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalRight, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                        // The labels h1 and h2 split the full depth at y = 0: h1 covers 0 to 200
                        // and h2 covers -400 to 0. Both are on the left rib face.
                        pTop = new System.Drawing.PointF(-B1 / 2, 0);
                        pEnd = new System.Drawing.PointF(-B1 / 2, t);
                        sText = "h1";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Outside, GuideLength, 2*Offset, LayerEnum.Dimension.ToString());
                        pTop = new System.Drawing.PointF(-B1 / 2, -h1);
                        pEnd = new System.Drawing.PointF(-B1 / 2, 0);
                        sText = "h2";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Outside, GuideLength, 2 * Offset, LayerEnum.Dimension.ToString());

                        // The ct and cb dimensions measure from the concrete face to the main-bar
                        // marks. So they span 75 and 95, not the local ct and cb values.
                        pTop = new System.Drawing.PointF(B1 / 2, UpperY);
                        pEnd = new System.Drawing.PointF(B1 / 2,  t);
                        sText = "ct";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalRight, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                        pTop = new System.Drawing.PointF(B1 / 2, -h1);
                        pEnd = new System.Drawing.PointF(B1 / 2, LowerY);
                        sText = "cb";
                        dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalRight, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                  //================================
                     // データグリッド
                     //================================
                          if (m_Table.Rows.Count == 0)
                          {
                             // This runs only when the grid is empty, so redrawing the sketch does
                             // not add duplicate rows. IsDouble is cleared before the rows are
                             // built.
                             m_Fg.IsDouble = false;

                             System.Data.DataRow drow;
                             // Each row pairs an item label in F_Item with the text of the
                             // matching m_Fg value in F_Value. Numeric values are converted with
                             // ToString.
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "b";
                             drow["F_Value"] = m_Fg.b.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "h1";
                             drow["F_Value"] = m_Fg.h1.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "h2";
                             drow["F_Value"] = m_Fg.h2.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "h3";
                             drow["F_Value"] = m_Fg.h3.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "B2";
                             drow["F_Value"] = m_Fg.B2.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "t";
                             drow["F_Value"] = m_Fg.t.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             // The cover rows use the string properties of m_Fg directly, not a
                             // number converted here.
                             drow["F_Item"] = "ct(上端筋芯)";
                             drow["F_Value"] = m_Fg.ctString;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "cb(下端筋芯)";
                             drow["F_Value"] = m_Fg.cbString;
                             m_Table.Rows.Add(drow);
                         
                             drow = m_Table.NewRow();
                             // The four bar rows (upper, lower, middle and stirrup) are assigned
                             // from m_Fg without a ToString call.
                             drow["F_Item"] = "主筋(上)";
                             drow["F_Value"] = m_Fg.UpperMainBar;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "主筋(下)";
                             drow["F_Value"] = m_Fg.LowerMainBar;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "腹筋";
                             drow["F_Value"] = m_Fg.MidBar;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                             drow["F_Value"] = m_Fg.Stirrup;
                             m_Table.Rows.Add(drow);

                             // SetInit and InitializeFlag are called only after all twelve rows
                             // are in place, and only on the pass that created them.
                             SetInit();
                             InitializeFlag();
                         }
             }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawBetaIi)"); }
        }

        /// <summary>
        /// Draws the sketch of an upright member on a base, with ground lines at two heights, into
        /// dp. On the first call it loads twelve grid rows, including Bs and ΔS in place of h3 and
        /// B2. DrawBaseLine is called with true.
        /// </summary>
        private void DrawBetaExt()
        {
            // Errors are rethrown the same way as in DrawBetaIi, tagged with DrawBetaExt.
            try
            {
                //================================
                // 共通パラメータ
                //================================
                     DrawBaseLine(true);

                //== ｺﾝｸﾘｰﾄ外観
                     System.Drawing.Color cOutline = System.Drawing.Color.DimGray;
                     float fOutlineWidth = 2f;
                     System.Drawing.Drawing2D.DashStyle dsOutline = System.Drawing.Drawing2D.DashStyle.Solid;
                     string sOutlineLayer = LayerEnum.Outline.ToString();

                //== 基礎の寸法（mm）
                     float B1 = 150f;                // 最大主筋筋芯間距離
                     // Here B2 is 100. It is the base projection on the left side of the member.
                     float B2 = 100f;                // 最大側端筋芯間距離
                     float B1b = 150f;               // 下端主筋筋芯間距離
                     // B2s is used as the height of the member's top face, 400.
                     float B2s = 400f;               // 前面基礎幅
                     float t = 300f;                 // 基礎厚
                     // ds is the height of the right-hand ground line above the left-hand one at y
                     // = 0.
                     float ds = 50f;                 // ずれ幅
                     float ct = 50f;                 // 上端かぶり厚さ
                     float cb = 70f;                 // 下端かぶり厚さ

                     // The upper bar is 400 - 50 - 25 = 325.
                     float UpperY = B2s - ct - 25;
                     // The lower bar is -300 + 70 + 25 = -205.
                     float LowerY = -t + cb + 25;
                     // The middle bar is (325 + -205) / 2 = 60.
                     float MidY = (UpperY + LowerY) / 2;

               //== 躯体外観
                     System.Drawing.PointF pTop = new System.Drawing.PointF(-B1 / 2, B2s);
                     // The member top spans x = ±75 at y = B2s = 400.
                     System.Drawing.PointF pEnd = new System.Drawing.PointF(B1 / 2, B2s);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                     // The right face runs down to the base top at y = -t + B1b = -150. The base
                     // top then continues right to x = 3 * B1 = 450.
                     pTop = new System.Drawing.PointF(B1 / 2, B2s);
                     pEnd = new System.Drawing.PointF(B1 / 2, -t + B1b);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);
                     pTop = new System.Drawing.PointF(B1 / 2, -t + B1b);
                     pEnd = new System.Drawing.PointF(3 * B1, -t + B1b);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                     // The left face also drops to y = -150. There the base top projects left by
                     // B2, to x = -175.
                     pTop = new System.Drawing.PointF(-B1 / 2, B2s);
                     pEnd = new System.Drawing.PointF(-B1 / 2, -t + B1b);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);
                     pTop = new System.Drawing.PointF(-B1 / 2, -t + B1b);
                     pEnd = new System.Drawing.PointF(-B1 / 2 - B2, -t + B1b);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                     // The base's left end runs from -150 down to -300. The bottom edge then spans
                     // from -175 across to 450.
                     pTop = new System.Drawing.PointF(-B1 / 2 - B2, -t + B1b);
                     pEnd = new System.Drawing.PointF(-B1 / 2 - B2, -t);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);
                     pTop = new System.Drawing.PointF(-B1 / 2 - B2, -t);
                     pEnd = new System.Drawing.PointF(3 * B1, -t);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cOutline, fOutlineWidth, dsOutline, sOutlineLayer);

                //== 配筋
                     System.Drawing.Color cBar;
                     float fBar;
                     System.Drawing.Drawing2D.DashStyle dsBar = System.Drawing.Drawing2D.DashStyle.Solid;
                     string sBarLayer;

                     System.Drawing.PointF pTarget;
                     PointShapeEnum pShape = PointShapeEnum.Circle;
                     System.Drawing.SizeF wSize = new System.Drawing.SizeF(16f, 16f);

               //主筋
                     cBar = System.Drawing.Color.Red;
                     // The bar marks use the same sizes, colours and layer rules as in DrawBetaIi,
                     // placed at the heights above.
                     fBar = 2f;
                     sBarLayer = LayerEnum.UpperMainBar.ToString();

                     pTarget = new System.Drawing.PointF(0f, UpperY);
                     dp.Points.Add(pTarget, string.Empty, pShape, wSize, cBar, fBar, dsBar, sBarLayer);

                     pTarget = new System.Drawing.PointF(0f, LowerY);
                     dp.Points.Add(pTarget, string.Empty, pShape, wSize, cBar, fBar, dsBar, sBarLayer);

                     pTarget = new System.Drawing.PointF(0f, MidY);
                     // As in DrawBetaIi, black applies only to the middle mark because it is set
                     // after the first two marks are added.
                     cBar = System.Drawing.Color.Black;
                     dp.Points.Add(pTarget, string.Empty, pShape, wSize, cBar, fBar, dsBar, sBarLayer);

               //ｽﾀｰﾗｯﾌﾟ
                     cBar = System.Drawing.Color.Blue;
                     fBar = 4f;
                     // The hook flag is read from Footing, just as in DrawBetaIi.
                     if (Footing.HasStirrupHook)
                     {
                          // The upper hook is centred at B2s - ct - 20 = 330. Its return leg at x
                          // = 15 runs from 330 down to 300.
                          pTarget = new System.Drawing.PointF(0f, B2s - ct - 20);
                          dp.Arcs.Add(pTarget, 15f, 0f, 180f, string.Empty, cBar, fBar, dsBar, sBarLayer);
                          pTop = new System.Drawing.PointF(15f, B2s - ct - 20);
                          pEnd = new System.Drawing.PointF(15f, B2s - ct - 50);
                          dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                          // The long leg at x = -15 runs from 335 down to -t + cb + 18 = -212.
                          pTop = new System.Drawing.PointF(-15f, B2s - ct - 15);
                          pEnd = new System.Drawing.PointF(-15f, -t + cb + 18);
                          dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);

                          // The lower hook is centred at -210. Its return leg at x = 15 runs from
                          // -212 up to -180.
                          pTarget = new System.Drawing.PointF(0f, -t + cb + 20);
                          dp.Arcs.Add(pTarget, 15f, 180f, 0f, string.Empty, cBar, fBar, dsBar, sBarLayer);
                          pTop = new System.Drawing.PointF(15f, -t + cb + 18);
                          pEnd = new System.Drawing.PointF(15f, -t + cb + 50);
                          dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                     }
                     else
                     {
                          // Without a hook, a single leg runs from the top cover line (350) to the
                          // bottom cover line (-230).
                          pTop = new System.Drawing.PointF(-15f, B2s - ct);
                          pEnd = new System.Drawing.PointF(-15f, -t + cb);
                          dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                     }

               //配力筋
                     fBar = 3f;
                     // The distribution bar is an L shape in dotted blue, inherited from the
                     // stirrup. It goes down x = -30 from y = 30 to -230, then right along y =
                     // -230 to x = 450.
                     pTop = new System.Drawing.PointF(-30f, 30f);
                     pEnd = new System.Drawing.PointF(-30f, -t + cb);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);

                     pTop = new System.Drawing.PointF(-30f, -t + cb);
                     pEnd = new System.Drawing.PointF(3 * B1, -t + cb);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, System.Drawing.Drawing2D.DashStyle.Dot, sBarLayer);

               //地盤線
                     cBar = System.Drawing.Color.Chocolate;
                     // The ground lines reuse the bar layer but switch to a chocolate colour. Line
                     // width 2 is used for the surface and 1 for the ticks.
                     fBar = 2f;
                     // The left ground surface is at y = 0. It runs from x = -325 up to the
                     // member's left face at -75.
                     pTop = new System.Drawing.PointF(-B1 / 2 - 250f, 0f);
                     pEnd = new System.Drawing.PointF(-B1 / 2, 0f);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);

                     fBar = 1f;
                     // The first tick runs from (-275, 0) down-left to (-325, -50).
                     pTop = new System.Drawing.PointF(-B1 / 2 - 200f, 0f);
                     pEnd = new System.Drawing.PointF(-B1 / 2 - 250f, -50f);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                     // The loop adds five more ticks, each shifted 30 right, for six in all. The
                     // last one starts at x = -125.
                     for (int k = 0; k < 5; k++)
                     {
                          pTop = new System.Drawing.PointF(pTop.X + 30f, pTop.Y);
                          pEnd = new System.Drawing.PointF(pEnd.X + 30f, pEnd.Y);
                          dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                     }

                     // The right ground surface is at y = ds = 50. It runs from the member's right
                     // face to x = 450.
                     fBar = 2f;
                     pTop = new System.Drawing.PointF(B1 / 2, ds);
                     pEnd = new System.Drawing.PointF(3 * B1, ds);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);

                     fBar = 1f;
                     // The first right-hand tick runs from (375, 0) up to (425, 50), so it ends on
                     // the raised surface.
                     pTop = new System.Drawing.PointF(2.5f * B1, ds - 50f);
                     pEnd = new System.Drawing.PointF(2.5f * B1 + 50f, ds);
                     dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                     // The loop shifts each new tick 30 left, giving six ticks whose start points
                     // run from x = 375 down to 225.
                     for (int k = 0; k < 5; k++)
                     {
                          pTop = new System.Drawing.PointF(pTop.X - 30f, pTop.Y);
                          pEnd = new System.Drawing.PointF(pEnd.X - 30f, pEnd.Y);
                          dp.Lines.Add(pTop, pEnd, string.Empty, cBar, fBar, dsBar, sBarLayer);
                     }

               //== 寸法線
                     dp.Dimensions.StartShape = LineEndShapeEnum.Circle;
                     dp.Dimensions.EndShape = LineEndShapeEnum.Circle;
                     dp.Dimensions.StartSize = new System.Drawing.SizeF(15f, 15f);
                     dp.Dimensions.EndSize = new System.Drawing.SizeF(15f, 15f);
                     dp.Dimensions.Font = new System.Drawing.Font("ＭＳ ゴシック", 9f);
                     dp.Dimensions.Color = System.Drawing.Color.Green;
                     float GuideLength = 50f;
                     float Offset = 1.5f * GuideLength;

                     pTop = new System.Drawing.PointF(-B1 / 2, B2s);
                     pEnd = new System.Drawing.PointF(B1 / 2, B2s);
                     string sText = "b";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.Horizontal, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                     // The Bs dimension spans the left projection of the base, from -175 to -75,
                     // along the bottom edge.
                     pTop = new System.Drawing.PointF(-B1 / 2 - B2, -t);
                     pEnd = new System.Drawing.PointF(-B1 / 2, -t);
                     sText = "Bs";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.HorizontalBottom, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                     // The label t spans the base depth on its left end, from -300 to -150.
                     pTop = new System.Drawing.PointF(-B1 / 2 - B2, -t);
                     pEnd = new System.Drawing.PointF(-B1 / 2 - B2, B1b - t);
                     sText = "t";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                     // The labels h1 and h2 are drawn at x = -175 with the doubled offset. They
                     // split at y = 0 into 0–400 and -300–0.
                     pTop = new System.Drawing.PointF(-B1 / 2 - B2, 0);
                     pEnd = new System.Drawing.PointF(-B1 / 2 - B2, B2s);
                     sText = "h1";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Outside, GuideLength, 2 * Offset, LayerEnum.Dimension.ToString());

                     pTop = new System.Drawing.PointF(-B1 / 2 - B2, -t);
                     pEnd = new System.Drawing.PointF(-B1 / 2 - B2, 0);
                     sText = "h2";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.Outside, GuideLength, 2 * Offset, LayerEnum.Dimension.ToString());

                     // ΔS spans the 50 height difference between the two ground lines at the right
                     // face. It is the only dimension here with its text placed Inside.
                     pTop = new System.Drawing.PointF(B1 / 2, 0);
                     pEnd = new System.Drawing.PointF(B1 / 2, ds);
                     sText = "ΔS";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalRight, DimTextLocationEnum.Inside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                     pTop = new System.Drawing.PointF(B1 / 2, UpperY);
                     pEnd = new System.Drawing.PointF(B1 / 2, B2s);
                     sText = "ct";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalRight, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                     pTop = new System.Drawing.PointF(B1 / 2, -t);
                     pEnd = new System.Drawing.PointF(B1 / 2, LowerY);
                     sText = "cb";
                     dp.Dimensions.Add(pTop, pEnd, sText, DimLayoutEnum.VerticalRight, DimTextLocationEnum.Outside, GuideLength, Offset, LayerEnum.Dimension.ToString());

                //================================
                   // データグリッド
                   //================================
                        if (m_Table.Rows.Count == 0)
                        {
                             // This fills the grid only once, as in DrawBetaIi, and clears
                             // IsDouble first.
                             m_Fg.IsDouble = false;

                             System.Data.DataRow drow;
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "b";
                             drow["F_Value"] = m_Fg.b.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "h1";
                             drow["F_Value"] = m_Fg.h1.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "h2";
                             drow["F_Value"] = m_Fg.h2.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             // Bs and ΔS come from m_Fg.Bs and m_Fg.DeltaS. They take the place of
                             // the h3 and B2 rows used by the other sketch.
                             drow["F_Item"] = "Bs";
                             drow["F_Value"] = m_Fg.Bs.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "t";
                             drow["F_Value"] = m_Fg.t.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "ΔS";
                             drow["F_Value"] = m_Fg.DeltaS.ToString();
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "ct(上端筋芯)";
                             drow["F_Value"] = m_Fg.ctString;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "cb(下端筋芯)";
                             drow["F_Value"] = m_Fg.cbString;
                             m_Table.Rows.Add(drow);

                             drow = m_Table.NewRow();
                             drow["F_Item"] = "主筋(上)";
                             drow["F_Value"] = m_Fg.UpperMainBar;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "主筋(下)";
                             drow["F_Value"] = m_Fg.LowerMainBar;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "腹筋";
                             drow["F_Value"] = m_Fg.MidBar;
                             m_Table.Rows.Add(drow);
                             drow = m_Table.NewRow();
                             drow["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                             drow["F_Value"] = m_Fg.Stirrup;
                             m_Table.Rows.Add(drow);
                             
                             // As in DrawBetaIi, these calls run only right after the rows are
                             // first added.
                             SetInit();
                             InitializeFlag();
                    }
              }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawBetaExt)"); }
        }
    }
}
