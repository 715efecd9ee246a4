/*
 * Prints foundation base-check results onto a Graphics surface one page at a time, in one of two
 * layouts. OutputCheckBase prints the text returned by m_Fd.CheckBase line by line.
 * OutputCheck4GoBase prints, for each footing, the text from m_Fd.Check4GoBase, then a ruled span
 * table from m_St.GetBaseTable and, when a lowering depth is set, an adjustment table from
 * m_St.GetAdjustedBaseTable. Both use the same resume rule with the caller: when a page fills,
 * they store the next index in m_ProcIndex, set m_Break to true and return. The caller then calls
 * again on a new page until m_Break comes back false. Any NG line is drawn in red and adds a note
 * to m_Sb once.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FootingDesigner
{
    public partial class frmResult
    {
        /// <summary>
        /// Draws one page of the CheckBase text. On a fresh start (m_Break false) it first prints
        /// the current heading from m_OutputItems[m_CurrentIndex] at 9 pt. On a resumed call the
        /// heading is skipped and drawing continues from line m_ProcIndex. The text is rebuilt from
        /// m_FootingList on every call, so m_ProcIndex only points at the right line if CheckBase
        /// returns the same lines each time.
        /// </summary>
        private void OutputCheckBase(Graphics g)
        {
            try
            {
                float LEFT = 10;									//印刷開始位置
                float TOP = 15;										//リストボックス印刷位置
                float m_LineMargin = 6;							//印刷項目間の間隔

                Font printFont = new Font("ＭＳ ゴシック", 9);		//標準フォント
                SolidBrush drawBrush = new SolidBrush(Color.Black);	//標準ブラシ
                SolidBrush drawRedBrush = new SolidBrush(Color.Red);    //強調用ブラシ
                Pen pen = new Pen(Color.Black, 0.2f);             //標準ペン(太さ0.2f)

                string s = string.Empty;

                // False means this item starts fresh; true means the previous call stopped partway
                // through the text and this page continues it.
                if (m_Break == false)
                {
                    //出力対象項目を一つ取り上げる
                    s = m_OutputItems[m_CurrentIndex].Trim();
                    //出力対象項目を出力
                    g.DrawString(s, printFont, drawBrush, new PointF(LEFT, TOP));
                }

                //出力対象項目２を取り上げる
                if (m_FootingList.Count == 0)
                {
                    //中断解除
                    m_Break = false;
                    // With no footings only the heading is printed, and the flag is cleared so the
                    // caller treats the item as finished.
                    return;
                }

                // Body lines start one margin below the heading position, at 21, on both fresh and
                // resumed pages.
                TOP += m_LineMargin;

                printFont = new Font("ＭＳ ゴシック", 7);
                s = m_Fd.CheckBase(m_FootingList);
                // Splitting on '\r' alone leaves the '\n' of each "\r\n" pair at the start of the
                // following piece; the blank-line test below trims it off.
                string[] arrayList = s.Split('\r');

                // Starting at m_ProcIndex skips the lines already printed on earlier pages.
                for (int i = m_ProcIndex; i < arrayList.Length; i++)
                {
                    // 空行を飛ばす
                    if (arrayList[i].Trim() == string.Empty)
                    {
                        // Skipped blank lines do not advance TOP, so they take no space on the
                        // page.
                        continue;
                    }

                    // 行の先頭に半角スペースを付加する
                    if (i == 0)
                    {
                        // Only the very first line of the text is left unindented; when resuming
                        // at m_ProcIndex above 0, every line gets the two-space prefix.
                        s = arrayList[i];
                    }
                    else
                    {
                        s = "  " + arrayList[i];
                    }

                    // 改ページ用の<<ﾍﾞｰｽ筋の検討>>
                    bool bNextPage = false;
                    // Looks one line ahead. If the next line opens either section header, the
                    // current line ends this page so that the section starts on a new one.
                    // Example: with lines "a", "b", "<<ﾍﾞｰｽ筋の検討>>", drawing "b" at i = 1 sets the
                    // break, and the next call resumes at i = 2.
                    string nextLine = string.Empty;
                    if (i < arrayList.Length - 1)
                    {
                        nextLine = arrayList[i + 1];
                    }

                    if ((nextLine.IndexOf("<<転倒及び短期の検討>>") != -1)
                    || (nextLine.IndexOf("<<ﾍﾞｰｽ筋の検討>>") != -1))
                    {
                        bNextPage = true;
                    }

                    // Only an NG preceded by a space selects the red brush here.
                    if (s.IndexOf(" NG") != -1)
                    {
                        g.DrawString(s, printFont, drawRedBrush, new PointF(LEFT, TOP));

                        // 基礎計算書でNGが出ていた場合のコメント
                        string strNGComment = "・ベースの検討でNGが出ています。\r\n";
                        // The note is appended only if m_Sb does not already contain it, so any
                        // number of NG lines across any number of pages yields a single note.
                        if (m_Sb.ToString().IndexOf(strNGComment) == -1)
                        {
                            m_Sb.Append(strNGComment);
                        }
                    }
                    else
                    {
                        g.DrawString(s, printFont, drawBrush, new PointF(LEFT, TOP));
                    }

                    // Each printed line, red or black, advances by the same 6-unit margin.
                    TOP += m_LineMargin;

                    if (i < arrayList.Length - 1)
                    {
                        // Asks whether one more line would pass m_Bottom. For example, if m_Bottom
                        // were 280 and TOP is 276, then 276 + 6 > 280 ends the page after this
                        // line. The last line never triggers a break, so finishing the text always
                        // reaches the flag reset below.
                        if ((TOP + m_LineMargin > m_Bottom) | bNextPage)
                        {
                            //閾値を超えたので、中断設定して、一時中断する
                            m_ProcIndex = i + 1;
                            // m_ProcIndex now points at the first unprinted line, and m_Break
                            // tells the caller to start another page and call again.
                            m_Break = true;
                            return;
                        }
                    }
                }

                // Reached once every remaining line has been drawn, telling the caller this item
                // is complete.
                m_Break = false;
            }
            catch (Exception exp)
            {
                // Any failure, including an m_CurrentIndex out of range, is rethrown as an
                // ApplicationException whose message is the original message plus the form name
                // and method name. Only the message is carried over, not the original exception
                // object.
                throw new ApplicationException(exp.Message + "(" + this.Name + ".OutputCheckBase");
            }
        }

        /// <summary>
        /// Draws one page of the simplified footing check, two footings per page. A fresh start
        /// prints the heading, a fixed explanatory line and the region, snow and building settings
        /// from m_Fd. Then, for each footing from m_ProcIndex, it prints the Check4GoBase text, the
        /// span table with the chosen cell boxed, and the lowering-depth adjustment table if one
        /// applies. Even-indexed footings fill the upper half and odd-indexed ones the lower half,
        /// so footings 0 and 1 share the first page, 2 and 3 the next, and so on.
        /// </summary>
        private void OutputCheck4GoBase(Graphics g)
        {
            // Declared outside the try so the finally block can dispose them; they stay null if
            // the method returns before any table lookup.
            DataTable dt = null;
            DataTable dtAdjusted = null;

            try
            {
                float LEFT = 10;									//印刷開始位置
                float TOP = 15;										//リストボックス印刷位置
                float m_LineMargin = 6;							//印刷項目間の間隔

                Font printFont = new Font("ＭＳ ゴシック", 9);		//標準フォント
                SolidBrush drawBrush = new SolidBrush(Color.Black);	//標準ブラシ
                SolidBrush drawRedBrush = new SolidBrush(Color.Red);    //強調用ブラシ
                Pen pen = new Pen(Color.Black, 0.2f);			//標準ペン(太さ0.2f)

                string s = string.Empty;

                if (m_Break == false)
                {
                    //出力対象項目を一つ取り上げる
                    s = m_OutputItems[m_CurrentIndex].Trim();
                    //出力対象項目を出力
                    g.DrawString(s, printFont, drawBrush, new PointF(LEFT, TOP));

                    //４号建築物の布基礎の検討
                    TOP += m_LineMargin;
                    // These two extra lines appear only on a fresh start; resumed pages go
                    // straight to the footing area.
                    s = "ｽﾊﾟﾝ表を使用して布基礎底盤の検討を行う。";
                    g.DrawString(s, printFont, drawBrush, new PointF(LEFT, TOP));

                    TOP += m_LineMargin;
                    s = "  建設地域:" + m_Fd.BuildRegion + "  積雪仕様:" + m_Fd.SnowSpec + "  建物仕様:" + m_Fd.BuildSpec;
                    g.DrawString(s, printFont, drawBrush, new PointF(LEFT, TOP));
                }

                //出力対象項目２を取り上げる
                if (m_FootingList.Count == 0)
                {
                    //中断解除
                    m_Break = false;
                    // Without footings only the heading lines are printed, and the item is marked
                    // complete.
                    return;
                }

                // Row height of the ruled tables, kept apart from the 6-unit spacing used for text
                // lines.
                float g_LineHeight = 4;  //スパン表を出力する時の縦間隔を定数化する

                // The page break below always sets m_ProcIndex to an even index, so each continued
                // page starts with a footing in the upper half.
                for (int i = m_ProcIndex; i < m_FootingList.Count; i++)
                {
                    // Reset to 8 pt for each footing, because the table drawing below leaves
                    // printFont at 7 pt.
                    printFont = new Font("ＭＳ ゴシック", 8);

                    Footing fg = m_FootingList[i];

                    // Each footing gets its own check text, built from m_St and that footing.
                    string[] arrayList = m_Fd.Check4GoBase(m_St, fg).Split('\r');

                    // The fixed starting points, 27 and 150, ignore where the previous footing
                    // ended. Each footing's text and tables must therefore fit within about 123
                    // units, or the upper footing runs into the lower one.
                    if ((i % 2 == 0))
                    {
                        TOP = 27;
                    }
                    else
                    {
                        TOP = 150;
                    }

                    for (int j = 0; j < arrayList.Length; j++)
                    {
                        // TOP advances before each line, so the first text line sits at 33 in the
                        // upper half and 156 in the lower. Unlike OutputCheckBase, blank lines are
                        // kept and each uses a row, and any '\n' left over from a "\r\n" pair is
                        // removed before drawing.
                        TOP += m_LineMargin;

                        //出力対象項目を一つ取り上げる
                        s = arrayList[j];
                        //改行コードを取る
                        s = s.Replace("\n", "");

                        // Here any occurrence of NG counts, with no leading space needed. The note
                        // text differs from OutputCheckBase's, so each kind of check adds its own
                        // single note to m_Sb.
                        if (s.IndexOf("NG") != -1)
                        {
                            g.DrawString(s, printFont, drawRedBrush, new PointF(LEFT, TOP));

                            // 基礎計算書でNGが出ていた場合のコメント
                            string strNGComment = "・布基礎底盤の検討でNGが出ています。\r\n";
                            if (m_Sb.ToString().IndexOf(strNGComment) == -1)
                            {
                                m_Sb.Append(strNGComment);
                            }
                        }
                        else
                        {
                            //出力対象項目を出力
                            g.DrawString(s, printFont, drawBrush, new PointF(LEFT, TOP));
                        }
                    }

                    // 7 pt is used for the caption and every table cell below.
                    printFont = new Font("ＭＳ ゴシック", 7);
                    s = "布基礎底盤の幅  ※上段…底盤幅(mm)  下段…底盤補強筋ピッチ(mm)";
                    g.DrawString(s, printFont, drawBrush, new PointF(15, TOP));
                    // Leaves half a margin between the caption and the top rule of the table.
                    TOP += m_LineMargin / 2;

                    // スパン表の罫線を引く
                    float markTop = TOP + 2 * g_LineHeight;
                    PointF p1, p2;

                    // The span table header is two rows of height 4 between x 15 and 180. The 部位
                    // column (15–30) and 地耐力 column (30–45) span both rows, so the middle rule
                    // starts at 45. markTop, set just above, is TOP + 8, the top of the first data
                    // row.
                    p1 = new PointF(15, TOP);
                    p2 = new PointF(180, TOP);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(45, TOP + g_LineHeight);
                    p2 = new PointF(180, TOP + g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(15, TOP + 2 * g_LineHeight);
                    p2 = new PointF(180, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(15, TOP);
                    p2 = new PointF(15, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(30, TOP);
                    p2 = new PointF(30, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(45, TOP);
                    p2 = new PointF(45, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    // The λ dividers are drawn only in the second header row, leaving the λ title
                    // across the first. Together they make nine columns, each 15 wide, from 45–60
                    // for 1.0 up to 165–180 for 2.6.
                    p1 = new PointF(60, TOP + g_LineHeight);
                    p2 = new PointF(60, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(75, TOP + g_LineHeight);
                    p2 = new PointF(75, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(90, TOP + g_LineHeight);
                    p2 = new PointF(90, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(105, TOP + g_LineHeight);
                    p2 = new PointF(105, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(120, TOP + g_LineHeight);
                    p2 = new PointF(120, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(135, TOP + g_LineHeight);
                    p2 = new PointF(135, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(150, TOP + g_LineHeight);
                    p2 = new PointF(150, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(165, TOP + g_LineHeight);
                    p2 = new PointF(165, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);
                    p1 = new PointF(180, TOP);
                    p2 = new PointF(180, TOP + 2 * g_LineHeight);
                    g.DrawLine(pen, p1, p2);

                    // First-row labels are drawn a quarter row (1 unit) below the row top, the
                    // same offset used for every cell.
                    s = "部  位";
                    g.DrawString(s, printFont, drawBrush, new PointF(18, TOP + g_LineHeight / 4));
                    s = "地耐力";
                    g.DrawString(s, printFont, drawBrush, new PointF(34, TOP + g_LineHeight / 4));
                    s = "単位負担面積λ(m2/m)";
                    g.DrawString(s, printFont, drawBrush, new PointF(100, TOP + g_LineHeight / 4));
                    // The second header row holds the soil-capacity unit and the nine λ values,
                    // each near the left of its column.
                    TOP += g_LineHeight;
                    s = "(kN/m2)";
                    g.DrawString(s, printFont, drawBrush, new PointF(33, TOP + g_LineHeight / 4));
                    s = "1.0";
                    g.DrawString(s, printFont, drawBrush, new PointF(50, TOP + g_LineHeight / 4));
                    s = "1.2";
                    g.DrawString(s, printFont, drawBrush, new PointF(65, TOP + g_LineHeight / 4));
                    s = "1.4";
                    g.DrawString(s, printFont, drawBrush, new PointF(80, TOP + g_LineHeight / 4));
                    s = "1.6";
                    g.DrawString(s, printFont, drawBrush, new PointF(95, TOP + g_LineHeight / 4));
                    s = "1.8";
                    g.DrawString(s, printFont, drawBrush, new PointF(110, TOP + g_LineHeight / 4));
                    s = "2.0";
                    g.DrawString(s, printFont, drawBrush, new PointF(125, TOP + g_LineHeight / 4));
                    s = "2.2";
                    g.DrawString(s, printFont, drawBrush, new PointF(140, TOP + g_LineHeight / 4));
                    s = "2.4";
                    g.DrawString(s, printFont, drawBrush, new PointF(155, TOP + g_LineHeight / 4));
                    s = "2.6";
                    g.DrawString(s, printFont, drawBrush, new PointF(170, TOP + g_LineHeight / 4));

                    string location = string.Empty;
                    string soilCapacity = string.Empty;

                    // スパン表の検索結果を部位・地耐力の順に出力する
                    dt = m_St.GetBaseTable(fg.h1, fg.h2, fg.SpanTableLocation);

                    DataRow[] myRows;
                    // An empty filter with this sort puts each location and soil capacity on
                    // adjacent rows. Sorting F_IsWidth descending orders the two rows of each
                    // pair, which the caption relies on: the upper row is base width and the lower
                    // is reinforcement pitch.
                    myRows = dt.Select(string.Empty, "F_Location, F_SoilCapacity, F_IsWidth DESC", DataViewRowState.CurrentRows);
                    for (int drIndex = 0; drIndex < myRows.Length; drIndex++)
                    {
                        DataRow m = myRows[drIndex];

                        string strLocation = m["F_Location"].ToString();
                        string strSoilCapacity = m["F_SoilCapacity"].ToString();
                        string str10 = m["F_10"].ToString();
                        string str12 = m["F_12"].ToString();
                        string str14 = m["F_14"].ToString();
                        string str16 = m["F_16"].ToString();
                        string str18 = m["F_18"].ToString();
                        string str20 = m["F_20"].ToString();
                        string str22 = m["F_22"].ToString();
                        string str24 = m["F_24"].ToString();
                        string str26 = m["F_26"].ToString();

                        // Each data row starts one row height below the previous one; the first
                        // lands at the markTop computed above.
                        TOP += g_LineHeight;

                        // 各行下線を入れる
                        if (drIndex == (myRows.Length - 1))
                        {
                            // The last row gets a full-width bottom rule from 15 to 180. Odd rows,
                            // which end each width/pitch pair, get a rule from 30, leaving the 部位
                            // column without a rule between pairs.
                            p1 = new PointF(15, TOP + g_LineHeight);
                            p2 = new PointF(180, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);
                        }
                        else if ((drIndex % 2) == 0)
                        {
                            p1 = new PointF(45, TOP + g_LineHeight);
                            p2 = new PointF(180, TOP + g_LineHeight);
                        }
                        else
                        {
                            p1 = new PointF(30, TOP + g_LineHeight);
                            p2 = new PointF(180, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);
                        }

                        // 各項目間の区切り線を入れる
                        p1 = new PointF(15, TOP);
                        // Every data row draws all twelve column dividers over its own height.
                        p2 = new PointF(15, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(30, TOP);
                        p2 = new PointF(30, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(45, TOP);
                        p2 = new PointF(45, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(60, TOP);
                        p2 = new PointF(60, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(75, TOP);
                        p2 = new PointF(75, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(90, TOP);
                        p2 = new PointF(90, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(105, TOP);
                        p2 = new PointF(105, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(120, TOP);
                        p2 = new PointF(120, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(135, TOP);
                        p2 = new PointF(135, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(150, TOP);
                        p2 = new PointF(150, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(165, TOP);
                        p2 = new PointF(165, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(180, TOP);
                        p2 = new PointF(180, TOP + g_LineHeight);
                        g.DrawLine(pen, p1, p2);

                        // 部位
                        if (strLocation != location)
                        {
                            // Location and soil capacity are printed only when they differ from
                            // the previous row's value, so repeats are left blank, like merged
                            // cells.
                            s = strLocation;
                            g.DrawString(s, printFont, drawBrush, new PointF(18, TOP + g_LineHeight / 4));
                        }
                        // 地耐力
                        if (strSoilCapacity != soilCapacity)
                        {
                            s = strSoilCapacity;
                            g.DrawString(s, printFont, drawBrush, new PointF(36, TOP + g_LineHeight / 4));
                        }

                        // Each value is centred in its 15-wide column. The centre 52.5 is 45 +
                        // 7.5, so a string measuring 6 wide starts at 52.5 − 3 = 49.5.
                        s = str10;
                        SizeF drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(52.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str12;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(67.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str14;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(82.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str16;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(97.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str18;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(112.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str20;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(127.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str22;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(142.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str24;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(157.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));
                        s = str26;
                        drawSizeX1 = g.MeasureString(s, printFont);
                        g.DrawString(s, printFont, drawBrush, new PointF(172.5F - drawSizeX1.Width / 2, TOP + g_LineHeight / 4));

                        // Remembered so the next row can leave repeated values blank.
                        location = strLocation;
                        soilCapacity = strSoilCapacity;

                        //使用された底盤幅を四角で囲む
                        string s1 = fg.BaseParameter[4];
                        // BaseParameter[4] (s1) picks the row pair and BaseParameter[5] (s2) picks
                        // the λ column of the box that marks the footing's chosen cell. The
                        // adjustment caption below prints the same [4] as the soil capacity.
                        string s2 = fg.BaseParameter[5];

                        // TOP has moved down drIndex rows since the first data row, so subtracting
                        // drIndex * 4 gives the first row's top on every pass. For example,
                        // drIndex 2 at TOP 61 yields 53.
                        markTop = TOP - drIndex * g_LineHeight;
                        // Soil capacity "30" keeps the box on the first pair, "50" moves it two
                        // rows down and "70" four rows down; any other value leaves it on the
                        // first pair. This relies on the pairs running 30, 50, 70 from the top.
                        if (s1 == "30")
                        {
                            markTop = markTop + 0;
                        }
                        else if (s1 == "50")
                        {
                            markTop = markTop + 2 * g_LineHeight;
                        }
                        else if (s1 == "70")
                        {
                            markTop = markTop + 4 * g_LineHeight;
                        }

                        // The λ text picks the column. The box starts 1 unit inside the column's
                        // left rule (46 for the 45–60 column), is 13 wide, and is 7 high from half
                        // a unit below markTop, so it encloses both rows of the pair. Since the
                        // comparison is on text, "1" and "1.0" (and "2" and "2.0") are both
                        // accepted. An unmatched value draws no box.
                        if (s2 == "1" || s2 == "1.0")
                        {
                            g.DrawRectangle(pen, 46, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "1.2")
                        {
                            g.DrawRectangle(pen, 61, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "1.4")
                        {
                            g.DrawRectangle(pen, 76, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "1.6")
                        {
                            g.DrawRectangle(pen, 91, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "1.8")
                        {
                            g.DrawRectangle(pen, 106, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "2" || s2 == "2.0")
                        {
                            g.DrawRectangle(pen, 121, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "2.2")
                        {
                            g.DrawRectangle(pen, 136, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "2.4")
                        {
                            g.DrawRectangle(pen, 151, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                        else if (s2 == "2.6")
                        {
                            g.DrawRectangle(pen, 166, markTop + 0.5f, 13, 2 * g_LineHeight - 1);
                        }
                    }

                    // 基礎梁の下げ深さに対する調整表を出力する
                    if (fg.BaseParameter[7] != string.Empty)
                    {
                        // Leaves 1.5 margins, 9 units, below the last span-table row.
                        TOP += (1.5f * m_LineMargin);

                        // The caption shows the lowering depth from BaseParameter[7] and the soil
                        // capacity from BaseParameter[4].
                        s = "基礎梁の下げ深さ" + fg.BaseParameter[7] + "mmに応じて必要な底盤幅 (地耐力 " + fg.BaseParameter[4] + "kN/m2)";
                        g.DrawString(s, printFont, drawBrush, new PointF(15, TOP));
                        TOP += m_LineMargin / 2;

                        // 調整表の罫線を引く
                        markTop = TOP + 2 * g_LineHeight;
                        // The adjustment table spans 15–115 in five columns, each 20 wide. Its
                        // two-row header has no middle rule, and markTop is again the top of the
                        // first data row, TOP + 8.
                        p1 = new PointF(15, TOP);
                        p2 = new PointF(115, TOP);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(15, TOP + 2 * g_LineHeight);
                        p2 = new PointF(115, TOP + 2 * g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(15, TOP);
                        p2 = new PointF(15, TOP + 2 * g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(35, TOP);
                        p2 = new PointF(35, TOP + 2 * g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(55, TOP);
                        p2 = new PointF(55, TOP + 2 * g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(75, TOP);
                        p2 = new PointF(75, TOP + 2 * g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(95, TOP);
                        p2 = new PointF(95, TOP + 2 * g_LineHeight);
                        g.DrawLine(pen, p1, p2);
                        p1 = new PointF(115, TOP);
                        p2 = new PointF(115, TOP + 2 * g_LineHeight);
                        g.DrawLine(pen, p1, p2);

                        s = "必要底盤幅";
                        g.DrawString(s, printFont, drawBrush, new PointF(19, TOP + g_LineHeight / 4));
                        s = "元の底盤幅";
                        g.DrawString(s, printFont, drawBrush, new PointF(39, TOP + g_LineHeight / 4));
                        s = "下げ深さ";
                        g.DrawString(s, printFont, drawBrush, new PointF(60, TOP + g_LineHeight / 4));
                        s = "見かけの地耐力";
                        g.DrawString(s, printFont, drawBrush, new PointF(76, TOP + g_LineHeight / 4));
                        s = "基礎梁幅";
                        g.DrawString(s, printFont, drawBrush, new PointF(100, TOP + g_LineHeight / 4));

                        // The second header row holds only the units.
                        TOP += g_LineHeight;
                        s = "(mm)";
                        g.DrawString(s, printFont, drawBrush, new PointF(22, TOP + g_LineHeight / 4));
                        s = "(mm)";
                        g.DrawString(s, printFont, drawBrush, new PointF(42, TOP + g_LineHeight / 4));
                        s = "(mm)";
                        g.DrawString(s, printFont, drawBrush, new PointF(62, TOP + g_LineHeight / 4));
                        s = "(kN/mm2)";
                        g.DrawString(s, printFont, drawBrush, new PointF(80, TOP + g_LineHeight / 4));
                        s = "(mm)";
                        g.DrawString(s, printFont, drawBrush, new PointF(102, TOP + g_LineHeight / 4));

                        // 基礎梁の下げ深さが使われた元の底盤幅を読み込む
                        float h4 = Convert.ToSingle(fg.BaseParameter[7]);
                        // The lookup uses the lowering depth parsed from BaseParameter[7] together
                        // with the type-level Footing.SoilCapacity. Convert.ToSingle throws on
                        // non-numeric text, which ends up in the catch below.
                        dtAdjusted = m_St.GetAdjustedBaseTable(h4, Footing.SoilCapacity);

                        // Rows are sorted by original base width; this order decides which row the
                        // box below marks.
                        myRows = dtAdjusted.Select(string.Empty, "F_OriginalBaseWidth", DataViewRowState.CurrentRows);
                        for (int drIndex = 0; drIndex < myRows.Length; drIndex++)
                        {
                            DataRow m = myRows[drIndex];

                            string strBaseWidth = m["F_BaseWidth"].ToString();
                            string strBaseWidth0 = m["F_OriginalBaseWidth"].ToString();
                            string strLowerDepth = m["F_LowerDepth"].ToString();
                            string strSoilCapacity = m["F_ApparentSoilCapacity"].ToString();
                            string strHeight = m["F_b"].ToString();

                            // Unlike the span table, every row here gets its own full-width bottom
                            // rule.
                            TOP += g_LineHeight;

                            //各行下線を入れる
                            p1 = new PointF(15, TOP + g_LineHeight);
                            p2 = new PointF(115, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);

                            // 各項目間の区切り線を入れる
                            p1 = new PointF(15, TOP);
                            p2 = new PointF(15, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(35, TOP);
                            p2 = new PointF(35, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(55, TOP);
                            p2 = new PointF(55, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(75, TOP);
                            p2 = new PointF(75, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(95, TOP);
                            p2 = new PointF(95, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);
                            p1 = new PointF(115, TOP);
                            p2 = new PointF(115, TOP + g_LineHeight);
                            g.DrawLine(pen, p1, p2);

                            // 必要底盤幅
                            s = strBaseWidth;
                            SizeF drawSizeX1 = g.MeasureString(s, printFont);
                            // Values are right-aligned 7 units left of each column's right rule:
                            // 28 is 35 − 7, so a value measuring 10 wide starts at 18.
                            g.DrawString(s, printFont, drawBrush, new PointF(28 - drawSizeX1.Width, TOP + g_LineHeight / 4));
                            // 元の底盤幅
                            s = strBaseWidth0;
                            drawSizeX1 = g.MeasureString(s, printFont);
                            g.DrawString(s, printFont, drawBrush, new PointF(48 - drawSizeX1.Width, TOP + g_LineHeight / 4));
                            // 下げ深さ
                            s = strLowerDepth;
                            drawSizeX1 = g.MeasureString(s, printFont);
                            g.DrawString(s, printFont, drawBrush, new PointF(68 - drawSizeX1.Width, TOP + g_LineHeight / 4));
                            // 見かけの地耐力
                            s = strSoilCapacity;
                            drawSizeX1 = g.MeasureString(s, printFont);
                            g.DrawString(s, printFont, drawBrush, new PointF(88 - drawSizeX1.Width, TOP + g_LineHeight / 4));
                            // 基礎梁幅
                            s = strHeight;
                            drawSizeX1 = g.MeasureString(s, printFont);
                            g.DrawString(s, printFont, drawBrush, new PointF(108 - drawSizeX1.Width, TOP + g_LineHeight / 4));
                        }

                        //使用された底盤幅を四角で囲む
                        string s3 = fg.BaseParameter[8];

                        // BaseParameter[8] picks the row to box in the required-width column.
                        // "400" marks the first data row and each further 100 one row lower, up to
                        // "900" at the sixth. The box is 18 wide from x 16 and 3 high, and any
                        // other value draws no box. This relies on the sorted rows lining up with
                        // 400 to 900 in that order.
                        if (s3 == "400")
                        {
                            g.DrawRectangle(pen, 16, markTop + 0.5f, 18, g_LineHeight - 1);
                        }
                        else if (s3 == "500")
                        {
                            g.DrawRectangle(pen, 16, markTop + 1 * g_LineHeight + 0.5f, 18, g_LineHeight - 1);
                        }
                        else if (s3 == "600")
                        {
                            g.DrawRectangle(pen, 16, markTop + 2 * g_LineHeight + 0.5f, 18, g_LineHeight - 1);
                        }
                        else if (s3 == "700")
                        {
                            g.DrawRectangle(pen, 16, markTop + 3 * g_LineHeight + 0.5f, 18, g_LineHeight - 1);
                        }
                        else if (s3 == "800")
                        {
                            g.DrawRectangle(pen, 16, markTop + 4 * g_LineHeight + 0.5f, 18, g_LineHeight - 1);
                        }
                        else if (s3 == "900")
                        {
                            g.DrawRectangle(pen, 16, markTop + 5 * g_LineHeight + 0.5f, 18, g_LineHeight - 1);
                        }
                    }

                    // The last footing never triggers a break, so finishing always reaches the
                    // flag reset below.
                    if (i < m_FootingList.Count - 1)
                    {
                        // An odd index means the lower half is now used, so the page ends here.
                        // With five footings, the calls print 0–1, then 2–3, then 4 alone.
                        if (i % 2 == 1)
                        {
                            // 改ページ
                            m_ProcIndex = i + 1;
                            //閾値を超えたので、中断設定して、一時中断する
                            m_Break = true;
                            return;
                        }
                    }
                }
                // Reached after the last footing, telling the caller this item is complete.
                m_Break = false;
            }
            catch (Exception exp)
            {
                // As in OutputCheckBase, only the original message is kept, extended with the form
                // and method names.
                throw new ApplicationException(exp.Message + "(" + this.Name + ".OutputCheck4GoBase");
            }
            finally
            {
                // These hold only the tables from the last footing processed; the null-conditional
                // covers returns before any lookup.
                dt?.Dispose();
                dtAdjusted?.Dispose();
            }
        }
    }
}
