/*
 * Draws two fixed schematic reinforced cross-sections on the shared drawing object dp: an L-shaped
 * one in DrawBetaL and a symmetric inverted-T one in DrawBetaI. Each method calls DrawBaseLine
 * first, then adds lines, points, arcs and dimension lines to dp. Every coordinate comes from
 * local constants, so the picture does not change with the entered values; the dimension labels
 * only name rows of m_Table. On the first call, when m_Table is empty, the method fills that table
 * from m_Fg and then calls SetInit and InitializeFlag. Any exception is rethrown as
 * ApplicationException with the form name and method name appended.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SYRALIO;

namespace FootingDesigner
{
  public partial class frmFooting : Form
  {
    #region Method(private)

    /// <summary>
    /// Draws the L section: a stem on the left and a slab reaching to the right with a sloped
    /// haunch underneath, plus bars, stirrup, load mark and labelled dimensions. With the constants
    /// below the outline spans x = -75 to 450 and y = -250 to 400, and y = 0 is the reference
    /// level.
    /// </summary>
    private void DrawBetaL()
    {
      try
      {
        // The argument passed here is true, while DrawBetaI passes false.
        DrawBaseLine(true);

        Color c;
        float w;
        DashStyle dash;
        // Outline edges go on the Outline layer. The bar, stirrup and load-mark items go on the
        // UpperMainBar layer, and dimensions go on the Dimension layer.
        string layer = LayerEnum.Outline.ToString();

        // These are drawing coordinates only, not the footing's real sizes. For example f - e + e1
        // = 150 - 250 + 150 = 50 is the slab top, and f - e = -100 is the slab underside.
        float B1 = 150.0f;  // 上段目地幅
        float B2 = 150.0f;  // 下段目地幅

        float d1 = 150.0f;  // 先頭調整用右・左寸法==========================
        float e1 = 150.0f;  // 下部2段目地中心から補強筋までの距離

        float d = 400.0f;   // 上段見上高さ（基準面（下端）から上端まで）===========
        float e = 250.0f;   // 基準面から下断面の「主筋が始まる点」までの距離
        float f = 150.0f;   // 机上部と机下部の高さ寸法差
        float g = 50.0f;
        float h = 70.0f;
        float k = 25.0f;    // 調整用

        // Worked values: upper bar 400 - 50 - 25 = 325, lower bar -250 + 70 + 25 = -155, middle
        // bar (325 + -155) / 2 = 85.
        float UpperBarHeight = d - g - k;   // 上部主筋の高さ
        float LowerBarHeight = -e + h + k;  // 下部主筋の高さ
        float MidBarHeight = (UpperBarHeight + LowerBarHeight) / 2.0f;  // 補強筋の高さ

        // Top face of the stem, from (-75, 400) to (75, 400).
        PointF p1 = new PointF(-(B1 / 2.0f), d);
        PointF p2 = new PointF(B1 / 2.0f, d);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(-(B1 / 2.0f), d);
        p2 = new PointF(-(B1 / 2.0f), -e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        // The right face of the stem stops at the slab top (y = 50), and the slab top then runs
        // right to x = 3·B1 = 450.
        p1 = new PointF(B1 / 2.0f, d);
        p2 = new PointF(B1 / 2.0f, f - e + e1);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(B1 / 2.0f, f - e + e1);
        p2 = new PointF(3.0f * B1, f - e + e1);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        // Bottom of the stem runs from (-75, -250) to (75, -250). The haunch then rises from (75,
        // -250) to (225, -100), and the slab underside continues from there to x = 450.
        p1 = new PointF(-(B1 / 2.0f), -e);
        p2 = new PointF(-(B1 / 2.0f) + B2, -e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(-(B1 / 2.0f) + B2, -e);
        p2 = new PointF(-(B1 / 2.0f) + B2 + d1, f - e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(-(B1 / 2.0f) + B2 + d1, f - e);
        p2 = new PointF(3.0f * B1, f - e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        // 主筋 ***************************************

        PointF p = new PointF(0.0f, UpperBarHeight);
        // Only the upper bar is red. The colour switches to black before the lower and middle
        // markers, which reuse the same size, width and layer.
        c = Color.Red;
        w = 2.0f;
        dash = DashStyle.Solid;
        // Every reinforcement item below, and the load mark, goes to this one layer name.
        string memberName = LayerEnum.UpperMainBar.ToString();
        dp.Points.Add(p, string.Empty, PointShapeEnum.CircleX, new SizeF(16, 16), c, w, dash, memberName);
        c = Color.Black;
        p = new PointF(0.0f, LowerBarHeight);
        dp.Points.Add(p, string.Empty, PointShapeEnum.CircleX, new SizeF(16, 16), c, w, dash, memberName);
        p = new PointF(0.0f, MidBarHeight);
        dp.Points.Add(p, string.Empty, PointShapeEnum.CircleX, new SizeF(16, 16), c, w, dash, memberName);

        // ｽﾀｰﾗｯﾌﾟ ***************************************

        c = Color.Blue;
        w = 4.0f;
        // With a hook, the stirrup gets a half circle of radius 15 centred at (0, 330), a short
        // right leg from y = 330 down to 300, and a left leg from y = 335 down to -180. Without a
        // hook, a single left leg runs from y = 350 down to -180.
        if (Footing.HasStirrupHook)
        {
          p = new PointF(0.0f, d - g - 20.0f);
          dp.Arcs.Add(p, 15.0f, 0.0f, 180.0f, string.Empty, c, w, dash, memberName);
          p1 = new PointF(15.0f, d - g - 20.0f);
          p2 = new PointF(15.0f, d - g - 50.0f);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
          p1 = new PointF(-15.0f, d - g - 15.0f);
          p2 = new PointF(-15.0f, -e + h);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
          // The diagonal starts where the left leg ends and goes up by f in both x and y, from
          // (-15, -180) to (135, -30).
          p1 = p2;
          p2 = new PointF(-15.0f + f, -e + h + f);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
        }
        else
        {
          // This is the same diagonal as in the hooked branch, but here the vertical leg starts at
          // the full d - g = 350.
          p1 = new PointF(-15.0f, d - g);
          p2 = new PointF(-15.0f, -e + h);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
          p1 = p2;
          p2 = new PointF(-15.0f + f, -e + h + f);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
        }

        // 基準線から補強筋までの線 ***************************************

        w = 3.0f;
        // This dotted line sits at y = f - e + h = -30, which is 80 above the slab underside
        // (-100). It runs from x = -30 to the right end at 450 and keeps the blue colour set for
        // the stirrup.
        p1 = new PointF(-30.0f, f - e + h);
        p2 = new PointF(3.0f * B1, f - e + h);
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);

        // 目地部に筋のない部分の線 *******************************

        p1 = new PointF(-30.0f, f - e + h); 
        // Short dotted drop of 100, from (-30, -30) down to (-30, -130), at the left end of the
        // dotted line.
        p2 = new PointF(-30.0f, f - e + h - 100); 
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);

        // 荷重ﾏｰｸ ***********************************************
        c = Color.Chocolate;
        w = 2.0f;
        // The load mark is a thick line on the reference level y = 0, from x = -325 up to the
        // stem's left face at -75.
        p1 = new PointF(-(B1 / 2.0f) - 250.0f, 0.0f);
        p2 = new PointF(-(B1 / 2.0f), 0.0f);
        dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
        w = 1.0f;
        // The first hatch stroke goes from (-275, 0) down-left to (-325, -50).
        p1 = new PointF(-(B1 / 2.0f) - 200.0f, 0.0f);
        p2 = new PointF(-(B1 / 2.0f) - 250.0f, -50.0f);
        dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName); 
        // Five more strokes, each shifted 30 to the right, make six in total. The last one starts
        // at x = -125, still left of the stem face at -75.
        for (int i = 0; i < 5; i++)
        {
          p1 = new PointF((p1.X + 30.0f), p1.Y);
          p2 = new PointF((p2.X + 30.0f), p2.Y);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName); 
        }

        // ｻｲｽﾞ線(矢印) ******************************************
        dp.Dimensions.StartShape = LineEndShapeEnum.FilledArrow;
        // These dimension style settings are assigned on every call before any dimension is added,
        // so each drawing starts with the same arrows, font and colour.
        dp.Dimensions.EndShape = LineEndShapeEnum.FilledArrow;
        dp.Dimensions.StartSize = new SizeF(15, 15);
        dp.Dimensions.EndSize = new SizeF(15, 15);
        dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
        dp.Dimensions.Color = Color.Green;
        // Value1 = 50 and OffSet = 75 go to every dimension here. The h1 and h2 dimensions pass
        // 2·OffSet = 150 instead.
        float Value1 = 50.0f;
        float OffSet = 1.5f * Value1;
        p1 = new PointF(-(B1 / 2.0f), d);                      // 寸法線の始点
        p2 = new PointF((B1 / 2.0f), d);
        string text1 = "b";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Horizontal, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());


        // B1 measures the stem bottom, from -75 to 75.
        p1 = new PointF(-(B1 / 2.0f), -e);                      // 寸法線の始点
        p2 = new PointF((-(B1 / 2.0f) + B2), -e);                      // 寸法線の終点
        text1 = "B1";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Eccentric, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        
        // B2 measures the horizontal run of the haunch, from x = 75 to 225.
        p1 = new PointF((-(B1 / 2.0f) + B2), -e);
        p2 = new PointF(-(B1 / 2.0f) + B2 + d1, -e);
        text1 = "B2";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Eccentric, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());


        // t and h3 stand at x = 450, the slab's right end. t runs from -100 to 50 (a length of e1
        // = 150), and h3 runs from -250 to -100 (a length of f = 150).
        p1 = new PointF(3.0f * B1, f - e);
        p2 = new PointF(3.0f * B1, e1 + f - e);
        text1 = "t";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        p1 = new PointF(3.0f * B1, -e);
        p2 = new PointF(3.0f * B1, f - e);
        text1 = "h3";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        // h1 runs from the reference level up to the top, and h2 runs from the bottom up to the
        // reference level. Both sit on the stem's left face at x = -75.
        p1 = new PointF(-(B1 / 2.0f), 0.0f);
        p2 = new PointF(-(B1 / 2.0f), d);
        text1 = "h1";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Diagonal, DimTextLocationEnum.Between,
          Value1, 2.0f * OffSet, LayerEnum.Dimension.ToString());
        
        p1 = new PointF(-(B1 / 2.0f), -e);
        p2 = new PointF(-(B1 / 2.0f), 0.0f);
        text1 = "h2";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Diagonal, DimTextLocationEnum.Between,
          Value1, 2.0f * OffSet, LayerEnum.Dimension.ToString());

        // ct runs from the upper bar (325) up to the top (400). cb runs from the bottom (-250) up
        // to the lower bar (-155). Both sit on the right face at x = 75.
        p1 = new PointF((B1 / 2.0f), UpperBarHeight);
        p2 = new PointF((B1 / 2.0f), d);
        text1 = "ct";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        p1 = new PointF((B1 / 2.0f), -e);
        p2 = new PointF((B1 / 2.0f), LowerBarHeight);
        text1 = "cb";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        // The table is filled only while it is empty, so drawing again does not add the same rows
        // a second time.
        if (m_Table.Rows.Count == 0)
        {
          // IsDouble is cleared only on this first fill.
          m_Fg.IsDouble = false;

          // The thirteen rows go in a fixed order: b, h1, h2, h3, B1, B2, t, ct, cb, the two main
          // bars, the 腹筋 bar and the stirrup. Numeric members are written with ToString, and the
          // rest are stored as they are.
          DataRow r1 = m_Table.NewRow();
          r1["F_Item"] = "b";
          r1["F_Value"] = m_Fg.b.ToString();
          m_Table.Rows.Add(r1);

          DataRow r2 = m_Table.NewRow();
          r2["F_Item"] = "h1";
          r2["F_Value"] = m_Fg.h1.ToString();
          m_Table.Rows.Add(r2);

          DataRow r3 = m_Table.NewRow();
          r3["F_Item"] = "h2";
          r3["F_Value"] = m_Fg.h2.ToString();
          m_Table.Rows.Add(r3);

          DataRow r4 = m_Table.NewRow();
          r4["F_Item"] = "h3";
          r4["F_Value"] = m_Fg.h3.ToString();
          m_Table.Rows.Add(r4);

          DataRow r5 = m_Table.NewRow();
          r5["F_Item"] = "B1";
          r5["F_Value"] = m_Fg.B1.ToString();
          m_Table.Rows.Add(r5);

          DataRow r6 = m_Table.NewRow();
          r6["F_Item"] = "B2";
          r6["F_Value"] = m_Fg.B2.ToString();
          m_Table.Rows.Add(r6);

          DataRow r7 = m_Table.NewRow();
          r7["F_Item"] = "t";
          r7["F_Value"] = m_Fg.t.ToString();
          m_Table.Rows.Add(r7);

          DataRow r8 = m_Table.NewRow();
          r8["F_Item"] = "ct(上端筋芯)";
          r8["F_Value"] = m_Fg.ctString;
          m_Table.Rows.Add(r8);

          DataRow r9 = m_Table.NewRow();
          r9["F_Item"] = "cb(下端筋芯)";
          r9["F_Value"] = m_Fg.cbString;
          m_Table.Rows.Add(r9);

          DataRow rA = m_Table.NewRow();
          rA["F_Item"] = "主筋(上)";
          rA["F_Value"] = m_Fg.UpperMainBar;
          m_Table.Rows.Add(rA);

          DataRow rB = m_Table.NewRow();
          rB["F_Item"] = "主筋(下)";
          rB["F_Value"] = m_Fg.LowerMainBar;
          m_Table.Rows.Add(rB);

          DataRow rC = m_Table.NewRow();
          rC["F_Item"] = "腹筋";
          rC["F_Value"] = m_Fg.MidBar;
          m_Table.Rows.Add(rC);

          DataRow rD = m_Table.NewRow();
          rD["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
          rD["F_Value"] = m_Fg.Stirrup;
          m_Table.Rows.Add(rD);

          // SetInit and InitializeFlag run only after all thirteen rows exist.
          SetInit();
          InitializeFlag();
        }
      }
      catch (Exception ex)
      {
        // Only the message is carried over, with the form's Name and the method name appended, so
        // callers see ApplicationException whatever the original exception type was.
        throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawBetaL)");
      }
    }

    /// <summary>
    /// Draws the symmetric inverted-T section: a central stem, flanges reaching to x = ±375, and
    /// 45° haunches down to a narrow bottom. It uses the same constants, bar heights, dimension
    /// style and first-time table fill as DrawBetaL.
    /// </summary>
    private void DrawBetaI()
    {
      try
      {
        // Passes false, where DrawBetaL passes true.
        DrawBaseLine(false);

        Color c;
        float w;
        DashStyle dash;
        string layer = LayerEnum.Outline.ToString();

        float B1 = 150.0f;  // 上段目地幅
        float B2 = 150.0f;  // 下段目地幅

        float d1 = 150.0f;  // 先頭調整用右・左寸法==========================
        float e1 = 150.0f;  // 下部2段目地中心から補強筋までの距離

        float d = 400.0f;   // 上段見上高さ（基準面（下端）から上端まで）===========
        float e = 250.0f;   // 基準面から下断面の「主筋が始まる点」までの距離
        float f = 150.0f;   // 机上部と机下部の高さ寸法差
        float g = 50.0f;
        float h = 70.0f;
        float k = 25.0f;    // 調整用

        float UpperBarHeight = d - g - k;   // 上部主筋の高さ
        float LowerBarHeight = -e + h + k;  // 下部主筋の高さ
        float MidBarHeight = (UpperBarHeight + LowerBarHeight) / 2.0f;  // 補強筋の高さ

        // Both faces of the stem stop at the flange top, y = f - e + e1 = 50.
        PointF p1 = new PointF(-(B1 / 2.0f), d);
        PointF p2 = new PointF(B1 / 2.0f, d);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(-(B1 / 2.0f), d);
        p2 = new PointF(-(B1 / 2.0f), f - e + e1);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(B1 / 2.0f, d);
        p2 = new PointF(B1 / 2.0f, f - e + e1);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        // The flange tops run outward to x = ±2.5·B2 = ±375, and the flange undersides at y = -100
        // run back in to x = ±225. The flange ends are not drawn.
        p1 = new PointF(-(B1 / 2.0f), f - e + e1);
        p2 = new PointF(-2.5f * B2, f - e + e1);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(B1 / 2.0f, f - e + e1);
        p2 = new PointF(2.5f * B2, f - e + e1);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(-2.5f * B2, f - e);
        p2 = new PointF(-(B2 / 2.0f) - d1, f - e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(2.5f * B2, f - e);
        p2 = new PointF((B2 / 2.0f) + d1, f - e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        // The bottom runs from -75 to 75 at y = -250. Each haunch rises from a bottom corner to
        // (±225, -100).
        p1 = new PointF(-(B2 / 2.0f), -e);
        p2 = new PointF((B2 / 2.0f), -e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF(-(B2 / 2.0f), -e);
        p2 = new PointF(-(B2 / 2.0f) - d1, f - e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        p1 = new PointF((B2 / 2.0f), -e);
        p2 = new PointF((B2 / 2.0f) + d1, f - e);
        dp.Lines.Add(p1, p2, string.Empty, Color.DimGray, 2.0f, DashStyle.Solid, layer);

        // 主筋 ***************************************

        PointF p = new PointF(0.0f, UpperBarHeight);
        c = Color.Red;
        w = 2.0f;
        dash = DashStyle.Solid;
        string memberName = LayerEnum.UpperMainBar.ToString();
        // Unlike DrawBetaL, the lower bar marker at -155 is also red, and only the middle bar at
        // 85 is black.
        dp.Points.Add(p, string.Empty, PointShapeEnum.CircleX, new SizeF(16, 16), c, w, dash, memberName);
        p = new PointF(0.0f, LowerBarHeight);
        dp.Points.Add(p, string.Empty, PointShapeEnum.CircleX, new SizeF(16, 16), c, w, dash, memberName);
        c = Color.Black;
        p = new PointF(0.0f, MidBarHeight);
        dp.Points.Add(p, string.Empty, PointShapeEnum.CircleX, new SizeF(16, 16), c, w, dash, memberName);

        // ｽﾀｰﾗｯﾌﾟ ***************************************

        c = Color.Blue;
        w = 4.0f;
        // With a hook, the stirrup gets a top half circle centred at (0, 330), a left leg from y =
        // 335 down to -160, a second arc centred at (0, -160) drawn with angles 180 and 0, and a
        // right leg from -160 up to -130. Without a hook, only a straight left leg from 350 down
        // to -180 is drawn.
        if (Footing.HasStirrupHook)
        {
          p = new PointF(0.0f, d - g - 20.0f);
          dp.Arcs.Add(p, 15.0f, 0.0f, 180.0f, string.Empty, c, w, dash, memberName);
          p1 = new PointF(15.0f, d - g - 20.0f);
          p2 = new PointF(15.0f, d - g - 50.0f);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
          p1 = new PointF(-15.0f, d - g - 15.0f);
          p2 = new PointF(-15.0f, -e + h + 20.0f);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
          p = new PointF(0.0f, -e + h + 20.0f);
          dp.Arcs.Add(p, 15.0f, 180.0f, 0.0f, string.Empty, c, w, dash, memberName);
          p1 = new PointF(15.0f, -e + h + 20.0f);
          p2 = new PointF(15.0f, -e + h + 50.0f);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
        }
        else
        {
          p1 = new PointF(-15.0f, d - g);
          p2 = new PointF(-15.0f, -e + h);
          dp.Lines.Add(p1, p2, string.Empty, c, w, dash, memberName);
        }

        // 基準線から補強筋までの線 ***************************************

        w = 3.0f;
        // Straight dotted line across the full width (x = -375 to 375) at y = -30.
        p1 = new PointF(-2.5f * B2, f - e + h);
        p2 = new PointF(2.5f * B2, f - e + h);
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);
        // sina = 80·tan(π/8) ≈ 80·0.414 ≈ 33.1. It moves the corners of the polyline below inward,
        // away from the haunch corners.
        float sina = (h + 10.0f) * (float)Math.Tan(Math.PI / 8.0f);
        // Dotted polyline at y = f - e + h + 10 = -20, which is 80 above the flange underside. It
        // runs from x = -300 to -225 + 33.1 ≈ -191.9.
        p1 = new PointF(-B2 * 2.0f, f - e + h + 10.0f);
        p2 = new PointF(-(B2 / 2.0f) - d1 + sina, f - e + h + 10.0f); 
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);
        // The polyline drops to (-75 + 33.1, -180) ≈ (-41.9, -180), which is 70 above the bottom
        // face.
        p1 = new PointF(-(B2 / 2.0f) - d1 + sina, f - e + h + 10.0f);
        p2 = new PointF(-(B2 / 2.0f) + sina, -e + h);
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);
        // The bottom run goes from x ≈ -41.9 to 41.9. The right half then mirrors the left: up to
        // (≈191.9, -20), then out to x = 300.
        p1 = new PointF(-(B2 / 2.0f) + sina, -e + h);
        p2 = new PointF((B2 / 2.0f) - sina, -e + h);
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);
        p1 = new PointF((B2 / 2.0f) - sina, -e + h);
        p2 = new PointF((B2 / 2.0f) + d1 - sina, f - e + h + 10.0f);
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);
        p1 = new PointF((B2 / 2.0f) + d1 - sina, f - e + h + 10.0f);
        p2 = new PointF(B2 * 2.0f, f - e + h + 10.0f);
        dp.Lines.Add(p1, p2, string.Empty, c, w, DashStyle.Dot, memberName);

        // ｻｲｽﾞ線(矢印) ******************************************
        dp.Dimensions.StartShape = LineEndShapeEnum.FilledArrow;
        dp.Dimensions.EndShape = LineEndShapeEnum.FilledArrow;
        dp.Dimensions.StartSize = new SizeF(15, 15);
        dp.Dimensions.EndSize = new SizeF(15, 15);
        dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
        dp.Dimensions.Color = Color.Green;
        float Value1 = 50.0f;
        float OffSet = 1.5f * Value1;
        p1 = new PointF(-(B1 / 2.0f), d);                      // 寸法線の始点
        p2 = new PointF((B1 / 2.0f), d);
        string text1 = "b";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Horizontal, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());


        // In this section B1 measures the bottom width between the haunch feet, from -75 to 75.
        p1 = new PointF(-(B2 / 2.0f), -e);                      // 寸法線の始点
        p2 = new PointF((B2 / 2.0f), -e);                      // 寸法線の終点
        text1 = "B1";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Eccentric, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());


        // B2 is drawn twice, once for the horizontal run of each haunch: -225 to -75 and 75 to
        // 225.
        p1 = new PointF(-(B2 / 2.0f) - d1, -e);
        p2 = new PointF(-(B2 / 2.0f), -e);
        text1 = "B2";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Eccentric, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());


        p1 = new PointF((B2 / 2.0f), -e);
        p2 = new PointF((B2 / 2.0f) + d1, -e);
        text1 = "B2";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Eccentric, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        // t and h3 are placed at x = 3·B1 = 450, outside the right flange end at 375. Their spans
        // match DrawBetaL.
        p1 = new PointF(3.0f * B1, f - e);
        p2 = new PointF(3.0f * B1, e1 + f - e);
        text1 = "t";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());


        p1 = new PointF(3.0f * B1, -e);
        p2 = new PointF(3.0f * B1, f - e);
        text1 = "h3";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        // h1, h2, ct and cb use the same positions as in DrawBetaL, because the stem faces are
        // again at x = ±75.
        p1 = new PointF(-(B1 / 2.0f), 0.0f);
        p2 = new PointF(-(B1 / 2.0f), d);
        text1 = "h1";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Diagonal, DimTextLocationEnum.Between,
          Value1, 2.0f * OffSet, LayerEnum.Dimension.ToString());

        p1 = new PointF(-(B1 / 2.0f), -e);
        p2 = new PointF(-(B1 / 2.0f), 0.0f);
        text1 = "h2";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Diagonal, DimTextLocationEnum.Between,
          Value1, 2.0f * OffSet, LayerEnum.Dimension.ToString());

        p1 = new PointF((B1 / 2.0f), UpperBarHeight);
        p2 = new PointF((B1 / 2.0f), d);
        text1 = "ct";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        p1 = new PointF((B1 / 2.0f), -e);
        p2 = new PointF((B1 / 2.0f), LowerBarHeight);
        text1 = "cb";
        dp.Dimensions.Add(p1, p2, text1, DimLayoutEnum.Vertical, DimTextLocationEnum.Between,
          Value1, OffSet, LayerEnum.Dimension.ToString());

        // The first-time table fill is the same as in DrawBetaL, so whichever section draws first
        // is the one that fills the rows.
        if (m_Table.Rows.Count == 0)
        {
          m_Fg.IsDouble = false;

          DataRow r1 = m_Table.NewRow();
          r1["F_Item"] = "b";
          r1["F_Value"] = m_Fg.b.ToString();
          m_Table.Rows.Add(r1);

          DataRow r2 = m_Table.NewRow();
          r2["F_Item"] = "h1";
          r2["F_Value"] = m_Fg.h1.ToString();
          m_Table.Rows.Add(r2);

          DataRow r3 = m_Table.NewRow();
          r3["F_Item"] = "h2";
          r3["F_Value"] = m_Fg.h2.ToString();
          m_Table.Rows.Add(r3);

          DataRow r4 = m_Table.NewRow();
          r4["F_Item"] = "h3";
          r4["F_Value"] = m_Fg.h3.ToString();
          m_Table.Rows.Add(r4);

          DataRow r5 = m_Table.NewRow();
          r5["F_Item"] = "B1";
          r5["F_Value"] = m_Fg.B1.ToString();
          m_Table.Rows.Add(r5);

          DataRow r6 = m_Table.NewRow();
          r6["F_Item"] = "B2";
          r6["F_Value"] = m_Fg.B2.ToString();
          m_Table.Rows.Add(r6);

          DataRow r7 = m_Table.NewRow();
          r7["F_Item"] = "t";
          r7["F_Value"] = m_Fg.t.ToString();
          m_Table.Rows.Add(r7);

          DataRow r8 = m_Table.NewRow();
          r8["F_Item"] = "ct(上端筋芯)";
          r8["F_Value"] = m_Fg.ctString;
          m_Table.Rows.Add(r8);

          DataRow r9 = m_Table.NewRow();
          r9["F_Item"] = "cb(下端筋芯)";
          r9["F_Value"] = m_Fg.cbString;
          m_Table.Rows.Add(r9);

          DataRow rA = m_Table.NewRow();
          rA["F_Item"] = "主筋(上)";
          rA["F_Value"] = m_Fg.UpperMainBar;
          m_Table.Rows.Add(rA);

          DataRow rB = m_Table.NewRow();
          rB["F_Item"] = "主筋(下)";
          rB["F_Value"] = m_Fg.LowerMainBar;
          m_Table.Rows.Add(rB);

          DataRow rC = m_Table.NewRow();
          rC["F_Item"] = "腹筋";
          rC["F_Value"] = m_Fg.MidBar;
          m_Table.Rows.Add(rC);

          DataRow rD = m_Table.NewRow();
          rD["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
          rD["F_Value"] = m_Fg.Stirrup;
          m_Table.Rows.Add(rD);

          SetInit();
          InitializeFlag();
        }
      }
      catch (Exception ex)
      {
        // The message gets the form's Name and this method's name appended, in the same way as in
        // DrawBetaL.
        throw new ApplicationException(ex.Message + "(" + this.Name + ".DrawBetaI)");
      }
    }

    #endregion
  }
}
