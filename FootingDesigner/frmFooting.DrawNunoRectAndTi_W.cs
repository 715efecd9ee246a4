/*
 * Draws two fixed schematic cross-sections of a strip footing onto the drawing control dp: a plain
 * rectangular beam and an inverted-T with a wide base slab. Each method draws the outline, the
 * bars and stirrups, the ground lines with hatching, the labelled dimensions and a note anchored
 * to the bottom-left corner of the control. The geometry comes from local constants, not from
 * m_Fg, so the picture looks the same whatever has been entered. The first time either method runs
 * against an empty m_Table, it also fills that table with item names and their current m_Fg
 * values, then calls SetInit and InitializeFlag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

#pragma warning disable CS8602
#pragma warning disable CS8604
namespace FootingDesigner
{
    /// <summary>
    /// 条形・布基礎の形状を入力するFormクラス。
    /// 配筋情報に連動して基礎形状を図示する。
    /// </summary>
    public partial class frmFooting : Form
    {
        // ******************************************************************
        #region プライベートメソッド
        // ******************************************************************

        /// <summary>
        /// 布基礎を矩形断面（ねじれ抵抗梁）として図示する。
        /// </summary>
        private void DrawNunoRect()
        {
            try
            {
                // DrawBaseLine(false) is called before anything else is added, so anything it puts
                // on dp comes before this section's entities.
                DrawBaseLine(false);

                var color = Color.DimGray;
                float lineWt = 2f;
                var lineCap = System.Drawing.Drawing2D.DashStyle.Solid;
                // Outline is the starting layer; the same variable is reassigned when the bars are
                // drawn.
                string layerName = LayerEnum.Outline.ToString();

                // These are sample values in drawing units, used only to lay out the picture. With
                // cb = 50, yt = 400 - 50 - 25 = 325; with ct = 70, yb = -250 + 70 + 25 = -155; the
                // mid-bar height ym is the midpoint, 85.
                float t = 150f;
                float h1 = 400f;
                float h2 = 250f;
                float b = 0f;
                float cb = 50f;
                float ct = 70f;
                float yt = h1 - cb - 25f;
                float yb = -h2 + ct + 25f;
                float ym = (yt + yb) / 2f;

                // 基礎断面の外周線
                var pt1 = new PointF(-t / 2, h1);
                // Top edge of the 150-wide section, from x = -75 to 75 at y = 400.
                var pt2 = new PointF(t / 2, h1);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(-t / 2, h1);
                // The left and right sides run from y = 400 down to y = -250, so the section's
                // lower face sits h2 below the y = 0 line used for the ground.
                pt2 = new PointF(-t / 2, -h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(t / 2, h1);
                pt2 = new PointF(t / 2, -h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(-t / 2, -h2);
                pt2 = new PointF(t / 2, -h2);
                // Bottom edge at y = -250 closes the rectangle.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // 筋の図示
                var pl = new PointF(0f, yt);
                // The upper main bar is a red 16-unit circle on the centreline at yt (325).
                var pointStyle = PointShapeEnum.Circle;
                var size = new SizeF(16f, 16f);
                color = Color.Red;
                lineWt = 2f;
                // From here on layerName stays UpperMainBar, so the lower bar, mid bar, stirrup
                // and the chocolate ground lines further down are all added to that layer.
                layerName = LayerEnum.UpperMainBar.ToString();
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                pl = new PointF(0f, yb);
                // The lower main bar is at (0, -155) and uses the same red style.
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                color = Color.Black;
                pl = new PointF(0f, ym);
                // The black mid bar sits halfway between the two, at (0, 85).
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                color = Color.Blue;
                // Stirrups are drawn in blue at twice the bar line weight (4).
                lineWt = 4f;
                // Footing.HasStirrupHook picks the stirrup shape: a left leg with a 15-radius arc
                // at each end and a short return leg on the right, or a single straight line.
                if (Footing.HasStirrupHook == true)
                {
                    var ctr = new PointF(0f, h1 - cb - 20);
                    // The top hook arc is centred at (0, 330) with radius 15, so its ends meet the
                    // legs at x = ±15. The return leg then drops from y = 330 to y = 300.
                    dp.Arcs.Add(ctr, 15, 0f, 180f, string.Empty, color, lineWt, lineCap, layerName);
                    pt1 = new PointF(15, h1 - cb - 20);
                    pt2 = new PointF(15, h1 - cb - 50);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                    pt1 = new PointF(-15, h1 - cb - 15);
                    pt2 = new PointF(-15, -h2 + ct + 18);
                    // The left leg runs from y = 335 down to -250 + 70 + 18 = -162.
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                    ctr = new PointF(0f, -h2 + ct + 20);
                    // The bottom arc is centred at (0, -160), passing 180 then 0 in the opposite
                    // order to the top arc. Its return leg rises from -162 to -130.
                    dp.Arcs.Add(ctr, 15, 180f, 0f, string.Empty, color, lineWt, lineCap, layerName);
                    pt1 = new PointF(15, -h2 + ct + 18);
                    pt2 = new PointF(15, -h2 + ct + 50);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                }
                else
                {
                    pt1 = new PointF(-15, h1 - cb);
                    pt2 = new PointF(-15, -h2 + ct);
                    // Without hooks, a single line at x = -15 spans from h1 - cb = 350 down to -h2
                    // + ct = -180.
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                }

                // パラメータの図示
                color = Color.Chocolate;
                lineWt = 2f; // 太い線
                pt1 = new PointF(-t / 2 - 100, 0f);
                pt2 = new PointF(-t / 2, 0f);
                // A thick chocolate ground line at y = 0 runs on the left from x = -175 to the
                // section face at -75.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                lineWt = 1; // 細い線
                pt1 = new PointF(-t / 2 - 100, -50f);
                pt2 = new PointF(-t / 2 - 50, 0f);
                // The hatching starts with a stroke from (-175, -50) to (-125, 0). The loop adds
                // five copies shifted +30 in X each time, giving six parallel strokes.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                for (int i = 0; i < 5; i++)
                {
                    pt1 = new PointF(pt1.X + 30, pt1.Y);
                    pt2 = new PointF(pt2.X + 30, pt2.Y);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                }

                lineWt = 2f; // 太い線
                pt1 = new PointF(t / 2, b);
                pt2 = new PointF(t / 2 + 100, b);
                // The right ground line sits at y = b. Here b is 0, so it is level with the left
                // one and runs from x = 75 to 175.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                lineWt = 1; // 細い線
                pt1 = new PointF(t / 2 + 50, b - 50);
                pt2 = new PointF(t / 2 + 100, b);
                // The right-hand hatching mirrors the left. The first stroke goes from (125, -50)
                // to (175, 0), and the next five are stepped -30 in X.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                for (int i = 0; i < 5; i++)
                {
                    pt1 = new PointF(pt1.X - 30, pt1.Y);
                    pt2 = new PointF(pt2.X - 30, pt2.Y);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                }

                // 寸法の図示
                dp.Dimensions.StartShape = LineEndShapeEnum.OpenArrow;
                // The arrow shapes, sizes, font and colour are assigned on dp.Dimensions before
                // any Add. Every dimension below uses them, and the values stay on dp after this
                // method returns.
                dp.Dimensions.EndShape = LineEndShapeEnum.OpenArrow;
                dp.Dimensions.StartSize = new SizeF(15f, 15f);
                dp.Dimensions.EndSize = new SizeF(15f, 15f);
                dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9f);
                dp.Dimensions.Color = Color.Green;

                float txtHeight = 50f;
                // barAreaHeight is 1.5 × 50 = 75. The h1 and h2 dimensions pass twice that, 150,
                // while the rest pass 75.
                float barAreaHeight = 1.5f * txtHeight;
                pt1 = new PointF(-t / 2, h1);
                pt2 = new PointF(t / 2, h1);
                string text = "b";
                // The "b" dimension spans the full top edge, 150 units.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Horizontal, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(-t / 2, 0f);
                pt2 = new PointF(-t / 2, h1);
                text = "h1";
                // "h1" measures from the ground level y = 0 up to the top face on the left side.
                // "h2" then measures from the bottom face up to y = 0.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Vertical, DimTextLocationEnum.AboveLine, txtHeight, 2f * barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(-t / 2, -h2);
                pt2 = new PointF(-t / 2, 0f);
                text = "h2";
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Vertical, DimTextLocationEnum.AboveLine, txtHeight, 2f * barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(t / 2, yt);
                pt2 = new PointF(t / 2, h1);
                text = "ct";
                // "ct" spans yt = 325 to the top face at 400, 75 units, on the right face with
                // VerticalLeft layout.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(t / 2, -h2);
                pt2 = new PointF(t / 2, yb);
                text = "cb";
                // "cb" spans the bottom face at -250 up to yb = -155, 95 units.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                // 補足説明
                text = "※偏心基礎に対するねじれ抵抗梁";
                // The note's size is measured in pixels with a temporary Graphics from dp. The
                // using block disposes it right after the measurement.
                var font = new Font("ＭＳ ゴシック", 8f);
                using (var g = dp.CreateGraphics())
                {
                    size = g.MeasureString(text, font);
                }
                // MeasureString returns a SizeF, so the size is truncated to an integer Size
                // before ConvertToWcs turns it into world units.
                var strSize = new System.Drawing.Size((int)size.Width, (int)size.Height);
                size = dp.ConvertToWcs(strSize);

                // 文字の描画位置を決める
                var org = dp.ConvertToWcs(new System.Drawing.Point(0, dp.Height));

                // The note is placed at the left edge, offset by 1.5 of its own world-unit height
                // from that corner, with no rotation.
                dp.Strings.Add(text, new PointF(org.X, org.Y + 1.5f * size.Height), 0f);

                // 変数テーブルの値を更新する
                if (m_Table.Rows.Count == 0)
                {
                    // Rows are added only when the table is empty. Later redraws leave existing
                    // rows and their values unchanged. The order here fixes the row order: b, h1,
                    // h2, ct, cb, then the four bar entries.
                    var row = m_Table.NewRow();
                    row["F_Item"] = "b"; row["F_Value"] = m_Fg.b.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "h1"; row["F_Value"] = m_Fg.h1.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "h2"; row["F_Value"] = m_Fg.h2.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    // The ct and cb rows take the string properties of m_Fg directly, while b, h1
                    // and h2 are converted with ToString.
                    row["F_Item"] = "ct(上端筋芯)"; row["F_Value"] = m_Fg.ctString;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "cb(下端筋芯)"; row["F_Value"] = m_Fg.cbString;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "主筋(上)"; row["F_Value"] = m_Fg.UpperMainBar;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "主筋(下)"; row["F_Value"] = m_Fg.LowerMainBar;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "腹筋"; row["F_Value"] = m_Fg.MidBar;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "ｽﾀｰﾗｯﾌﾟ"; row["F_Value"] = m_Fg.Stirrup;
                    m_Table.Rows.Add(row);

                    // SetInit and then InitializeFlag run only on this first fill, after every row
                    // exists.
                    SetInit();
                    InitializeFlag();
                }
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an ApplicationException. Its message gets the form's
                // Name and the method label appended in parentheses, and the original exception is
                // not attached.
                throw new ApplicationException(ex.Message + "(" + Name + ".DrawNunoRect)");
            }
        }

        /// <summary>
        /// 布基礎を逆T型断面として図示する。
        /// </summary>
        private void DrawNunoTi_W()
        {
            try
            {
                // The same DrawBaseLine(false) call precedes this outline.
                DrawBaseLine(false);

                var color = Color.DimGray;
                float lineWt = 2f;
                var lineCap = System.Drawing.Drawing2D.DashStyle.Solid;
                string layerName = LayerEnum.Outline.ToString();

                // These are fixed sample values: a stem 230 wide, a base 550 wide and a slab 150
                // thick. Worked through, ym = 400 - 50 - 25 = 325 for the upper bars, ys = -300 +
                // 70 + 25 = -205 for the lower bars and yc = 60 for the mid bars.
                float t = 230f;
                float B = 550f;
                float w = 150f;
                float h1 = 400f;
                float h2 = 300f;
                float b = 50f;
                float cx = 50f;
                float ct = 70f;
                float ym = h1 - cx - 25;
                float ys = -h2 + ct + 25;
                float yc = (ym + ys) / 2f;

                //****************************************
                // 基礎断面の外周線
                //****************************************
                // X方向 上側
                var pt1 = new PointF(-t / 2, h1);
                var pt2 = new PointF(t / 2, h1);
                // The stem top runs from x = -115 to 115 at y = 400.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // -X方向
                pt1 = new PointF(-t / 2, h1);
                pt2 = new PointF(-t / 2, w - h2);
                // The stem sides drop from y = 400 to w - h2 = -150, the top face of the base
                // slab.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // X方向
                pt1 = new PointF(t / 2, h1);
                pt2 = new PointF(t / 2, w - h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // X方向
                pt1 = new PointF(-t / 2, w - h2);
                pt2 = new PointF(-B / 2, w - h2);
                // The two ledges run outward at y = -150 from the stem faces (±115) to the slab
                // edges (±275).
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // X方向
                pt1 = new PointF(t / 2, w - h2);
                pt2 = new PointF(B / 2, w - h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // -X方向
                pt1 = new PointF(-B / 2, w - h2);
                pt2 = new PointF(-B / 2, -h2);
                // The slab sides run from y = -150 down to -300, and the bottom edge then joins
                // them across the full width B.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // X方向
                pt1 = new PointF(B / 2, w - h2);
                pt2 = new PointF(B / 2, -h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // X方向
                pt1 = new PointF(-B / 2, -h2);
                pt2 = new PointF(B / 2, -h2);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                //****************************************
                // 主筋,腹筋の図示
                //****************************************
                var pl = new PointF(-t / 2 + b + 30f, ym);
                var pointStyle = PointShapeEnum.Circle;
                SizeF size = new SizeF(16f, 16f);
                color = Color.Red;
                lineWt = 2f;
                // As in the rectangular case, layerName stays UpperMainBar for every bar, stirrup
                // and ground line drawn after this.
                layerName = LayerEnum.UpperMainBar.ToString();
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                pl = new PointF(t / 2 - b - 30f, ym);
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                pl = new PointF(-t / 2 + b + 30f, ys);
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                pl = new PointF(t / 2 - b - 30f, ys);
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                // 中間筋
                color = Color.Black;
                // The black mid bars sit at yc = 60 at the same x positions as the main bars.
                pl = new PointF(-t / 2 + b + 30f, yc);
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                pl = new PointF(t / 2 - b - 30f, yc);
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                // ﾍﾞｰｽ筋
                pl = new PointF(-B / 2 + ct + 15f, ys);
                // The base bars are inset ct + 15 = 85 from the slab edges, giving x = ±190 at the
                // lower-bar height -205.
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                pl = new PointF(B / 2 - ct - 15f, ys);
                dp.Points.Add(pl, string.Empty, pointStyle, size, color, lineWt, lineCap, layerName);

                // スタラップ
                color = Color.Blue;
                lineWt = 4f;
                // The stirrup legs are inset b + 15 = 65 from the stem faces, giving x = ±50. They
                // run from y = 350 down to -300 + 70 + 10 = -220.
                pt1 = new PointF(-t / 2 + b + 15, h1 - cx);
                pt2 = new PointF(-t / 2 + b + 15, -h2 + ct + 10);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(t / 2 - b - 15, h1 - cx);
                pt2 = new PointF(t / 2 - b - 15, -h2 + ct + 10);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // 中間筋
                pt1 = new PointF(-t / 2 + b + 15, h1 - cx);
                pt2 = new PointF(t / 2 - b - 15, h1 - cx);
                // The stirrup top closes at y = 350 between x = -50 and 50.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(-t / 2 + b + 15, h1 - cx);
                pt2 = new PointF(t / 2 - b - 15, h1 - cx);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(-t / 2 + b + 15, -h2 + ct + 10);
                pt2 = new PointF(t / 2 - b - 15, -h2 + ct + 10);
                // The stirrup bottom closes at y = -220, so the stirrup is a closed 100 × 570
                // rectangle.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                // ﾍﾞｰｽ筋
                pt1 = new PointF(-B / 2 + ct, -h2 + ct + 5);
                pt2 = new PointF(B / 2 - ct, -h2 + ct + 5);
                // The blue base-bar line lies at y = -225 between x = -205 and 205, ct in from
                // each slab edge.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                //****************************************
                // パラメータの図示
                //****************************************
                lineWt = 3f;
                // Still in blue but at weight 3, a horizontal line at y = 75 spans x = -65 to 65.
                // The next two lines turn its ends down and inward to (-45, 40) and (45, 40).
                pt1 = new PointF(-t / 2 + b, yc + 15);
                pt2 = new PointF(t / 2 - b, yc + 15);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(-t / 2 + b, yc + 15);
                pt2 = new PointF(-t / 2 + b + 20, yc - 20);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                pt1 = new PointF(t / 2 - b, yc + 15);
                pt2 = new PointF(t / 2 - b - 20, yc - 20);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                color = Color.Chocolate;
                lineWt = 2f; // 太い線
                pt1 = new PointF(-B / 2 - 100, 0f);
                pt2 = new PointF(-t / 2, 0f);
                // The left ground line at y = 0 runs from 100 units outside the slab edge (x =
                // -375) to the stem face at -115, crossing over the ledge.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                lineWt = 1; // 細い線
                pt1 = new PointF(-B / 2 - 100, -50f);
                pt2 = new PointF(-B / 2 - 50, 0f);
                // The hatching starts with a stroke from (-375, -50) to (-325, 0), followed by
                // five copies stepped +30 in X.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                for (int i = 0; i < 5; i++)
                {
                    pt1 = new PointF(pt1.X + 30, pt1.Y);
                    pt2 = new PointF(pt2.X + 30, pt2.Y);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                }

                lineWt = 2f; // 太い線
                pt1 = new PointF(t / 2, b);
                // The right ground line is raised to y = b = 50. Here b serves both as this step
                // height and as the inset used for the bars and stirrups. It runs from the stem
                // face to x = 375.
                pt2 = new PointF(B / 2 + 100, b);
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);

                lineWt = 1; // 細い線
                pt1 = new PointF(B / 2 + 50, b - 50);
                pt2 = new PointF(B / 2 + 100, b);
                // The right-hand hatching starts at (325, 0) to (375, 50) and steps -30 in X five
                // times.
                dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                for (int i = 0; i < 5; i++)
                {
                    pt1 = new PointF(pt1.X - 30, pt1.Y);
                    pt2 = new PointF(pt2.X - 30, pt2.Y);
                    dp.Lines.Add(pt1, pt2, string.Empty, color, lineWt, lineCap, layerName);
                }

                //****************************************
                // 寸法の図示
                //****************************************
                dp.Dimensions.StartShape = LineEndShapeEnum.OpenArrow;
                // The dimension style is reset to the same values as the rectangular section, so
                // the result does not depend on which section was drawn before.
                dp.Dimensions.EndShape = LineEndShapeEnum.OpenArrow;
                dp.Dimensions.StartSize = new SizeF(15f, 15f);
                dp.Dimensions.EndSize = new SizeF(15, 15f);
                dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9f);
                dp.Dimensions.Color = Color.Green;

                float txtHeight = 50f;
                float barAreaHeight = 1.5f * txtHeight;
                pt1 = new PointF(-t / 2, h1);
                pt2 = new PointF(t / 2, h1);
                string text = "b";
                // The "b" dimension spans the stem top, 230 units.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Horizontal, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(-B / 2, -h2);
                pt2 = new PointF(B / 2, -h2);
                text = "B";
                // "B" spans the full slab bottom, 550 units, using the Horizontal_L layout.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Horizontal_L, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(-B / 2, -h2);
                pt2 = new PointF(-B / 2, w - h2);
                text = "t";
                // "t" measures the slab thickness on the left edge, from -300 to -150, which is
                // 150 units.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Vertical, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(-B / 2, 0f);
                pt2 = new PointF(-B / 2, h1);
                text = "h1";
                // "h1" and "h2" measure from ground level on the slab's left edge and are offset
                // by 150 instead of 75.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Vertical, DimTextLocationEnum.AboveLine, txtHeight, 2f * barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(-B / 2, -h2);
                pt2 = new PointF(-B / 2, 0f);
                text = "h2";
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Vertical, DimTextLocationEnum.AboveLine, txtHeight, 2f * barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(B / 2, 0f);
                pt2 = new PointF(B / 2, b);
                text = "ΔS";
                // "ΔS" spans y = 0 to b = 50 on the right edge, matching the raised right ground
                // line. Its text is placed BelowLine.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.BelowLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(B / 2, ym);
                pt2 = new PointF(B / 2, h1);
                text = "ct";
                // "ct" spans ym = 325 to 400 (75 units), and "cb" spans -300 to ys = -205 (95
                // units).
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                pt1 = new PointF(B / 2, -h2);
                pt2 = new PointF(B / 2, ys);
                text = "cb";
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.VerticalLeft, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                // 左側の主筋の寸法表示
                pt1 = new PointF(-t / 2, ym);
                pt2 = new PointF(-t / 2 + b + 30, ym);
                text = "cx";
                // "cx" measures 80 units from the left stem face to the left upper bar. The
                // literal 50 equals txtHeight.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Horizontal_L, DimTextLocationEnum.AboveLine, 50, barAreaHeight, LayerEnum.Dimension.ToString());

                // 右側の主筋の寸法表示
                pt1 = new PointF(t / 2 - b - 30, ym);
                pt2 = new PointF(t / 2, ym);
                text = "cx";
                // The same "cx" measurement is repeated on the right, from the right upper bar at
                // x = 35 to the stem face at 115.
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Horizontal_L, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                // ﾍﾞｰｽ筋芯の寸法表示
                pt1 = new PointF(0f, -h2);
                // "cl" runs on the centreline from the slab bottom at -300 up to the base-bar line
                // at -225, which is 75 units.
                pt2 = new PointF(0f, -h2 + ct + 5);
                text = "cl";
                dp.Dimensions.Add(pt1, pt2, text, DimLayoutEnum.Vertical, DimTextLocationEnum.AboveLine, txtHeight, barAreaHeight, LayerEnum.Dimension.ToString());

                // 補足説明
                text = "※Bは可変ﾊﾟﾗﾒｰﾀとする。";
                // The note is measured and placed exactly as in the rectangular section, at the
                // control's bottom-left corner.
                var font = new Font("ＭＳ ゴシック", 8f);
                using (var g = dp.CreateGraphics())
                {
                    size = g.MeasureString(text, font);
                }
                var strSize = new System.Drawing.Size((int)size.Width, (int)size.Height);
                size = dp.ConvertToWcs(strSize);

                // 文字の描画位置を決める
                var org = dp.ConvertToWcs(new System.Drawing.Point(0, dp.Height));
                dp.Strings.Add(text, new PointF(org.X, org.Y + 1.5f * size.Height), 0f);

                //****************************************
                // 変数テーブルの値を更新する
                //****************************************
                if (m_Table.Rows.Count == 0)
                {
                    // IsDouble is set to true only on this first fill, before bDouble is read for
                    // the b row.
                    m_Fg.IsDouble = true;

                    var row = m_Table.NewRow();
                    row["F_Item"] = "b"; row["F_Value"] = m_Fg.bDouble.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "h1"; row["F_Value"] = m_Fg.h1.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "h2"; row["F_Value"] = m_Fg.h2.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "B(初期値)"; row["F_Value"] = m_Fg.BStart.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "Bの増分"; row["F_Value"] = m_Fg.BIncrement.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    // The "B" row is added with an empty value, between the increment row and the
                    // t row.
                    row["F_Item"] = "B"; row["F_Value"] = string.Empty;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "t"; row["F_Value"] = m_Fg.t.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "ΔS"; row["F_Value"] = m_Fg.DeltaS.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    // The cover rows reuse ctString and cbString under the combined labels cx,ct
                    // and cx,cb.
                    row["F_Item"] = "cx,ct(上端筋芯)"; row["F_Value"] = m_Fg.ctString;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "cx,cb(下端筋芯)"; row["F_Value"] = m_Fg.cbString;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "cl(ﾍﾞｰｽ筋芯)"; row["F_Value"] = m_Fg.cl.ToString();
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "主筋(上)"; row["F_Value"] = m_Fg.UpperMainBar;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "主筋(下)"; row["F_Value"] = m_Fg.LowerMainBar;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "腹筋"; row["F_Value"] = m_Fg.MidBar;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "ｽﾀｰﾗｯﾌﾟ"; row["F_Value"] = m_Fg.Stirrup;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "ﾍﾞｰｽ筋"; row["F_Value"] = m_Fg.BaseBar;
                    m_Table.Rows.Add(row);

                    row = m_Table.NewRow();
                    row["F_Item"] = "配力筋"; row["F_Value"] = m_Fg.TransmitBar;
                    m_Table.Rows.Add(row);

                    // As in the rectangular section, SetInit and InitializeFlag run only after all
                    // seventeen rows have been added.
                    SetInit();
                    InitializeFlag();
                }
            }
            catch (Exception ex)
            {
                // Failures are rewrapped with the form's Name and the label "DrawNunoT_W" appended
                // to the message.
                throw new ApplicationException(ex.Message + "(" + Name + ".DrawNunoT_W)");
            }
        }
        #endregion
    }
}
#pragma warning restore CS8602
#pragma warning restore CS8604
