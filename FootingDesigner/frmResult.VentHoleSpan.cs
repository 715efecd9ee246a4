/*
 * Renders the vent-hole (人通口) check pages of the result printout onto a Graphics surface, one vent
 * hole per call, and supplies two helpers that gather named base lines. OutputCheck4GoVentHole
 * reads m_VentHoleList from m_ProcIndex onward and prints the text returned by
 * m_Fd.Check4GoVentHole. It then draws up to three span tables fetched from m_St and frames the
 * cell that matches the vent hole's Parameter values. Paging state lives in m_Break and
 * m_ProcIndex: after any vent hole but the last, the method stores the next index, sets m_Break
 * and returns, so the next call resumes there and skips the page heading. NG lines print in red
 * and add a single warning line to m_Sb. The GetBaseLines overloads filter m_Dp.BaseLines by
 * crossing tests against a footing or against another line.
 */
using SYRALIO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace FootingDesigner
{
    public partial class frmResult : Form
    {
        /// <summary>
        /// 人通口検討計算書を印刷
        /// </summary>
        /// <param name="g"></param>
        private void OutputCheck4GoVentHole(Graphics g)
        {
            // The three tables are declared outside the try so the finally block can dispose
            // whichever were created, even when drawing throws part way through.
            DataTable dt = null;
            DataTable dt2 = null;
            DataTable dt3 = null;

            try
            {
                // Layout metrics in the Graphics page units: the left margin, the current vertical
                // position (top, which moves down as each line is drawn) and the spacing between
                // text lines.
                float left = 10.0f;
                float top = 15.0f;
                float lineH = 6.0f;
                Font font = new Font("ＭＳ ゴシック", 9);
                SolidBrush brush = new SolidBrush(Color.Black);
                // Red brush, used only for check-result lines that contain NG.
                SolidBrush brush2 = new SolidBrush(Color.Red);
                Pen pen = new Pen(Color.Black, 0.2f);
                SizeF size;

                #region 見出し
                string s = string.Empty;

                // The section heading and the build conditions are drawn only when m_Break is
                // false. m_Break is true when a previous call stopped part way through the list,
                // and the continuation page then starts without the heading.
                if (!m_Break)
                {
                    s = "【人通口の詳細検定】";
                    g.DrawString(s, font, brush, new PointF(left, top));
                    top += lineH;
                    s = "ｽﾊﾟﾝ表を使用して人通口配筋の検討を行う。";
                    g.DrawString(s, font, brush, new PointF(left, top));
                    top += lineH;
                    // The reference dimension prints as twice GridPitch; for example, a GridPitch
                    // of 455 prints 910.
                    s = "  建設地域:" + m_Fd.BuildRegion +
                        "  積雪仕様:" + m_Fd.SnowSpec +
                        "  基準寸法:" + (m_Fd.GridPitch * 2).ToString() +
                        "  建物仕様:" + m_Fd.BuildSpec;
                    g.DrawString(s, font, brush, new PointF(left, top));
                }
                #endregion

                // With no vent holes only the heading is printed, and m_Break is cleared so the
                // section counts as finished.
                if (m_VentHoleList.Count == 0)
                {
                    m_Break = false;
                    return;
                }

                // Row height for every table drawn below. Each table header takes two such rows
                // and each data row takes one.
                float lineH2 = 4.0f;
                // Starts at m_ProcIndex, the first vent hole not yet printed. The NextPrint block
                // at the end of the body returns after every vent hole except the last, so each
                // call draws at most one vent hole.
                for (int i = m_ProcIndex; i < m_VentHoleList.Count; i++)
                {
                    #region 体裁設定
                    // The check text uses an 8-point font and the tables below switch to 7 points.
                    font = new Font("ＭＳ ゴシック", 8);
                    VentHole vh = m_VentHoleList[i];
                    Footing fg = vh.Footing;
                    // The check report comes back as one string. Splitting on CR alone leaves the
                    // LF of each CR LF pair at the start of the next piece, and that LF is
                    // stripped below. For example, A CR LF B splits into A and LF B, which print
                    // as A and B.
                    string[] s2 = m_Fd.Check4GoVentHole(m_St, vh).Split(new[] { '\r' }, StringSplitOptions.None);

                    // Output Str
                    for (int j = 0; j < s2.Length; j++)
                    {
                        // Each report line moves top down by lineH before it is drawn, so the
                        // first line sits one line below the current position.
                        top += lineH;

                        s = s2[j];
                        s = s.Replace("\n", "");
                        // A line containing the case-sensitive substring NG is drawn in red. The
                        // warning sentence is appended to m_Sb only when m_Sb does not already
                        // hold it, so any number of NG lines or vent holes add it once.
                        if (s.IndexOf("NG") != -1)
                        {
                            g.DrawString(s, font, brush2, new PointF(left, top));
                            string s3 = "・人通口の検討でNGが出ています。\r\n";
                            if (m_Sb.ToString().IndexOf(s3) == -1)
                                m_Sb.Append(s3);
                        }
                        else
                            g.DrawString(s, font, brush, new PointF(left, top));
                    }
                    font = new Font("ＭＳ ゴシック", 7);

                    #region 長期荷重時の主筋量
                    // Caption with the legend of circled numbers ①..⑥ and their bar sets, drawn at
                    // x 15 just above the table.
                    s = "長期荷重時の主筋量  ※①1-D13   ②2-D13   ③1-D13,1-D16   ④2-D16   ⑤1-D16,1-D19   ⑥2-D19";
                    g.DrawString(s, font, brush, new PointF(15.0f, top));
                    top += lineH / 2.0f;
                    // boxTop2 is the top of the first data row, two header rows of lineH2 below
                    // the current top. It is fixed here, before top moves, and later shifted down
                    // by whole rows to place the highlight box.
                    float boxTop2 = top + 2 * lineH2;

                    // Output Head Table
                    PointF p1 = new PointF(15.0f, top);
                    // Header frame: the top and bottom lines span x 15 to 180. The middle line
                    // starts at x 45, so the part and span cells stay one tall cell and only the λ
                    // columns get a second header row.
                    PointF p2 = new PointF(180.0f, top);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(45.0f, top + lineH2);
                    p2 = new PointF(180.0f, top + lineH2);
                    g.DrawLine(pen, p1, p2);

                    p1 = new PointF(15.0f, top + 2 * lineH2);
                    p2 = new PointF(180.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);

                    // Verticals at 15, 30, 45 and 180 run the full header height. Those from 60 to
                    // 165 run only in the lower row, which leaves the λ caption across one wide
                    // upper cell. Every column is 15 units wide.
                    p1 = new PointF(15.0f, top);
                    p2 = new PointF(15.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(30.0f, top);
                    p2 = new PointF(30.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(45.0f, top);
                    p2 = new PointF(45.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(60.0f, top + lineH2);
                    p2 = new PointF(60.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(75.0f, top + lineH2);
                    p2 = new PointF(75.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(90.0f, top + lineH2);
                    p2 = new PointF(90.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(105.0f, top + lineH2);
                    p2 = new PointF(105.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(120.0f, top + lineH2);
                    p2 = new PointF(120.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(135.0f, top + lineH2);
                    p2 = new PointF(135.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(150.0f, top + lineH2);
                    p2 = new PointF(150.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(165.0f, top + lineH2);
                    p2 = new PointF(165.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(180.0f, top);
                    p2 = new PointF(180.0f, top + 2 * lineH2);
                    g.DrawLine(pen, p1, p2);

                    s = "部  位";
                    // Header captions sit a quarter row below the row top, the same vertical
                    // offset used for every cell text in these tables.
                    g.DrawString(s, font, brush, new PointF(19.0f, top + lineH2 / 4.0f));
                    s = "ｽﾊﾟﾝ";
                    g.DrawString(s, font, brush, new PointF(35.0f, top + lineH2 / 4.0f));
                    s = "単位負担面積λ(m2/m)";
                    g.DrawString(s, font, brush, new PointF(100.0f, top + lineH2 / 4.0f));
                    // Moves to the second header row, where the span unit and the nine λ values
                    // from 1.0 to 2.6 label the columns.
                    top = top + lineH2;
                    s = "Lg(mm)";
                    g.DrawString(s, font, brush, new PointF(34.0f, top + lineH2 / 4.0f));
                    s = "1.0";
                    g.DrawString(s, font, brush, new PointF(50.0f, top + lineH2 / 4.0f));
                    s = "1.2";
                    g.DrawString(s, font, brush, new PointF(65.0f, top + lineH2 / 4.0f));
                    s = "1.4";
                    g.DrawString(s, font, brush, new PointF(80.0f, top + lineH2 / 4.0f));
                    s = "1.6";
                    g.DrawString(s, font, brush, new PointF(95.0f, top + lineH2 / 4.0f));
                    s = "1.8";
                    g.DrawString(s, font, brush, new PointF(110.0f, top + lineH2 / 4.0f));
                    s = "2.0";
                    g.DrawString(s, font, brush, new PointF(125.0f, top + lineH2 / 4.0f));
                    s = "2.2";
                    g.DrawString(s, font, brush, new PointF(140.0f, top + lineH2 / 4.0f));
                    s = "2.4";
                    g.DrawString(s, font, brush, new PointF(155.0f, top + lineH2 / 4.0f));
                    s = "2.6";
                    g.DrawString(s, font, brush, new PointF(170.0f, top + lineH2 / 4.0f));
                    #endregion

                    #region Output Table
                    // Left edge of the data rows. The column lines below are offsets from it, so
                    // the data grid lines up with the header verticals from 15 to 180.
                    float tableLeft = 15.0f;
                    // Location of the previous row, used to print each location label only once
                    // for a run of consecutive rows.
                    string oldLoc = string.Empty;
                    // Span table for this vent hole's h1/h2 and its footing's SpanTableLocation,
                    // fetched from m_St and disposed in finally.
                    dt = m_St.GetBeamLongTable(vh.h1, vh.h2, fg.SpanTableLocation, true);
                    // Sorting by location and then by span keeps rows of the same location
                    // together. The label suppression and the row offsets of the highlight box
                    // both rely on this order.
                    DataRow[] drs = dt.Select(string.Empty, "F_Location, F_Span", DataViewRowState.CurrentRows);
                    for (int j = 0; j < drs.Length; j++)
                    {
                        DataRow dr = drs[j];
                        string loc = dr["F_Location"].ToString();                   // 位置
                        string span = dr["F_Span"].ToString();                      // スパン
                        string c10 = dr["F_10"].ToString();                         // D10
                        string c12 = dr["F_12"].ToString();                         // D12
                        string c14 = dr["F_14"].ToString();                         // D14
                        string c16 = dr["F_16"].ToString();                         // D16
                        string c18 = dr["F_18"].ToString();                         // D18
                        string c20 = dr["F_20"].ToString();                         // D20
                        string c22 = dr["F_22"].ToString();                         // D22
                        string c24 = dr["F_24"].ToString();                         // D24
                        string c26 = dr["F_26"].ToString();                         // D26

                        // top advances before the row is drawn, so the first data row starts
                        // exactly at the header's bottom, which is boxTop2. The row's bottom
                        // border spans the full width only after the sixth row (index 5) and after
                        // the last row. Other rows start the border at x 30, leaving the location
                        // column open so consecutive rows read as one merged cell.
                        top += lineH2;

                        // Line
                        if (j == 5 || j == drs.Length - 1)
                            p1 = new PointF(tableLeft, top + lineH2);                    // 左下
                        else
                            p1 = new PointF(tableLeft + 15.0f, top + lineH2);            // 左下
                        p2 = new PointF(180.0f, top + lineH2);                      // 右下
                        g.DrawLine(pen, p1, p2);

                        // Vertical lines every 15 units from x 15 to x 180 form the row's eleven
                        // cells: location, span and nine λ values.
                        p1 = new PointF(tableLeft, top);                                  // 左上
                        p2 = new PointF(tableLeft, top + lineH2);                        // 左下
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 15.0f, top);                          // 上1
                        p2 = new PointF(tableLeft + 15.0f, top + lineH2);                // 下1
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 30.0f, top);                          // 上2
                        p2 = new PointF(tableLeft + 30.0f, top + lineH2);                // 下2
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 45.0f, top);                          // 上3
                        p2 = new PointF(tableLeft + 45.0f, top + lineH2);                // 下3
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 60.0f, top);                          // 上4
                        p2 = new PointF(tableLeft + 60.0f, top + lineH2);                // 下4
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 75.0f, top);                          // 上5
                        p2 = new PointF(tableLeft + 75.0f, top + lineH2);                // 下5
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 90.0f, top);                          // 上6
                        p2 = new PointF(tableLeft + 90.0f, top + lineH2);                // 下6
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 105.0f, top);                          // 上7
                        p2 = new PointF(tableLeft + 105.0f, top + lineH2);                // 下7
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 120.0f, top);                          // 上8
                        p2 = new PointF(tableLeft + 120.0f, top + lineH2);                // 下8
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 135.0f, top);                          // 上9
                        p2 = new PointF(tableLeft + 135.0f, top + lineH2);                // 下9
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(tableLeft + 150.0f, top);                          // 上10
                        p2 = new PointF(tableLeft + 150.0f, top + lineH2);                // 下10
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(180.0f, top);                                 // 右上
                        p2 = new PointF(180.0f, top + lineH2);                       // 右下
                        g.DrawLine(pen, p1, p2);

                        // String
                        if (loc != oldLoc)
                        {
                            // The location is written only in the first row of each run of equal
                            // locations.
                            s = loc;
                            g.DrawString(s, font, brush, new PointF(tableLeft + 4.0f, top + lineH2 / 4.0f));
                        }
                        s = span;
                        // The span is left-aligned in its cell, while the bar values below are
                        // centred.
                        g.DrawString(s, font, brush, new PointF(tableLeft + 20.0f, top + lineH2 / 4.0f));
                        s = c10;
                        // Each bar value is centred on its cell's midpoint by subtracting half its
                        // measured width. tableLeft + 37.5 is x 52.5, midway between 45 and 60, so
                        // a value 6 units wide starts at 49.5.
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 37.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c12;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 52.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c14;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 67.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c16;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 82.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c18;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 97.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c20;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 112.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c22;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 127.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c24;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 142.5f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        s = c26;
                        size = g.MeasureString(s, font);
                        g.DrawString(s, font, brush, new PointF(tableLeft + 157.5f - size.Width / 2.0f, top + lineH2 / 4.0f));

                        oldLoc = loc;
                    }
                    #endregion

                    #region Box Output
                    // Parameter[2] holds the vent hole's span and Parameter[3] its λ, both as
                    // strings compared exactly against the labels below.
                    string span2 = vh.Parameter[2];
                    string kouposyo = vh.Parameter[3];
                    // The span picks the highlight row. Each pair of values maps to one row offset
                    // from boxTop2, so 2730 (or 3000) moves the box down one row, 4 units. Any
                    // other span leaves boxTop2 at the first data row. These offsets assume the
                    // sorted table lists its spans in this order.
                    if (span2 == "1820" || span2 == "2000") boxTop2 = boxTop2 + 0f * lineH2;
                    else if (span2 == "2730" || span2 == "3000") boxTop2 = boxTop2 + 1f * lineH2;
                    else if (span2 == "3640" || span2 == "4000") boxTop2 = boxTop2 + 2f * lineH2;
                    else if (span2 == "4550" || span2 == "5000") boxTop2 = boxTop2 + 3f * lineH2;
                    else if (span2 == "5460" || span2 == "6000") boxTop2 = boxTop2 + 4f * lineH2;
                    else if (span2 == "6370" || span2 == "7000") boxTop2 = boxTop2 + 5f * lineH2;

                    // λ picks the column. The box starts 1 unit inside the 15-wide column, is 13
                    // wide, and is inset 0.5 from the row's top and bottom. For span 2730 and λ
                    // 1.4 the box is drawn at x 76 from boxTop2 + 4.5, with height 3. An unlisted
                    // λ draws no box.
                    if (kouposyo == "1" || kouposyo == "1.0")
                        g.DrawRectangle(pen, 46.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "1.2")
                        g.DrawRectangle(pen, 61.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "1.4")
                        g.DrawRectangle(pen, 76.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "1.6")
                        g.DrawRectangle(pen, 91.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "1.8")
                        g.DrawRectangle(pen, 106.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "2" || kouposyo == "2.0")
                        g.DrawRectangle(pen, 121.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "2.2")
                        g.DrawRectangle(pen, 136.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "2.4")
                        g.DrawRectangle(pen, 151.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    else if (kouposyo == "2.6")
                        g.DrawRectangle(pen, 166.0f, boxTop2 + 0.5f, 13.0f, lineH2 - 1.0f);
                    #endregion

                    #region 短期水平荷重時の主筋量
                    // The short-term horizontal load table and its highlight are drawn only when
                    // the vent hole has a short-term main bar value.
                    if (vh.MainBarShort != string.Empty)
                    {
                        #region 短期水平荷重時の主筋量
                        // top still marks the top of the previous table's last row. Moving down
                        // 1.5 lines (9 units) therefore leaves a 5-unit gap below that 4-unit row
                        // before this caption.
                        top += 1.5f * lineH;
                        s = "短期水平荷重時の主筋量  ※①1-D13   ②2-D13   ③1-D13,1-D16   ④2-D16   ⑤1-D16,1-D19   ⑥2-D19";
                        g.DrawString(s, font, brush, new PointF(15.0f, top));
                        top += lineH / 2.0f;
                        // boxTop2 is reset to this table's first data row, two header rows below
                        // the caption line.
                        boxTop2 = top + 2 * lineH2;

                        #region Output Head Table
                        // Header frame from x 15 to 135. The middle line starts at x 75, so only
                        // the wall-length columns get a second header row.
                        p1 = new PointF(15.0f, top);
                        p2 = new PointF(135.0f, top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(75.0f, top + lineH2);
                        p2 = new PointF(135.0f, top + lineH2);
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(15.0f, top + 2 * lineH2);
                        p2 = new PointF(135.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(15.0f, top);
                        p2 = new PointF(15.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        // Verticals at 15, 35, 55, 75 and 135 run the full header height, while
                        // those at 95 and 115 run only in the lower row. Columns here are 20 units
                        // wide.
                        p1 = new PointF(35.0f, top);
                        p2 = new PointF(35.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(55.0f, top);
                        p2 = new PointF(55.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(75.0f, top);
                        p2 = new PointF(75.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(95.0f, top + lineH2);
                        p2 = new PointF(95.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(115.0f, top + lineH2);
                        p2 = new PointF(115.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(135.0f, top);
                        p2 = new PointF(135.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);

                        s = "告示表三";
                        g.DrawString(s, font, brush, new PointF(20.0f, top + lineH2 / 4.0f));
                        s = "接合部倍率";
                        g.DrawString(s, font, brush, new PointF(39.0f, top + lineH2 / 4.0f));
                        s = "引抜力";
                        g.DrawString(s, font, brush, new PointF(61.0f, top + lineH2 / 4.0f));
                        s = "耐力壁長さLw(mm)";
                        g.DrawString(s, font, brush, new PointF(95.0f, top + lineH2 / 4.0f));
                        // Second header row: the unit under the pull-out force caption and the
                        // three wall lengths 910, 1365 and 1820.
                        top = top + lineH2;
                        s = "Nc(kN)";
                        g.DrawString(s, font, brush, new PointF(61.0f, top + lineH2 / 4.0f));
                        s = "910";
                        g.DrawString(s, font, brush, new PointF(83.0f, top + lineH2 / 4.0f));
                        s = "1365";
                        g.DrawString(s, font, brush, new PointF(102.0f, top + lineH2 / 4.0f));
                        s = "1820";
                        g.DrawString(s, font, brush, new PointF(122.0f, top + lineH2 / 4.0f));
                        #endregion

                        #region Output Table
                        // Rows come from m_St for the same h1/h2 and are sorted by F_N ascending,
                        // which sets the row order the multiplier offsets below rely on.
                        dt2 = m_St.GetBeamShortTable(vh.h1, vh.h2, true);
                        drs = dt2.Select(string.Empty, "F_N", DataViewRowState.CurrentRows);
                        for (int j = 0; j < drs.Length; j++)
                        {
                            DataRow dr = drs[j];
                            string kokuji = dr["F_Kokuji"].ToString();              // 部位(告示表三)
                            // The multiplier and the pull-out force are formatted with two and one
                            // decimals. Convert.ToSingle throws on a DBNull value, and the outer
                            // catch turns that into an ApplicationException.
                            string n = Convert.ToSingle(dr["F_N"]).ToString("0.00");// 倍率
                            string nc = Convert.ToSingle(dr["F_Nc"]).ToString("0.0");// 引抜力
                            string c0910 = dr["F_0910"].ToString();                 // 910
                            string c1365 = dr["F_1365"].ToString();                 // 1365
                            string c1820 = dr["F_1820"].ToString();                 // 1820

                            top += lineH2;

                            // Line
                            p1 = new PointF(15.0f, top + lineH2);                                  // 左下
                            // Every row of this table gets a full-width bottom border, since no
                            // column is merged here.
                            p2 = new PointF(135.0f, top + lineH2);                                        // 右下
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(15.0f, top);                                              // 左上
                            p2 = new PointF(15.0f, top + lineH2);                                        // 左下
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(35.0f, top);                                              // 上1
                            p2 = new PointF(35.0f, top + lineH2);                                        // 下1
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(55.0f, top);                                              // 上2
                            p2 = new PointF(55.0f, top + lineH2);                                        // 下2
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(75.0f, top);                                              // 上3
                            p2 = new PointF(75.0f, top + lineH2);                                        // 下3
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(95.0f, top);                                              // 上4
                            p2 = new PointF(95.0f, top + lineH2);                                        // 下4
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(115.0f, top);                                             // 上5
                            p2 = new PointF(115.0f, top + lineH2);                                        // 下5
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(135.0f, top);                                             // 右上
                            p2 = new PointF(135.0f, top + lineH2);                                       // 右下
                            g.DrawLine(pen, p1, p2);

                            // String
                            s = kokuji;
                            // The part and the multiplier are left-aligned. The pull-out force is
                            // right-aligned to end at x 68. The three wall-length values are
                            // centred on 85, 105 and 125, the midpoints of their cells.
                            g.DrawString(s, font, brush, new PointF(24.0f, top + lineH2 / 4.0f));
                            s = n;
                            g.DrawString(s, font, brush, new PointF(43.0f, top + lineH2 / 4.0f));
                            s = nc;
                            size = g.MeasureString(s, font);
                            g.DrawString(s, font, brush, new PointF(68.0f - size.Width, top + lineH2 / 4.0f));
                            s = c0910;
                            size = g.MeasureString(s, font);
                            g.DrawString(s, font, brush, new PointF(85.0f - size.Width / 2.0f, top + lineH2 / 4.0f));
                            s = c1365;
                            size = g.MeasureString(s, font);
                            g.DrawString(s, font, brush, new PointF(105.0f - size.Width / 2.0f, top + lineH2 / 4.0f));
                            s = c1820;
                            size = g.MeasureString(s, font);
                            g.DrawString(s, font, brush, new PointF(125.0f - size.Width / 2.0f, top + lineH2 / 4.0f));
                        }
                        #endregion

                        #region Box Output
                        // Parameter[4] holds the joint multiplier and picks the row, from 3.4 at
                        // row 0 to 30 at row 8, each row 4 units lower. The values 10, 15, 20, 25
                        // and 30 match with or without .0, and an unlisted value leaves the first
                        // row.
                        string n2 = vh.Parameter[4];
                        // Parameter[5] holds the wall length and picks the column: 910 or 1000 at
                        // x 76, 1365 or 1500 at 96, 1820 or 2000 at 116, each box 18 wide inside a
                        // 20-wide cell. For multiplier 7.5 and length 1365 the box starts at x 96,
                        // boxTop2 + 8.5. Any other length draws no box.
                        string nc2 = vh.Parameter[5];

                        // Locate
                        if (n2 == "3.4")
                            boxTop2 = boxTop2 + 0f * lineH2;
                        else if (n2 == "5.1")
                            boxTop2 = boxTop2 + 1f * lineH2;
                        else if (n2 == "7.5")
                            boxTop2 = boxTop2 + 2f * lineH2;
                        else if (n2 == "8.5")
                            boxTop2 = boxTop2 + 3f * lineH2;
                        else if (n2 == "10" || n2 == "10.0")
                            boxTop2 = boxTop2 + 4f * lineH2;
                        else if (n2 == "15" || n2 == "15.0")
                            boxTop2 = boxTop2 + 5f * lineH2;
                        else if (n2 == "20" || n2 == "20.0")
                            boxTop2 = boxTop2 + 6f * lineH2;
                        else if (n2 == "25" || n2 == "25.0")
                            boxTop2 = boxTop2 + 7f * lineH2;
                        else if (n2 == "30" || n2 == "30.0")
                            boxTop2 = boxTop2 + 8f * lineH2;

                        // Size
                        if (nc2 == "910" || nc2 == "1000")
                            g.DrawRectangle(pen, 76.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        else if (nc2 == "1365" || nc2 == "1500")
                            g.DrawRectangle(pen, 96.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        else if (nc2 == "1820" || nc2 == "2000")
                            g.DrawRectangle(pen, 116.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        #endregion
                        #endregion
                    }
                    #endregion

                    #region Rgkの値
                    // The Rgk table is printed only when a short-term value exists and the
                    // footing's BeamType contains 中間.
                    if (vh.MainBarShort != string.Empty && fg.BeamType.IndexOf("中間") != -1)
                    {
                        #region Rgkの値
                        // Same spacing as the short-term table, measured from the top of the
                        // previous table's last row.
                        top += 1.5f * lineH;
                        s = "Rgkの値";
                        g.DrawString(s, font, brush, new PointF(15.0f, top));
                        top += lineH / 2.0f;
                        boxTop2 = top + 2 * lineH2;

                        #region Output Head Table
                        // Header frame from x 15 to 135. The middle line starts at x 35, so the
                        // beam span cell covers both header rows and the five load-position
                        // columns share one caption.
                        p1 = new PointF(15.0f, top);
                        p2 = new PointF(135.0f, top);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(35.0f, top + lineH2);
                        p2 = new PointF(135.0f, top + lineH2);
                        g.DrawLine(pen, p1, p2);

                        p1 = new PointF(15.0f, top + 2 * lineH2);
                        p2 = new PointF(135.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);

                        // Verticals at 15, 35 and 135 run the full height, while those from 55 to
                        // 115 run only in the lower row.
                        p1 = new PointF(15.0f, top);
                        p2 = new PointF(15.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(35.0f, top);
                        p2 = new PointF(35.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(55.0f, top + lineH2);
                        p2 = new PointF(55.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(75.0f, top + lineH2);
                        p2 = new PointF(75.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(95.0f, top + lineH2);
                        p2 = new PointF(95.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(115.0f, top + lineH2);
                        p2 = new PointF(115.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(135.0f, top);
                        p2 = new PointF(135.0f, top + 2 * lineH2);
                        g.DrawLine(pen, p1, p2);

                        s = "基礎梁ｽﾊﾟﾝ";
                        g.DrawString(s, font, brush, new PointF(19.0f, top + lineH2 / 4.0f));
                        s = "荷重位置 L-Lw(P)";
                        g.DrawString(s, font, brush, new PointF(75.0f, top + lineH2 / 4.0f));
                        // Second header row: the span unit L(P) and the load positions 0.5 to 2.5.
                        top = top + lineH2;
                        s = "L(P)";
                        g.DrawString(s, font, brush, new PointF(23.0f, top + lineH2 / 4.0f));
                        s = "0.5";
                        g.DrawString(s, font, brush, new PointF(43.0f, top + lineH2 / 4.0f));
                        s = "1.0";
                        g.DrawString(s, font, brush, new PointF(63.0f, top + lineH2 / 4.0f));
                        s = "1.5";
                        g.DrawString(s, font, brush, new PointF(83.0f, top + lineH2 / 4.0f));
                        s = "2.0";
                        g.DrawString(s, font, brush, new PointF(103.0f, top + lineH2 / 4.0f));
                        s = "2.5";
                        g.DrawString(s, font, brush, new PointF(123.0f, top + lineH2 / 4.0f));
                        #endregion

                        #region Output Table
                        // The Rgk rows are sorted by F_Span descending, so the largest span comes
                        // first. The row offsets for 5.0P down to 2.0P below follow that order.
                        dt3 = m_St.GetRgkTable();
                        drs = dt3.Select(string.Empty, "F_Span DESC", DataViewRowState.CurrentRows);
                        for (int j = 0; j < drs.Length; j++)
                        {
                            string span = drs[j]["F_Span"].ToString();              // 基礎梁ｽﾊﾟﾝ
                            string load05 = drs[j]["F_05"].ToString();              // 荷重位置L-Lw(P):0.5
                            string load10 = drs[j]["F_10"].ToString();              // 荷重位置L-Lw(P):1.0
                            string load15 = drs[j]["F_15"].ToString();              // 荷重位置L-Lw(P):1.5
                            string load20 = drs[j]["F_20"].ToString();              // 荷重位置L-Lw(P):2.0
                            string load25 = drs[j]["F_25"].ToString();              // 荷重位置L-Lw(P):2.5
                            // A value of exactly 1.00 in the 1.5, 2.0 and 2.5 columns prints as
                            // --. The comparison is on the string form, so 1 or 1.0 would print
                            // unchanged. The 0.5 and 1.0 columns are never replaced.
                            if (load15 == "1.00") load15 = " -- ";
                            if (load20 == "1.00") load20 = " -- ";
                            if (load25 == "1.00") load25 = " -- ";

                            top += lineH2;

                            // Line
                            p1 = new PointF(15.0f, top + lineH2);                                  // 左下
                            // Each row gets a full-width bottom border, as in the short-term
                            // table.
                            p2 = new PointF(135.0f, top + lineH2);                                        // 右下
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(15.0f, top);                                              // 左上
                            p2 = new PointF(15.0f, top + lineH2);                                        // 左下
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(35.0f, top);                                              // 上1
                            p2 = new PointF(35.0f, top + lineH2);                                        // 下1
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(55.0f, top);                                              // 上2
                            p2 = new PointF(55.0f, top + lineH2);                                        // 下2
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(75.0f, top);                                              // 上3
                            p2 = new PointF(75.0f, top + lineH2);                                        // 下3
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(95.0f, top);                                              // 上4
                            p2 = new PointF(95.0f, top + lineH2);                                        // 下4
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(115.0f, top);                                             // 上5
                            p2 = new PointF(115.0f, top + lineH2);                                        // 下5
                            g.DrawLine(pen, p1, p2);

                            p1 = new PointF(135.0f, top);                                             // 右上
                            p2 = new PointF(135.0f, top + lineH2);                                       // 右下
                            g.DrawLine(pen, p1, p2);

                            // String
                            s = span;
                            // All Rgk texts are left-aligned at fixed x positions, 8 units into
                            // each 20-wide cell.
                            g.DrawString(s, font, brush, new PointF(23.0f, top + lineH2 / 4.0f));
                            s = load05;
                            g.DrawString(s, font, brush, new PointF(43.0f, top + lineH2 / 4.0f));
                            s = load10;
                            g.DrawString(s, font, brush, new PointF(63.0f, top + lineH2 / 4.0f));
                            s = load15;
                            g.DrawString(s, font, brush, new PointF(83.0f, top + lineH2 / 4.0f));
                            s = load20;
                            g.DrawString(s, font, brush, new PointF(103.0f, top + lineH2 / 4.0f));
                            s = load25;
                            g.DrawString(s, font, brush, new PointF(123.0f, top + lineH2 / 4.0f));
                        }
                        #endregion

                        #region Box Output
                        // Parameter[7] is the beam span and picks the row: 5.0P is row 0, and each
                        // 0.5P less is one row lower, down to 2.0P at row 6. Any other span leaves
                        // the first row.
                        string span3 = vh.Parameter[7];
                        // Parameter[8] is the load position and picks the column at x 36, 56, 76,
                        // 96 or 116 for 0.5P to 2.5P. For span 4.0P and load 1.5P the box is drawn
                        // at x 76, boxTop2 + 8.5, 18 by 3. Other values draw no box.
                        string load = vh.Parameter[8];

                        // Locate
                        if (span3 == "5.0P")
                            boxTop2 = boxTop2 + 0f * lineH2;
                        else if (span3 == "4.5P")
                            boxTop2 = boxTop2 + 1f * lineH2;
                        else if (span3 == "4.0P")
                            boxTop2 = boxTop2 + 2f * lineH2;
                        else if (span3 == "3.5P")
                            boxTop2 = boxTop2 + 3f * lineH2;
                        else if (span3 == "3.0P")
                            boxTop2 = boxTop2 + 4f * lineH2;
                        else if (span3 == "2.5P")
                            boxTop2 = boxTop2 + 5f * lineH2;
                        else if (span3 == "2.0P")
                            boxTop2 = boxTop2 + 6f * lineH2;

                        // Size
                        if (load == "0.5P")
                            g.DrawRectangle(pen, 36.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        else if (load == "1.0P")
                            g.DrawRectangle(pen, 56.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        else if (load == "1.5P")
                            g.DrawRectangle(pen, 76.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        else if (load == "2.0P")
                            g.DrawRectangle(pen, 96.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        else if (load == "2.5P")
                            g.DrawRectangle(pen, 116.0f, boxTop2 + 0.5f, 18.0f, lineH2 - 1.0f);
                        #endregion
                        #endregion
                    }
                    #endregion

                    #region NextPrint
                    // Paging: when vent holes remain, the next index is stored and m_Break is set
                    // to mark the list as unfinished before returning. The next call skips the
                    // heading and starts at that index, with top back at 15.
                    if (i < m_VentHoleList.Count - 1)
                    {
                        m_ProcIndex = i + 1;
                        m_Break = true;
                        return;
                    }
                    #endregion
                }
                #endregion

                // Reached after the last vent hole, or when m_ProcIndex is already past the end.
                // m_Break is cleared to mark the section finished, and m_ProcIndex keeps its
                // value.
                m_Break = false;
            }
            catch (Exception ex)
            {
                // Any failure is rethrown as an ApplicationException whose message is the original
                // message followed by the form name and method name. Only the message text is
                // carried over.
                throw new ApplicationException(ex.Message + "(" + this.Name + ".OutputCheck4GoVentHole)");
            }
            finally
            {
                // Disposes whichever tables were fetched; each variable holds only the last table
                // assigned to it.
                if (dt != null) dt.Dispose();
                if (dt2 != null) dt2.Dispose();
                if (dt3 != null) dt3.Dispose();
            }
        }

        /// <summary>
        /// 基礎と交差する印字設定済みの通芯List取得
        /// </summary>
        /// <param name="fg"></param>
        /// <returns></returns>
        private List<LineObject> GetBaseLines(Footing fg)
        {
            try
            {
                // Collects, in m_Dp.BaseLines order, the base lines that have a name and report a
                // crossing with the footing's LObject (called with the flags true and false).
                // Unnamed lines are skipped before any crossing test, and an empty list is
                // returned when none match.
                List<LineObject> baseLineList = new List<LineObject>();

                for (int i = 0; i < m_Dp.BaseLines.Count; i++)
                {
                    if (m_Dp.BaseLines[i].Name != string.Empty)
                    {
                        LineObject lo = m_Dp.BaseLines[i];
                        if (lo.HasCrossPoint(fg.LObject, true, false))
                            baseLineList.Add(lo);
                    }
                }

                return baseLineList;
            }
            catch (Exception ex)
            {
                // Errors are rethrown as ApplicationException carrying only the original message.
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 通芯の交点を通過している全ての通芯を取得
        /// </summary>
        /// <param name="baseLine"></param>
        /// <returns></returns>
        private List<LineObject> GetBaseLines(LineObject baseLine)
        {
            // Gathers every line in m_Dp.BaseLines that reports a crossing with baseLine, then
            // sorts the result with LineSortComparer.
            List<LineObject> destBaseLineList = new List<LineObject>();

            for (int i = 0; i < m_Dp.BaseLines.Count; i++)
            {
                LineObject destLine = m_Dp.BaseLines[i];
                if (destLine.HasCrossPoint(baseLine))
                {
                    // The name checked is baseLine's own. An unnamed baseLine therefore returns an
                    // empty list, and for a named one the crossing lines are added whether or not
                    // they have names.
                    if (baseLine.Name != string.Empty)
                    {
                        destBaseLineList.Add(destLine);
                    }
                }
            }

            // Sort
            LineSortComparer comparer = new LineSortComparer();
            // Sorted in place, so the order of the returned list is whatever LineSortComparer
            // defines.
            destBaseLineList.Sort(comparer);

            return destBaseLineList;
        }
    }
}
