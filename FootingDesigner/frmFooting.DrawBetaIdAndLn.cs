/*
 * Each method draws a fixed-proportion footing cross section on this.dp from hard-coded
 * coordinates, not from the entered sizes. The letters on the dimensions (b, h1, B1, ct …) refer
 * the user to the real values listed in m_Table. DrawBetaId draws a section whose right half is
 * stepped up by t. DrawBetaLn draws a section left open at x = 500, with a hatched level mark at y
 * = 0. Both call DrawBaseLine first, then add the outline, the bars and the dimensions. Only when
 * m_Table is empty do they fill it from m_Fg and then call SetInit and InitializeFlag.
 */
using Microsoft.VisualBasic;
using System.Data;
using System.Drawing.Drawing2D;
using SYRALIO;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace FootingDesigner;

public partial class frmFooting : Form
{
    /// <summary>
    /// Draws the stepped section. The outline, bar, stirrup and dimension coordinates all derive
    /// from the local constants below. Any exception is rethrown with this method's name.
    /// </summary>
    private void DrawBetaId()
    {
        try
        {
            // The argument false is what distinguishes this call from the one in DrawBetaLn, which
            // passes true.
            DrawBaseLine(false);
            Color color = Color.DimGray;
            float widthLine = 2f;
            DashStyle dashStyle = DashStyle.Solid;
            var layerName = LayerEnum.Outline.ToString();

            #region Line

            // Drawing units, not design values. bLength is the column width, a11 to a13 are
            // horizontal offsets, a21 and a22 are the heights above and below y = 0, and t is the
            // step between the left and right halves.
            var bLength = 150;
            var a11 = 150;
            var a12 = 150;
            var a13 = 150;
            var a21 = 400;
            var a22 = 450;
            var a23 = 150;
            var t = 200;
            var aMgn = 50;
            var bMgn = 70;

            // Bar centre heights: 400 - 50 - 25 = 325 for the upper bar and -450 + 70 + 25 = -355
            // for the lower bar.
            var upperBais = a21 - aMgn - 25;
            var lowerBias = -a22 + bMgn + 25;
            // Midway between the two bars: (325 + -355) / 2 = -15. The black middle bar is placed
            // here.
            var midPoint = (upperBais + lowerBias) / 2f;

            // Column top edge from x = -75 to 75 at y = 400. The b dimension below reuses these
            // same two points.
            PointF sp = new(-bLength / 2f, a21);
            PointF ep = new(bLength / 2f, a21);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            sp = new(-bLength / 2f, a21);
            // The left column side runs down to 150 + 150 - 450 = -150. The right side in the next
            // call stops t higher, at 50, which produces the step.
            ep = new(-bLength / 2f, a13 + a23 - a22);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            sp = new(bLength / 2f, a21);
            // The right side ends at -150 + 200 = 50.
            ep = new(bLength / 2f, a13 + a23 - a22 + t);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            sp = new(-bLength / 2f, a13 + a23 - a22);
            // Top faces of the base extend to x = ±2.5 * a11 = ±375: at y = -150 on the left and y
            // = 50 on the right. The outer ends are left open.
            ep = new(-2.5f * a11, a13 + a23 - a22);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            sp = new(bLength / 2f, a13 + a23 - a22 + t);
            ep = new(2.5f * a11, a13 + a23 - a22 + t);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            // Shoulders of the base: the left one at y = 150 - 450 = -300 from x = -375 to -225,
            // and the right one t higher at y = -100 from 375 to 225.
            sp = new(-2.5f * a11, a23 - a22);
            ep = new(-a12 / 2f - a13, a23 - a22);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            sp = new(2.5f * a11, a23 - a22 + t);
            ep = new(a12 / 2f + a13, a23 - a22 + t);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            // Bottom face from x = -75 to 75 at y = -450. The B1 dimension measures exactly this
            // segment.
            sp = new(-a12 / 2f, -a22);
            ep = new(a12 / 2f, -a22);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            // Left slope from the bottom corner (-75, -450) up to the shoulder (-225, -300).
            sp = new(-a12 / 2f, -a22);
            ep = new(-a12 / 2f - a13, a23 - a22);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            // The right slope starts t higher, at (75, -250), and rises to (225, -100).
            sp = new(a12 / 2f, -a22 + t);
            ep = new(a12 / 2f + a13, a23 - a22 + t);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            // Vertical riser at x = 75 from -450 to -250. This step of height t is the part
            // labelled dh.
            sp = new(a12 / 2f, -a22);
            ep = new(a12 / 2f, -a22 + t);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            #endregion

            #region Bar

            // Upper and lower main bars are solid 16x16 points on the UpperMainBar layer. Every
            // shape after this point also stays on that layer.
            PointF ctp = new(0, upperBais);
            PointShapeEnum kind = PointShapeEnum.Solid;
            SizeF barSize = new(16, 16);
            color = Color.Red;
            widthLine = 2f;
            dashStyle = DashStyle.Solid;
            layerName = LayerEnum.UpperMainBar.ToString();
            this.dp.Points.Add(ctp, string.Empty, kind, barSize, color, widthLine, dashStyle, layerName);
            // The lower bar reuses the same style. Only its centre moves, to y = -355.
            ctp = new(0, lowerBias);
            this.dp.Points.Add(ctp, string.Empty, kind, barSize, color, widthLine, dashStyle, layerName); ;
            color = Color.Black;
            // The black middle bar sits at -15, the midpoint computed earlier. DrawBetaLn has no
            // such bar.
            ctp = new(0, midPoint);
            this.dp.Points.Add(ctp, string.Empty, kind, barSize, color, widthLine, dashStyle, layerName);
            color = Color.Blue;
            widthLine = 4f;
            // Footing.HasStirrupHook picks between a closed stirrup with hooks and a single
            // straight stirrup line.
            if (Footing.HasStirrupHook)
            {
                // Top hook: an arc of radius 15 centred at (0, 330), with a tail at x = 15 from
                // 330 down to 300.
                ctp = new(0, a21 - aMgn - 20);
                this.dp.Arcs.Add(ctp, 15, 0, 180, string.Empty, color, widthLine, dashStyle, layerName);
                sp = new(15, a21 - aMgn - 20);
                ep = new(15, a21 - aMgn - 50);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
                // Stirrup leg at x = -15 from 335 down to -360. Both ends meet the ends of the
                // arcs.
                sp = new(-15, a21 - aMgn - 15);
                ep = new(-15, -a22 + bMgn + 20);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
                // Bottom hook: an arc at (0, -360) drawn from 180 to 0, with its tail at x = 15
                // rising to -330.
                ctp = new(0, -a22 + bMgn + 20);
                this.dp.Arcs.Add(ctp, 15, 180, 0, string.Empty, color, widthLine, dashStyle, layerName);
                sp = new(15, -a22 + bMgn + 20);
                ep = new(15, -a22 + bMgn + 50);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            }
            else
            {
                // Without the hook there is only a straight leg at x = -15 from 350 to -380, which
                // is the cover margins away from the top and bottom faces.
                sp = new(-15, a21 - aMgn);
                ep = new(-15, -a22 + bMgn);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            }

            widthLine = 3f;
            // Dashed lapped bars. The lower bar runs from x = -375 to 30 at y = -300 + 70 = -230,
            // then turns up 100 to -130.
            sp = new(-2.5f * a11, a23 - a22 + bMgn);
            ep = new(.2f * bLength, a23 - a22 + bMgn);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, DashStyle.Dash, layerName);
            sp = new(.2f * bLength, a23 - a22 + bMgn);
            ep = new(.2f * bLength, a23 - a22 + bMgn + 100);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, DashStyle.Dash, layerName);
            // The upper bar comes down at x = -45 from -130 to -30, then runs right to x = 375.
            // Its two bends overlap the lower bar's bend.
            sp = new(-.3f * bLength, a23 - a22 + bMgn + t - 100);
            ep = new(-.3f * bLength, a23 - a22 + bMgn + t);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, DashStyle.Dash, layerName);
            sp = new(-.3f * bLength, a23 - a22 + bMgn + t);
            ep = new(2.5f * a11, a23 - a22 + bMgn + t);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, DashStyle.Dash, layerName);
            #endregion

            #region Dimension

            // Dimension styling is assigned before any dimension is added. DrawBetaLn sets the
            // same values again because it adds its own dimensions.
            this.dp.Dimensions.StartShape = LineEndShapeEnum.Filled;
            this.dp.Dimensions.EndShape = LineEndShapeEnum.Filled;
            this.dp.Dimensions.StartSize = new(15f, 15f);
            this.dp.Dimensions.EndSize = new(15f, 15f);
            this.dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
            this.dp.Dimensions.Color = Color.Green;
            // tsunpou and hsunpou are passed to every Dimensions.Add call, with hsunpou = 1.5 * 50
            // = 75. The h1 and h2 dimensions pass twice that (150), which keeps them clear of h3
            // on the same x.
            var tsunpou = 50;
            var hsunpou = 1.5f * tsunpou;
            sp = new(-bLength / 2f, a21);
            ep = new(bLength / 2f, a21);
            var text = "b";
            // Labels the column width across the top edge. The two B2 dimensions below measure the
            // left and right sloped widths along y = -450.
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Horizontal, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(-a12 / 2f, -a22);
            ep = new(a12 / 2f, -a22);
            text = "B1";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.HorizontalDirect, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(-a12 / 2f - a13, -a22);
            ep = new(-a12 / 2f, -a22);
            text = "B2";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.HorizontalDirect, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(a12 / 2f, -a22);
            ep = new(a12 / 2f + a13, -a22);
            text = "B2";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.HorizontalDirect, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());

            // Vertical dimensions stacked at x = 3 * bLength = 450: t from -100 to 50, h3 from
            // -250 to -100, and dh from -450 to -250.
            sp = new(3 * bLength, a23 - a22 + t);
            ep = new(3 * bLength, a13 + a23 - a22 + t);
            text = "t";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());

            sp = new(3 * bLength, -a22 + t);
            ep = new(3 * bLength, a23 - a22 + t);
            text = "h3";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());

            sp = new(3 * bLength, -a22);
            ep = new(3 * bLength, -a22 + t);
            text = "dh";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());

            // h1 (0 to 400) and h2 (-450 to 0) split the full height at y = 0. They are drawn at x
            // = -225 with the larger offset.
            sp = new(-1.5f * bLength, 0);
            ep = new(-1.5f * bLength, a21);
            text = "h1";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.VerticalDirect, DimTextLocationEnum.Top, tsunpou, 2 * hsunpou, LayerEnum.Dimension.ToString());

            sp = new(-1.5f * bLength, -a22);
            ep = new(-1.5f * bLength, 0);
            text = "h2";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.VerticalDirect, DimTextLocationEnum.Top, tsunpou, 2 * hsunpou, LayerEnum.Dimension.ToString());

            // h3 is drawn again on the left side, from -450 to -300, the height of the left slope.
            sp = new(-1.5f * bLength, -a22);
            ep = new(-1.5f * bLength, a23 - a22);
            text = "h3";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.VerticalDirect, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());

            // Cover to the bar centres along x = 75: ct from 325 up to 400, and cb from -450 up to
            // -355.
            sp = new(bLength / 2f, upperBais);
            ep = new(bLength / 2f, a21);
            text = "ct";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(bLength / 2f, -a22);
            ep = new(bLength / 2f, lowerBias);
            text = "cb";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            #endregion
            // The table is filled only when it has no rows. Later calls redraw the figure but
            // leave any existing rows unchanged.
            if (m_Table.Rows.Count == 0)
            {
                // IsDouble is set to false before the rows are built from m_Fg.
                m_Fg.IsDouble = false;
                DataRow dr = m_Table.NewRow();
                dr["F_Item"] = "b";
                dr["F_Value"] = m_Fg.b.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "h1";
                dr["F_Value"] = m_Fg.h1.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "h2";
                dr["F_Value"] = m_Fg.h2.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "h3";
                dr["F_Value"] = m_Fg.h3.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "dh";
                dr["F_Value"] = m_Fg.dh.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "B1";
                dr["F_Value"] = m_Fg.B1.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "B2";
                dr["F_Value"] = m_Fg.B2.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "t";
                dr["F_Value"] = m_Fg.t.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                // From here the values are taken directly as strings (ctString, cbString and the
                // bar properties), not converted with ToString. This method adds 14 rows in total.
                dr["F_Item"] = "ct(上端筋芯)";
                dr["F_Value"] = m_Fg.ctString;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "cb(下端筋芯)";
                dr["F_Value"] = m_Fg.cbString;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "主筋(上)";
                dr["F_Value"] = m_Fg.UpperMainBar;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "主筋(下)";
                dr["F_Value"] = m_Fg.LowerMainBar;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "腹筋";
                dr["F_Value"] = m_Fg.MidBar;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                dr["F_Value"] = m_Fg.Stirrup;
                m_Table.Rows.Add(dr);
                // SetInit and InitializeFlag run only after all rows exist, and only on this first
                // fill.
                this.SetInit();
                this.InitializeFlag();
            }
        }
        catch (Exception ex)
        {
            // The rethrown message ends with the form name and method name. The original exception
            // is not attached as an inner exception.
            throw new ApplicationException($"{ex.Message}({this.Name}.DrawBetaId)");
        }
    }

    /// <summary>
    /// Draws the open-ended section. It follows the same steps as DrawBetaId but with smaller
    /// heights, no middle bar, an L-shaped dashed bar and a hatched level mark.
    /// </summary>
    private void DrawBetaLn()
    {
        try
        {
            // Passes true to DrawBaseLine, where DrawBetaId passes false.
            DrawBaseLine(true);
            Color color = Color.DimGray;
            float widthLine = 2f;
            DashStyle dashStyle = DashStyle.Solid;
            var layerName = LayerEnum.Outline.ToString();

            #region Line

            var bLength = 150;
            var a11 = 150;
            var a12 = 150;
            var a13 = 150;

            // Heights for this figure: 100 above and 250 below y = 0. There is no t step, so this
            // section is not stepped.
            var a21 = 100;
            var a22 = 250;
            var a23 = 150;
            var aMgn = 50;
            var bMgn = 70;

            // Bar centres: 100 - 75 = 25 for the upper bar and -250 + 95 = -155 for the lower bar.
            var upperBais = a21 - aMgn - 25;
            var lowerBias = -a22 + bMgn + 25;

            PointF sp = new(-bLength / 2f, a21);
            // The top edge runs right to x = 500 and stops there, leaving the section open on that
            // side.
            PointF ep = new(500, a21);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            sp = new(-bLength / 2f, a21);
            ep = new(-bLength / 2f, -a22);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            sp = new(-bLength / 2f, -a22);
            ep = new(-bLength / 2f + a11, -a22);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            // Slope from (75, -250) to (225, -100), then a level top face out to x = 500.
            sp = new(-bLength / 2f + a11, -a22);
            ep = new(-bLength / 2f + a11 + a12, -a22 + a23);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            sp = new(-bLength / 2f + a11 + a12, -a22 + a23);
            ep = new(500, -a22 + a23);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            // A thin dashed line at x = 75 marks the column face inside the continuous outline.
            sp = new(bLength / 2f, -a22);
            ep = new(bLength / 2f, a21);
            this.dp.Lines.Add(sp, ep, string.Empty, color, 1f, DashStyle.Dash, layerName);
            #endregion

            #region Bar

            // Only two bar points are drawn here: the upper bar at (0, 25) and the lower bar at
            // (0, -155).
            PointF ctp = new(0, upperBais);
            PointShapeEnum kind = PointShapeEnum.Solid;
            SizeF barSize = new(16, 16);
            color = Color.Red;
            widthLine = 2f;
            dashStyle = DashStyle.Solid;
            layerName = LayerEnum.UpperMainBar.ToString();
            this.dp.Points.Add(ctp, string.Empty, kind, barSize, color, widthLine, dashStyle, layerName);
            ctp = new(0, lowerBias);
            this.dp.Points.Add(ctp, string.Empty, kind, barSize, color, widthLine, dashStyle, layerName); ;
            color = Color.Blue;
            widthLine = 4f;
            // Same hook geometry as in DrawBetaId, but on the smaller heights. The top arc is at
            // (0, 30), its tail runs down to 0, and the leg ends at -160.
            if (Footing.HasStirrupHook)
            {
                ctp = new(0, a21 - aMgn - 20);
                this.dp.Arcs.Add(ctp, 15, 0, 180, string.Empty, color, widthLine, dashStyle, layerName);
                sp = new(15, a21 - aMgn - 20);
                ep = new(15, a21 - aMgn - 50);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
                sp = new(-15, a21 - aMgn - 15);
                ep = new(-15, -a22 + bMgn + 20);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
                ctp = new(0, -a22 + bMgn + 20);
                this.dp.Arcs.Add(ctp, 15, 180, 0, string.Empty, color, widthLine, dashStyle, layerName);
                sp = new(15, -a22 + bMgn + 20);
                ep = new(15, -a22 + bMgn + 50);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);

            }
            else
            {
                sp = new(-15, a21 - aMgn);
                ep = new(-15, -a22 + bMgn);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            }
            widthLine = 3f;
            // L-shaped dashed bar. It runs at y = 35 from x = -30 to 500, then down at x = -30 to
            // y = -180.
            sp = new(-30, upperBais + 10);
            ep = new(500, upperBais + 10);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, DashStyle.Dash, layerName);
            sp = new(-30, upperBais + 10);
            ep = new(-30, -a22 + bMgn);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, DashStyle.Dash, layerName);

            // Level mark in chocolate: a line at y = 0 from x = -400 to -150, followed by thin
            // hatch strokes. Its layer is still UpperMainBar, left over from the bar section.
            color = Color.Chocolate;
            widthLine = 2f;
            sp = new(-bLength - 250, 0);
            ep = new(-bLength, 0);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            widthLine = 1f;
            // First hatch stroke, from (-350, 0) to (-400, -50). The loop reads the previous
            // stroke and shifts it.
            sp = new(-bLength - 200, 0);
            ep = new(-bLength - 250, -50);
            this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            // Each of the 5 passes moves both ends 30 to the right. That gives 6 strokes in all,
            // starting at x = -350, -320, … -200.
            for (int i = 0; i < 5; i++)
            {
                sp = new(sp.X + 30, sp.Y);
                ep = new(ep.X + 30, ep.Y);
                this.dp.Lines.Add(sp, ep, string.Empty, color, widthLine, dashStyle, layerName);
            }
            #endregion

            #region Dimension

            // Same dimension styling as DrawBetaId.
            this.dp.Dimensions.StartShape = LineEndShapeEnum.Filled;
            this.dp.Dimensions.EndShape = LineEndShapeEnum.Filled;
            this.dp.Dimensions.StartSize = new(15f, 15f);
            this.dp.Dimensions.EndSize = new(15f, 15f);
            this.dp.Dimensions.Font = new Font("ＭＳ ゴシック", 9);
            this.dp.Dimensions.Color = Color.Green;
            var tsunpou = 50;
            var hsunpou = 1.5f * tsunpou;
            // b across the top edge. B1 runs from -75 to 75 and B2 from 75 to 225 along the
            // bottom.
            sp = new(-bLength / 2f, a21);
            ep = new(bLength / 2f, a21);
            var text = "b";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Horizontal, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(-bLength / 2f, -a22);
            ep = new(-bLength / 2f + a11, -a22);
            text = "B1";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.HorizontalDirect, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(-bLength / 2f + a11, -a22);
            ep = new(-bLength / 2f + a11 + a12, -a22);
            text = "B2";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.HorizontalDirect, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());

            // At x = 450: t measures from the top face of the slope (-100) to the top edge (100),
            // and h3 measures from -250 to -100.
            sp = new(3 * bLength, -a22 + a23);
            ep = new(3 * bLength, a21);
            text = "t";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(3 * bLength, -a22);
            ep = new(3 * bLength, -a22 + a23);
            text = "h3";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());

            // h1 (0 to 100) and h2 (-250 to 0) sit on the left edge at x = -75, with the doubled
            // offset of 150.
            sp = new(-bLength / 2f, 0);
            ep = new(-bLength / 2f, a21);
            text = "h1";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.VerticalDirect, DimTextLocationEnum.Top, tsunpou, 2 * hsunpou, LayerEnum.Dimension.ToString());

            sp = new(-bLength / 2f, -a22 );
            ep = new(-bLength / 2f, 0);
            text = "h2";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.VerticalDirect, DimTextLocationEnum.Top, tsunpou, 2 * hsunpou, LayerEnum.Dimension.ToString());

            sp = new(bLength / 2f, upperBais);
            ep = new(bLength / 2f, a21);
            text = "ct";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            sp = new(bLength / 2f, -a22);
            ep = new(bLength / 2f, lowerBias);
            text = "cb";
            this.dp.Dimensions.Add(sp, ep, text, DimLayoutEnum.Vertical, DimTextLocationEnum.Top, tsunpou, hsunpou, LayerEnum.Dimension.ToString());
            #endregion
            // Same fill-once rule as DrawBetaId. This method adds 13 rows, because it has no dh
            // row.
            if (m_Table.Rows.Count == 0)
            {
                m_Fg.IsDouble = false;
                DataRow dr = m_Table.NewRow();
                dr["F_Item"] = "b";
                dr["F_Value"] = m_Fg.b.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "h1";
                // The h1 value comes from Slab.StandardLevel, not from m_Fg.h1.
                dr["F_Value"] = Slab.StandardLevel.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "h2";
                dr["F_Value"] = m_Fg.h2.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "h3";
                dr["F_Value"] = m_Fg.h3.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "B1";
                dr["F_Value"] = m_Fg.B1.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "B2";
                dr["F_Value"] = m_Fg.B2.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "t";
                dr["F_Value"] = m_Fg.t.ToString();
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "ct(上端筋芯)";
                dr["F_Value"] = m_Fg.ctString;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "cb(下端筋芯)";
                dr["F_Value"] = m_Fg.cbString;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "主筋(上)";
                dr["F_Value"] = m_Fg.UpperMainBar;
                m_Table.Rows.Add(dr);
                dr = m_Table.NewRow();
                dr["F_Item"] = "主筋(下)";
                dr["F_Value"] = m_Fg.LowerMainBar;
                m_Table.Rows.Add(dr);
                // The middle-bar row is added with an empty value, which matches the figure having
                // no middle bar.
                dr = m_Table.NewRow();
                dr["F_Item"] = "腹筋";
                dr["F_Value"] = string.Empty;
                m_Table.Rows.Add(dr); dr = m_Table.NewRow();
                dr["F_Item"] = "ｽﾀｰﾗｯﾌﾟ";
                dr["F_Value"] = m_Fg.Stirrup;
                m_Table.Rows.Add(dr);
                // Called after the last row is added, just as in DrawBetaId.
                this.SetInit();
                this.InitializeFlag();
            }
        }
        catch (Exception ex)
        {
            // The message is tagged with this method's name, so a caller can tell which drawing
            // failed.
            throw new ApplicationException($"{ex.Message}({this.Name}.DrawBetaLn)");
        }
    }

}
