/*
 * Draws three slab-check sections onto print pages. OutputCheckSlabList draws a ruled table of
 * ground pressure and rebar judgements. OutputCheckSlab prints the lines of the m_Fd.CheckSlab
 * report. OutputCheck4GoSlab prints each slab's span-table check, two slabs to a page, and frames
 * the matching cells of the span table. All three share the same paging state. Each starts at
 * m_ProcIndex. When a page fills, it stores the next index in m_ProcIndex, sets m_Break and
 * returns, so the next call skips the title and carries on from there. It clears m_Break once the
 * last item is drawn. Any NG result draws in red, and the two detail checks also add a single
 * notice to m_Sb.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using Microsoft.VisualBasic;

using SYRALIO;

namespace FootingDesigner
{
    public partial class frmResult : Form
    {

        /// <summary>
        /// Draws one page of the slab check table, resuming at m_ProcIndex when m_Break is set.
        /// Rows come from m_Fd.GetCheckSlabTable(m_SlabList). A row with an empty F_Block is an
        /// area summary showing σ and its judgement. A row with a block holds that block's
        /// horizontal and vertical rebar amounts and their judgements.
        /// </summary>
        private void OutputCheckSlabList(Graphics g)
        {

            // Declared outside the try so the finally block can dispose the table even when
            // drawing throws.
            DataTable dt = null;

            try
            {

                // l is the left margin and t the running vertical position, both in the Graphics
                // page units. Every row advances t by yPitch.
                float l = 15f;
                float t = 15f;
                float yPitch = 6f;

                Pen pen0 = new Pen(Color.Black, 0.2f);
                SolidBrush br1 = new SolidBrush(Color.Black);
                SolidBrush br2 = new SolidBrush(Color.Red);

                string c = string.Empty;

                //タイトルを出力する
                if (!m_Break)
                {

                    // A fresh start resets the shared row index, so the table always begins at its
                    // first row unless a page break is being resumed.
                    m_ProcIndex = 0;
                    m_ProcItem = string.Empty;

                    c = m_OutputItems[m_CurrentIndex].Trim();
                    g.DrawString(c, m_Font, br1, new PointF(l, t));

                    c = "【スラブの検定結果一覧】  長期地耐力 = " + Footing.SoilCapacity.ToString() + "(kN/㎡)";
                    t += yPitch;
                    g.DrawString(c, m_Font, br1, new PointF(l, t));
                }
                else
                {
                    //復帰
                    m_Break = false;
                }

                //a.[凡例]
                c = " 凡例：σ…接地圧(kN/㎡)  at…配筋量(㎟)  atH…横筋必要鉄筋量(㎟)  atV…縦筋必要鉄筋量(㎟)";
                // The legend and header rows are drawn on every page, including resumed ones. On a
                // resumed page the title is skipped, so the legend sits at t = 21 instead of 27.
                t += yPitch;
                g.DrawString(c, m_Font, br1, new PointF(l, t));

                Font font1 = new Font("ＭＳ ゴシック", 7.0f);

                //b.[表頭]３行

                t += 5f;                //とりあえず

                //線を書く

                PointF p1 = new PointF(l, t);
                // Header columns, as offsets from l: area 0–15, block 15–30, location 30–65, σ
                // 65–77, judgement 77–92, horizontal group 92–131 and vertical group 131–170.
                PointF p2 = new PointF(l, t + 2 * yPitch);

                g.DrawLine(pen0, p1, p2);    //─────┬
                p1 = new PointF(l + 15, t);
                p2 = new PointF(l + 15, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　┬│
                p1 = new PointF(l + 30, t);
                p2 = new PointF(l + 30, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││
                p1 = new PointF(l + 65, t);
                p2 = new PointF(l + 65, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││┬
                p1 = new PointF(l + 77, t);
                p2 = new PointF(l + 77, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││
                p1 = new PointF(l + 92, t);
                p2 = new PointF(l + 92, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││┬
                // The dividers at 104, 116, 143 and 155 start one row lower. Above them the 横筋 and
                // 縦筋 captions span their whole group, and below them each group splits into at,
                // required amount and judgement.
                p1 = new PointF(l + 104, t + yPitch);
                p2 = new PointF(l + 104, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││││
                p1 = new PointF(l + 116, t + yPitch);
                p2 = new PointF(l + 116, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││││
                p1 = new PointF(l + 131, t);
                p2 = new PointF(l + 131, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││││┬
                p1 = new PointF(l + 143, t + yPitch);
                p2 = new PointF(l + 143, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││││││
                p1 = new PointF(l + 155, t + yPitch);
                p2 = new PointF(l + 155, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││││││
                p1 = new PointF(l + 170, t);
                p2 = new PointF(l + 170, t + 2 * yPitch);
                g.DrawLine(pen0, p1, p2);    //　　　││││││││┐

                //文字を書く
                c = "ｽﾗﾌﾞｴﾘｱ";
                // Captions are drawn a third of a row below each row's top line to centre them
                // vertically. The first header row has the group captions and the second has the
                // sub-column captions.
                g.DrawString(c, font1, br1, new PointF(l + 3, t + yPitch / 3));
                g.DrawString("ﾌﾞﾛｯｸ", font1, br1, new PointF(l + 19, t + yPitch / 3));
                g.DrawString("配置", font1, br1, new PointF(l + 45, t + yPitch / 3));
                g.DrawString("σ", font1, br1, new PointF(l + 70, t + yPitch / 3));
                g.DrawString("判定", font1, br1, new PointF(l + 82, t + yPitch / 3));
                g.DrawString("横筋", font1, br1, new PointF(l + 109, t + yPitch / 3));
                g.DrawString("縦筋", font1, br1, new PointF(l + 148, t + yPitch / 3));

                g.DrawString("at", font1, br1, new PointF(l + 97, t + yPitch + yPitch / 3));
                g.DrawString("atH", font1, br1, new PointF(l + 108, t + yPitch + yPitch / 3));
                g.DrawString("判定", font1, br1, new PointF(l + 121, t + yPitch + yPitch / 3));
                g.DrawString("at", font1, br1, new PointF(l + 136, t + yPitch + yPitch / 3));
                g.DrawString("atV", font1, br1, new PointF(l + 148, t + yPitch + yPitch / 3));
                g.DrawString("判定", font1, br1, new PointF(l + 160, t + yPitch + yPitch / 3));

                //水平線を引く
                p1 = new PointF(l, t);
                // After the three horizontal rules, t has advanced two rows, so data rows start at
                // the header's bottom edge.
                p2 = new PointF(l + 170, t);
                g.DrawLine(pen0, p1, p2);
                t = t + yPitch;
                // The middle rule runs only from 92 to 170, under the two group captions. The
                // single-row columns on the left stay undivided.
                p1 = new PointF(l + 92, t);
                p2 = new PointF(l + 170, t);
                g.DrawLine(pen0, p1, p2);
                t = t + yPitch;
                p1 = new PointF(l, t);
                p2 = new PointF(l + 170, t);
                g.DrawLine(pen0, p1, p2);

                //---------------------------------------------------------------------------------------

                dt = m_Fd.GetCheckSlabTable(m_SlabList);    //検定結果テーブル

                //C.[データ部]７行ｘｎスラブ
                string sortCriteria = string.Empty;
                string sortOrder = "F_Order";

                // An empty filter selects all current rows. Sorting by F_Order keeps each area
                // summary row ahead of its block rows, so row indexes stay stable between the
                // calls that draw successive pages.
                DataRow[] rows = dt.Select(sortCriteria, sortOrder, DataViewRowState.CurrentRows);

                //ソート
                for (int i = m_ProcIndex; i < rows.Length; i++)
                {

                    // Every column is read as text through ToString, so DBNull values become empty
                    // strings, which the checks below test for.
                    string F_Area = rows[i]["F_Area"].ToString();
                    string F_Block = rows[i]["F_Block"].ToString();
                    string F_Location = rows[i]["F_Location"].ToString();
                    string F_GroundPressure = rows[i]["F_GroundPressure"].ToString();
                    string F_JudgeGroundPressure = rows[i]["F_JudgeGroundPressure"].ToString();

                    string F_HBar = rows[i]["F_HBar"].ToString();
                    string F_AtH = rows[i]["F_AtH"].ToString();
                    string F_JudgeH = rows[i]["F_JudgeH"].ToString();
                    string F_VBar = rows[i]["F_VBar"].ToString();
                    string F_AtV = rows[i]["F_AtV"].ToString();
                    string F_JudgeV = rows[i]["F_JudgeV"].ToString();

                    // Area summary row. It has dividers only at 0, 65, 77, 92, 131 and 170. The
                    // area name spans the block and location columns, and F_HBar and F_VBar are
                    // drawn as plain text across their whole groups.
                    if (F_Block == String.Empty)
                    {
                        //1.ｽﾗﾌﾞﾌﾞﾛｯｸ名
                        g.DrawString(F_Area, font1, br1, new PointF(l + 1, t + yPitch / 3));
                        //2.σ
                        if (((Microsoft.VisualBasic.Information.IsNumeric(F_GroundPressure))))
                        {
                            // Numeric σ is shown to one decimal and right-aligned 2 units inside
                            // the column edge at 77. For example, 23.456 prints as "23.5", with
                            // its right end at l + 75. Non-numeric σ is not drawn.
                            F_GroundPressure = Convert.ToSingle(F_GroundPressure).ToString("0.0");
                            SizeF size = g.MeasureString(F_GroundPressure, font1);
                            g.DrawString(F_GroundPressure, font1, br1, new PointF(l + 75 - size.Width, t + yPitch / 3));
                        }
                        //3.
                        if (F_JudgeGroundPressure.IndexOf("NG") == (-1))
                            g.DrawString(F_JudgeGroundPressure, font1, br1, new PointF(l + 79, t + yPitch / 3));
                        else
                            g.DrawString(F_JudgeGroundPressure, font1, br2, new PointF(l + 79, t + yPitch / 3));
                        //1.横筋
                        g.DrawString(F_HBar, font1, br1, new PointF(l + 93, t + yPitch / 3));
                        //2.縦筋
                        g.DrawString(F_VBar, font1, br1, new PointF(l + 132, t + yPitch / 3));

                        //c.[罫線を引く]
                        p1 = new PointF(l, t); p2 = new PointF(l, t + yPitch); g.DrawLine(pen0, p1, p2);  //┬
                        // The block and location dividers are left out here, so the area name can
                        // run across them.
                        p1 = new PointF(l + 65, t); p2 = new PointF(l + 65, t + yPitch); g.DrawLine(pen0, p1, p2); //│┬
                        p1 = new PointF(l + 77, t); p2 = new PointF(l + 77, t + yPitch); g.DrawLine(pen0, p1, p2); //││┬
                        p1 = new PointF(l + 92, t); p2 = new PointF(l + 92, t + yPitch); g.DrawLine(pen0, p1, p2); //│││┬
                        p1 = new PointF(l + 131, t); p2 = new PointF(l + 131, t + yPitch); g.DrawLine(pen0, p1, p2); //││┬│
                        p1 = new PointF(l + 170, t); p2 = new PointF(l + 170, t + yPitch); g.DrawLine(pen0, p1, p2); //┬│┬┐
                    }
                    else
                    {
                        //ｽﾗﾌﾞﾌﾞﾛｯｸ名はスラブ名を流用しているので、同じ時は表示しない
                        if (i == m_ProcIndex)
                            g.DrawString(F_Area, font1, br1, new PointF(l + 1, t + yPitch / 3));
                        //1.ﾌﾞﾛｯｸ名
                        g.DrawString(F_Block, font1, br1, new PointF(l + 16, t + yPitch / 3));
                        //2.配置
                        g.DrawString(F_Location, font1, br1, new PointF(l + 31, t + yPitch / 3));
                        //3.横方向
                        if (((Microsoft.VisualBasic.Information.IsNumeric(F_HBar))))
                        {
                            // Right-aligned against l + 103, just inside the divider at 104.
                            // Values that are not numeric are skipped rather than drawn
                            // unformatted.
                            F_HBar = Convert.ToSingle(F_HBar).ToString("0.0");
                            SizeF size = g.MeasureString(F_HBar, font1);
                            g.DrawString(F_HBar, font1, br1, new PointF(l + 103 - size.Width, t + yPitch / 3));
                        }
                        //4.横方向必要
                        if (F_AtH != string.Empty)
                        {
                            // Any non-empty F_AtH, F_VBar or F_AtV goes through Convert.ToSingle.
                            // Text that is not a number throws here, and the catch below turns
                            // that into an ApplicationException.
                            F_AtH = Convert.ToSingle(F_AtH).ToString("0.0");
                            SizeF size = g.MeasureString(F_AtH, font1);
                            g.DrawString(F_AtH, font1, br1, new PointF(l + 115 - size.Width, t + yPitch / 3));
                        }

                        //5.検定
                        if (F_JudgeH.IndexOf("NG") == (-1))
                            g.DrawString(F_JudgeH, font1, br1, new PointF(l + 118, t + yPitch / 3));
                        else
                            g.DrawString(F_JudgeH, font1, br2, new PointF(l + 118, t + yPitch / 3));

                        //6.縦方向
                        if (F_VBar != string.Empty)
                        {
                            F_VBar = Convert.ToSingle(F_VBar).ToString("0.0");
                            SizeF size = g.MeasureString(F_VBar, font1);
                            g.DrawString(F_VBar, font1, br1, new PointF(l + 142 - size.Width, t + yPitch / 3));
                        }

                        //7.縦方向必要
                        if (F_AtV != string.Empty)
                        {
                            F_AtV = Convert.ToSingle(F_AtV).ToString("0.0");
                            SizeF size = g.MeasureString(F_AtV, font1);
                            g.DrawString(F_AtV, font1, br1, new PointF(l + 154 - size.Width, t + yPitch / 3));
                        }

                        //8.検定
                        if (F_JudgeV.IndexOf("NG") == (-1))
                            g.DrawString(F_JudgeV, font1, br1, new PointF(l + 157, t + yPitch / 3));
                        else
                            g.DrawString(F_JudgeV, font1, br2, new PointF(l + 157, t + yPitch / 3));


                        //c.[罫線を引く]
                        p1 = new PointF(l, t); p2 = new PointF(l, t + yPitch); g.DrawLine(pen0, p1, p2);     //┐
                        // Block rows have no dividers at 65 and 77, so the location text can
                        // extend over the σ and judgement columns, which are unused on these rows.
                        p1 = new PointF(l + 15, t); p2 = new PointF(l + 15, t + yPitch); g.DrawLine(pen0, p1, p2);  //││
                        p1 = new PointF(l + 30, t); p2 = new PointF(l + 30, t + yPitch); g.DrawLine(pen0, p1, p2);  //│││
                        p1 = new PointF(l + 92, t); p2 = new PointF(l + 92, t + yPitch); g.DrawLine(pen0, p1, p2);  //│││┬││
                        p1 = new PointF(l + 104, t); p2 = new PointF(l + 104, t + yPitch); g.DrawLine(pen0, p1, p2);  //│││││
                        p1 = new PointF(l + 116, t); p2 = new PointF(l + 116, t + yPitch); g.DrawLine(pen0, p1, p2);  //│││││││
                        p1 = new PointF(l + 131, t); p2 = new PointF(l + 131, t + yPitch); g.DrawLine(pen0, p1, p2);  //││││││││
                        p1 = new PointF(l + 143, t); p2 = new PointF(l + 143, t + yPitch); g.DrawLine(pen0, p1, p2);  //│││││││││
                        p1 = new PointF(l + 155, t); p2 = new PointF(l + 155, t + yPitch); g.DrawLine(pen0, p1, p2);  //│││││││││
                        p1 = new PointF(l + 170, t); p2 = new PointF(l + 170, t + yPitch); g.DrawLine(pen0, p1, p2);  //│││││││││┐

                    }

                    //'ｸﾞﾙｰﾌﾟ毎に罫線でつなげる
                    t = t + yPitch;                                     //加算

                    // Stays empty on the last row, so the table closes with a full-width rule.
                    string Next_Block = string.Empty;

                    if (i < rows.Length - 1) { Next_Block = rows[i + 1]["F_Block"].ToString(); }

                    if (Next_Block == string.Empty)
                    {
                        // Before a new area summary row, or after the final row, the rule starts
                        // at l. This closes the area column.
                        p1 = new PointF(l, t); //┗━　位置がおかしいので高さを合わせる

                        p2 = new PointF(l + 170, t); g.DrawLine(pen0, p1, p2);
                    }
                    else
                    {
                        // Between block rows of the same area, the rule starts at l + 15 and
                        // leaves the area column open, so the blocks read as one group under a
                        // single area name.
                        p1 = new PointF(l + 15, t);
                        p2 = new PointF(l + 170, t);
                        g.DrawLine(pen0, p1, p2);
                    }
                    //------------------

                    //改ページ
                    if (t + yPitch > m_Bottom)
                    {
                        // A break happens when one more row would pass m_Bottom. For example, with
                        // m_Bottom at 280, a t of 275 gives 281 > 280, so the next page resumes
                        // with row i + 1. The header is redrawn there, and the first row repeats
                        // its area name because i == m_ProcIndex.
                        m_ProcIndex = i + 1;
                        m_Break = true;
                        return;
                    }

                }

                //復帰
                m_Break = false;

            }
            catch (Exception exc)
            {
                // The message gets the form name and method name appended, so the caller can tell
                // which output routine failed.
                throw new ApplicationException(exc.Message + "(" + this.Name + ".OutputCheckSlabList)");
            }
            finally
            {
                // Runs on normal completion, on a page break return and on an exception. The table
                // is rebuilt on every page call.
                if (dt != null) dt.Dispose();
            }

        }

        /// <summary>
        /// Prints the text returned by m_Fd.CheckSlab one line per yPitch, resuming at line
        /// m_ProcIndex after a page break. A new page is also forced before the overturning and
        /// short-term section and before the rebar section.
        /// </summary>
        private void OutputCheckSlab(Graphics g)
        {

            try
            {

                float l = 10;
                float t = 15;
                float yPitch = 6;

                Font font1 = new Font("ＭＳ ゴシック", 9f);
                SolidBrush br1 = new SolidBrush(Color.Black);
                SolidBrush br2 = new SolidBrush(Color.Red);
                Pen pen0 = new Pen(Color.Black, 0.2f);

                string c = string.Empty;

                //タイトルを出力する
                if (!m_Break)
                {
                    c = "【スラブの詳細検定】";
                    g.DrawString(c, font1, br1, new PointF(l, t));
                }

                // With no slabs, only the title is printed, and m_Break is cleared so the section
                // ends on this page.
                if (m_SlabList.Count == 0)
                {
                    m_Break = false;
                    return;
                }

                t += yPitch;

                //スラブの検討
                font1 = new Font("ＭＳ ゴシック", 7f);  //文字フォント

                // The whole report is regenerated on every page call. m_ProcIndex indexes into
                // this split array, so CheckSlab must return the same text each time for the
                // resumed lines to line up.
                string[] s = m_Fd.CheckSlab(m_SlabList, m_SlabAll, false).Split('\r');

                for (int i = m_ProcIndex; i < s.Length; i++)
                {

                    // Blank or whitespace-only pieces are skipped without moving t, so consecutive
                    // separators do not leave gaps.
                    if (s[i].Trim() != string.Empty)
                    {

                        // Only the very first line is flush left. Every later line, including the
                        // first line of a resumed page, is indented two spaces.
                        if (i == 0)
                            c = s[i];
                        else
                            c = "  " + s[i];

                        string sTmp = string.Empty;
                        if (i < s.Length - 1)
                            sTmp = s[i + 1];

                        // If the next piece opens one of these two section headings, the page is
                        // broken after the current line, so each such section starts at the top of
                        // a new page.
                        bool crFlg = sTmp.IndexOf("<<転倒及び短期の検討>>") != -1 || (sTmp.IndexOf("<<配筋>>") != -1);

                        // The match needs a space before "NG". A word that merely contains the
                        // letters, with no space ahead of them, stays black.
                        if (c.IndexOf(" NG") != (-1))
                        {
                            g.DrawString(c, font1, br2, new PointF(l, t));

                            string s1 = "・スラブの検討でNGが出ています。\r\n";

                            // The notice is added to m_Sb only if its text is not already there.
                            // This holds across pages and across the three methods, so a single
                            // notice appears however many NG lines there are.
                            if (m_Sb.ToString().IndexOf(s1) == (-1))
                                m_Sb.Append(s1);
                        }
                        else
                        {
                            g.DrawString(c, font1, br1, new PointF(l, t));
                        }

                        t += yPitch;

                        //改ページ
                        if ((i < s.Length - 1 && (t + yPitch > m_Bottom)) || crFlg)
                        {
                            // The remaining-lines check keeps a page break from being taken after
                            // the last line, which would leave an empty page. crFlg is false on
                            // the last line because sTmp stays empty.
                            m_ProcIndex = i + 1;
                            m_Break = true;
                            return;
                        }
                    }

                }

                //復帰
                m_Break = false;

            }
            catch (Exception exc)
            {
                // The exception is wrapped the same way as in OutputCheckSlabList. This method has
                // no table to dispose.
                throw new ApplicationException(exc.Message + "(" + this.Name + ".OutputCheckSlab)");
            }

        }

        /// <summary>
        /// Prints the span-table check for each slab in m_SlabList. Each slab gets its
        /// m_Fd.Check4GoSlab text lines, a copy of the span table from m_St.GetSlabTable() and
        /// frames around the table cells matching its adjusted short side length and thickness.
        /// Slabs are placed by index parity, with even indexes in the upper half and odd indexes in
        /// the lower half, so each page holds two.
        /// </summary>
        private void OutputCheck4GoSlab(Graphics g)
        {

            DataTable dt = null;

            try
            {

                // The span table is fetched once and re-selected for every slab. The finally block
                // disposes it.
                dt = m_St.GetSlabTable();
                float l = 10;
                float t = 15;
                float pitch = 6;

                Font font1 = new Font("ＭＳ ゴシック", 9.0f);
                SolidBrush br1 = new SolidBrush(Color.Black);
                SolidBrush br2 = new SolidBrush(Color.Red);
                Pen pen0 = new Pen(Color.Black, (float)(0.2));

                string c = string.Empty;

                if (!m_Break)
                {
                    //"1.　<<ベタ基礎底盤の配筋>>"
                    c = m_OutputItems[m_CurrentIndex].Trim();
                    g.DrawString(c, font1, br1, new PointF(l, t));
                    t += pitch;

                    //⑨２Ｆ建一般地域１．３．２１ｐ
                    c = "ｽﾊﾟﾝ表を使用してｽﾗﾌﾞ配筋の検討を行う。";
                    g.DrawString(c, font1, br1, new PointF(l, t));
                    t += pitch;

                    // The base dimension printed is twice GridPitch. For example, a GridPitch of
                    // 455 prints 910.
                    c = "  建設地域:" + m_Fd.BuildRegion +
                         "  積雪仕様:" + m_Fd.SnowSpec +
                         "  基準寸法:" + (2 * m_Fd.GridPitch).ToString() +
                         "  建物仕様:" + m_Fd.BuildSpec;
                    g.DrawString(c, font1, br1, new PointF(l, t));
                    t += pitch;

                    c = "  ※鉄筋量(mm2) = 1000 x 鉄筋断面積 / ﾋﾟｯﾁ";
                    g.DrawString(c, font1, br1, new PointF(l, t));
                }

                // With no slabs, only the heading lines are printed, and m_Break is cleared so the
                // section ends here.
                if (m_SlabList.Count == 0)
                {
                    m_Break = false;
                    return;
                }

                // offset is the row height of the small span table, and also the gap between its
                // caption and its top rule.
                float offset = 4;

                //スラブの検討
                for (int i = m_ProcIndex; i < m_SlabList.Count; i++)
                {

                    font1 = new Font("ＭＳ ゴシック", 8.0f);  //文字フォント
                    Slab slab = m_SlabList[i];

                    // The check text is recomputed per slab. Its lines start at the fixed position
                    // set by parity below, which is 39 or 150, not at where the heading ended.
                    string[] s = m_Fd.Check4GoSlab(m_St,slab).Split('\r');

                    //基本配置を出力
                    if (i % 2 == 0)
                        t = 39;
                    else
                        t = 150;

                    for (int j = 0; j < s.Length; j++)
                    {
                        c = s[j];

                        // Removing '\n' strips the second half of any "\r\n" pair left behind by
                        // splitting on '\r'.
                        c = c.Replace("\n", "");

                        // Unlike OutputCheckSlab, "NG" anywhere in the line turns it red, with no
                        // leading space needed.
                        if (c.IndexOf("NG") != (-1))
                        {
                            g.DrawString(c, font1, br2, new PointF(l, t));

                            string s1 = "・スラブの検討でNGが出ています。\r\n";

                            if (m_Sb.ToString().IndexOf(s1) == (-1))
                                m_Sb.Append(s1);
                        }
                        else
                        {
                            g.DrawString(c, font1, br1, new PointF(l, t));
                        }

                        t += pitch;
                    }

                    //線表の出力
                    font1 = new Font("ＭＳ ゴシック", 7.0f);  //文字フォント
                    // The table's top rule is at 79 for the upper slab and 190 for the lower one.
                    // These same values are reused as q for the highlight frames.
                    if (i % 2 == 0)
                        t = 79;
                    else
                        t = 190;

                    c = "べた基礎底盤の配筋";
                    // The caption sits one row above the top rule.
                    g.DrawString(c, font1, br1, new PointF(20, t - offset));

                    //テーブルの罫線を引く
                    pen0 = new Pen(Color.Black, (float)(0.2));

                    // These are the header rules: full width at the top, from 60 to 140 under the
                    // two thickness captions, and full width at the bottom of the second header
                    // row.
                    PointF p1 = new PointF(20, t); PointF p2 = new PointF(140, t); g.DrawLine(pen0, p1, p2);
                    p1 = new PointF(60, t + offset); p2 = new PointF(140, t + offset); g.DrawLine(pen0, p1, p2);
                    p1 = new PointF(20, t + 2 * offset); p2 = new PointF(140, t + 2 * offset); g.DrawLine(pen0, p1, p2);

                    // Columns: location 20–40, short length 40–60, thin short and long 60–80 and
                    // 80–100, thick short and long 100–120 and 120–140.
                    p1 = new PointF(20, t); p2 = new PointF(20, t + 2 * offset); g.DrawLine(pen0, p1, p2);
                    p1 = new PointF(40, t); p2 = new PointF(40, t + 2 * offset); g.DrawLine(pen0, p1, p2);
                    p1 = new PointF(60, t); p2 = new PointF(60, t + 2 * offset); g.DrawLine(pen0, p1, p2);
                    // The dividers at 80 and 120 cover only the second header row, because each
                    // thickness caption spans its short and long sub-columns.
                    p1 = new PointF(80, t + offset); p2 = new PointF(80, t + 2 * offset); g.DrawLine(pen0, p1, p2);
                    p1 = new PointF(100, t); p2 = new PointF(100, t + 2 * offset); g.DrawLine(pen0, p1, p2);
                    p1 = new PointF(120, t + offset); p2 = new PointF(120, t + 2 * offset); g.DrawLine(pen0, p1, p2);
                    p1 = new PointF(140, t); p2 = new PointF(140, t + 2 * offset); g.DrawLine(pen0, p1, p2);

                    c = "部  位";
                    g.DrawString(c, font1, br1, new PointF(20 + 6, t + offset / 4));

                    c = "短辺長さ(mm)";
                    g.DrawString(c, font1, br1, new PointF(40 + 2, t + offset / 4));

                    // The thickness captions depend on the region. For 一般地域 the columns are
                    // 150/200 mm, otherwise 200/250 mm. The highlight below compares th with the
                    // thinner column's value.
                    if (m_Fd.BuildRegion == "一般地域")
                        c = "底盤厚150(mm)";
                    else
                        c = "底盤厚200(mm)";

                    g.DrawString(c, font1, br1, new PointF(60 + 11, t + offset / 4));

                    if (m_Fd.BuildRegion == "一般地域")
                        c = "底盤厚200(mm)";
                    else
                        c = "底盤厚250(mm)";

                    g.DrawString(c, font1, br1, new PointF(100 + 11, t + offset / 4));

                    // Moves to the second header row for the short-side and long-side
                    // sub-captions.
                    t += offset;
                    c = "短辺方向";
                    g.DrawString(c, font1, br1, new PointF(60 + 5, t + offset / 4));

                    c = "長辺方向";
                    g.DrawString(c, font1, br1, new PointF(80 + 5, t + offset / 4));

                    c = "短辺方向";
                    g.DrawString(c, font1, br1, new PointF(100 + 5, t + offset / 4));

                    c = "長辺方向";
                    g.DrawString(c, font1, br1, new PointF(120 + 5, t + offset / 4));

                    //罫線で囲んだテーブルを出力
                    string temp = string.Empty;

                    string sortCriteria = string.Empty;
                    string sortOrder = "F_Order";

                    // Rows are sorted by F_Order. The highlight code further down depends on this
                    // order putting each short length at a fixed row.
                    DataRow[] rows = dt.Select(sortCriteria, sortOrder, DataViewRowState.CurrentRows);

                    //ソート
                    for (int k = 0; k < rows.Length; k++)
                    {

                        DataRow row = rows[k];

                        string F_Location = row["F_Location"].ToString();
                        string F_SLength = row["F_SLength"].ToString();
                        string F_ThinS = row["F_ThinS"].ToString();
                        string F_ThinL = row["F_ThinL"].ToString();
                        string F_ThickS = row["F_ThickS"].ToString();
                        string F_ThickL = row["F_ThickL"].ToString();

                        // Data row k ends up with its top edge at q + (k + 2) * offset. For
                        // example, row 0 of the upper table is at 79 + 8 = 87.
                        t += offset;

                        // The bottom rule after row 3 and after the last row is full width. The
                        // others start at 40 and leave the location column open, so rows 0–3 and
                        // the remaining rows form two location groups.
                        if (k == 3 || k == rows.Length - 1)
                            p1 = new PointF(20, t + offset);
                        else
                            p1 = new PointF(40, t + offset);

                        p2 = new PointF(140, t + offset);
                        g.DrawLine(pen0, p1, p2);

                        p1 = new PointF(20, t); p2 = new PointF(20, t + offset); g.DrawLine(pen0, p1, p2);
                        p1 = new PointF(40, t); p2 = new PointF(40, t + offset); g.DrawLine(pen0, p1, p2);
                        p1 = new PointF(60, t); p2 = new PointF(60, t + offset); g.DrawLine(pen0, p1, p2);
                        p1 = new PointF(80, t); p2 = new PointF(80, t + offset); g.DrawLine(pen0, p1, p2);
                        p1 = new PointF(100, t); p2 = new PointF(100, t + offset); g.DrawLine(pen0, p1, p2);
                        p1 = new PointF(120, t); p2 = new PointF(120, t + offset); g.DrawLine(pen0, p1, p2);
                        p1 = new PointF(140, t); p2 = new PointF(140, t + offset); g.DrawLine(pen0, p1, p2);

                        // The location name is drawn only on the first row of each run of equal
                        // F_Location values.
                        if (F_Location != temp)
                        {
                            c = F_Location;
                            g.DrawString(c, font1, br1, new PointF(20 + 6, t + offset / 4));
                        }

                        c = F_SLength;
                        g.DrawString(c, font1, br1, new PointF(40 + 7, t + offset / 4));

                        c = F_ThinS;
                        // Each value is centred in its 20-unit column by subtracting half its
                        // measured width from the column's midpoint.
                        SizeF size = g.MeasureString(c, font1);
                        g.DrawString(c, font1, br1, new PointF(60 + 10 - size.Width / 2, t + offset / 4));

                        c = F_ThinL;
                        size = g.MeasureString(c, font1);
                        g.DrawString(c, font1, br1, new PointF(80 + 10 - size.Width / 2, t + offset / 4));

                        c = F_ThickS;
                        size = g.MeasureString(c, font1);
                        g.DrawString(c, font1, br1, new PointF(100 + 10 - size.Width / 2, t + offset / 4));

                        c = F_ThickL;
                        size = g.MeasureString(c, font1);
                        g.DrawString(c, font1, br1, new PointF(120 + 10 - size.Width / 2, t + offset / 4));

                        temp = F_Location;

                    }

                    // Per the checks below, arr[0] is the short side length and arr[1] is the
                    // thickness, both taken from m_St.GetAdjustedValue. The frames below only
                    // appear when these values match the table's entries exactly.
                    float[] arr = m_St.GetAdjustedValue(slab.Object.ShortLength, slab.Thickness);
                    string loc = m_Fd.GetSlabLocation(m_Dp, slab.Object);
                    float sl = arr[0];
                    float th = arr[1];
                    // The thin-column thickness follows the same region rule as the thickness
                    // captions, so the frame lands under the caption that matches th.
                    float thinTh = (m_Fd.BuildRegion == "一般地域") ? 150 : 200;
                    float q;
                    float r;

                    //縦方向の指定
                    if (i % 2 == 0)
                        q = 79;
                    else
                        q = 190;

                    //テーブルをハイライトで示す
                    if (loc == "２階部")
                    {
                        // For "２階部", short lengths map to table rows 0–3, at offsets 2–5 below q.
                        // Each frame is inset 0.5: x is the column plus 1, y is the row top plus
                        // 0.5, it is 18 wide and offset − 1 = 3 tall. For example, the upper slab
                        // with sl 2730 and the thin thickness gets frames at y = 79 + 12 + 0.5 =
                        // 91.5. Any other sl draws no frame.
                        if (sl == 1820 || sl == 2000)
                        {
                            // th == thinTh frames the two thinner columns (60 and 80), and any other
                            // thickness frames the thicker ones (100 and 120).
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 2 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 2 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 2 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 2 * offset + r, 18, offset - 2 * r);
                            }

                        }
                        else if (sl == 2730 || sl == 3000)
                        {
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 3 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 3 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 3 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 3 * offset + r, 18, offset - 2 * r);
                            }
                        }
                        else if (sl == 3640 || sl == 4000)
                        {
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 4 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 4 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 4 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 4 * offset + r, 18, offset - 2 * r);
                            }
                        }
                        else if (sl == 4550 || sl == 5000)
                        {
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 5 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 5 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 5 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 5 * offset + r, 18, offset - 2 * r);
                            }
                        }
                    }
                    else
                    {
                        // Any other location uses table rows 4–7, at offsets 6–9 below q, with the
                        // same short-length pairs and the same inset frames.
                        if (sl == 1820 || sl == 2000)
                        {
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 6 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 6 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 6 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 6 * offset + r, 18, offset - 2 * r);
                            }
                        }
                        else if (sl == 2730 || sl == 3000)
                        {
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 7 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 7 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 7 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 7 * offset + r, 18, offset - 2 * r);
                            }
                        }
                        else if (sl == 3640 || sl == 4000)
                        {
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 8 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 8 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 8 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 8 * offset + r, 18, offset - 2 * r);
                            }
                        }
                        else if (sl == 4550 || sl == 5000)
                        {
                            if (th == thinTh)
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 60 + 2 * r, q + 9 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 80 + 2 * r, q + 9 * offset + r, 18, offset - 2 * r);
                            }
                            else
                            {
                                r = 0.5f;
                                g.DrawRectangle(pen0, 100 + 2 * r, q + 9 * offset + r, 18, offset - 2 * r);
                                g.DrawRectangle(pen0, 120 + 2 * r, q + 9 * offset + r, 18, offset - 2 * r);
                            }
                        }
                    }

                    //改ページ (最低２スラブは収まるので、偶数スラブの時のみ改ページ可能)
                    if (i < m_SlabList.Count - 1 && i % 2 == 1)
                    {
                        // Breaking only after an odd index always makes the resumed m_ProcIndex
                        // even, so each new page starts with a slab in the upper half. No break
                        // follows the last slab, which ends the section.
                        m_ProcIndex = i + 1;
                        m_Break = true;
                        return;
                    }

                }

                //復帰
                m_Break = false;

            }
            catch (Exception exc)
            {
                // The exception is wrapped with the form name and method name, like the other two
                // output routines.
                throw new ApplicationException(exc.Message + "(" + this.Name + ".OutputCheck4GoSlab)");
            }
            finally
            {
                // The span table is disposed on every exit path, including the page-break return
                // inside the loop.
                if (dt != null) dt.Dispose();
            }

        }

    }
}
