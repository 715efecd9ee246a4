/*
 * Draws the design-load table for the rows of m_DesignLoad whose F_Item is '1階床' onto the Graphics
 * passed in, at fixed coordinates starting from sx, sy. The method pages its output through two
 * shared fields. When a group does not fit above m_Bottom, it stores the next row index in
 * m_ProcIndex, sets m_Break and returns. The next call sees m_Break, skips the section heading,
 * redraws the column header and resumes the loop at m_ProcIndex. A normal call resets m_ProcIndex
 * to 0 and prints the heading first.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace FootingDesigner;

public partial class frmResult : Form
{
    // 設計荷重
    // Graphics g 計算結果表示メインルーチンから渡されたグラフィックス情報.
    private void OutputDesignLoad(Graphics g)
    {
        try
        {
            // Left edge and current drawing position; sy moves down by delta per table row, so
            // each row is 7 units tall.
            float sx = 20.0f;
            float sy = 15.0f;
            float delta = 7.0f;
            Pen pen1 = new Pen(Color.Black, 0.2f);
            SolidBrush brush1 = new SolidBrush(Color.Black);
            Font font1 = new Font("ＭＳ ゴシック", 9f);
            string szOutputString = string.Empty;
            PointF pt1 = new PointF();
            PointF pt2 = new PointF();

            if (!m_Break)
            {
                // A fresh, unbroken output starts with the first data row, unlike a resumed page.
                m_ProcIndex = 0;
                szOutputString = m_OutputItems[m_CurrentIndex].Trim();
                // The heading number comes from the current output item's text before its first
                // space. For example, "1.4 基礎" gives "1.4.2 設計荷重"; an item with no space falls
                // back to the fixed "1.4.2 設計荷重".
                int index = szOutputString.IndexOf(" ");
                if (index != -1)
                    szOutputString = szOutputString.Substring(0, index) + ".2 設計荷重";
                else
                    szOutputString = "1.4.2 設計荷重";

                g.DrawString(szOutputString, font1, brush1, new PointF(sx, sy));
            }
            else
            {
                // This is a continuation page, so the heading is not repeated and m_ProcIndex
                // keeps the resume point set by the previous call.
                m_Break = false;
            }
            sy = sy + 5.0f;
            //表ケイ
            //縦
            pt1 = new PointF(sx, sy);
            // The header is two rows (2 * delta) tall. Full-height dividers sit at offsets 0, 20,
            // 55, 75, 105, 120 and 150.
            pt2 = new PointF(sx, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 20.0f, sy);
            pt2 = new PointF(sx + 20.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 55.0f, sy);
            pt2 = new PointF(sx + 55.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 75.0f, sy);
            pt2 = new PointF(sx + 75.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            // Offsets 90 and 135 span only the lower header row, splitting the long-term and snow
            // columns into floor and frame subcolumns.
            pt1 = new PointF(sx + 90.0f, sy + delta);
            pt2 = new PointF(sx + 90.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 105.0f, sy);
            pt2 = new PointF(sx + 105.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 120.0f, sy);
            pt2 = new PointF(sx + 120.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 135.0f, sy + delta);
            pt2 = new PointF(sx + 135.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 150.0f, sy);
            pt2 = new PointF(sx + 150.0f, sy + 2 * delta);
            g.DrawLine(pen1, pt1, pt2);
            //表ナイ
            //表タイトル
            szOutputString = "部  位";
            // Labels that span both header rows are placed at 2/3 delta so they sit vertically
            // centred. Two-line labels use delta/3 for the upper line and 4/3 delta for the lower
            // line.
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 5.0f, sy + 2 * delta / 3.0f));
            szOutputString = "荷重名称";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 30.0f, sy + 2 * delta / 3.0f));
            szOutputString = "荷重項目";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 58.0f, sy + 2 * delta / 3.0f));
            // The long-term column title changes when BuildRegion equals "多雪区域"; the values drawn
            // below are the same fields either way.
            if (m_Fd.BuildRegion != "多雪区域")
            {
                szOutputString = "長期(N/m²)";
                g.DrawString(szOutputString, font1, brush1, new PointF(sx + 81.5f, sy + delta / 3.0f));
            }
            else
            {
                szOutputString = "長期積雪時(N/m²)";
                g.DrawString(szOutputString, font1, brush1, new PointF(sx + 77.0f, sy + delta / 3.0f));
            }

            szOutputString = "床用";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 79.0f, sy + 4 * delta / 3.0f));
            szOutputString = "架構用";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 92.0f, sy + 4 * delta / 3.0f));
            szOutputString = "地震時";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 107.0f, sy + delta / 3.0f));
            szOutputString = "(N/m²)";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 107.0f, sy + 4 * delta / 3.0f));
            szOutputString = "積雪時(N/m²)";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 125.0f, sy + delta / 3.0f));
            szOutputString = "床用";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 124.0f, sy + 4 * delta / 3.0f));
            szOutputString = "架構用";
            g.DrawString(szOutputString, font1, brush1, new PointF(sx + 137.0f, sy + 4 * delta / 3.0f));
            //表テンセン
            pt1 = new PointF(sx, sy);
            pt2 = new PointF(sx + 150.0f, sy);
            g.DrawLine(pen1, pt1, pt2);
            sy = sy + delta;
            //表テンセン
            pt1 = new PointF(sx + 75.0f, sy);
            // The mid-header rule crosses only the two split column groups (75–105 and 120–150),
            // leaving the single-level columns undivided.
            pt2 = new PointF(sx + 105.0f, sy);
            g.DrawLine(pen1, pt1, pt2);
            pt1 = new PointF(sx + 120.0f, sy);
            pt2 = new PointF(sx + 150.0f, sy);
            g.DrawLine(pen1, pt1, pt2);
            sy = sy + delta;
            //１段目出力
            pt1 = new PointF(sx, sy);
            pt2 = new PointF(sx + 150.0f, sy);
            g.DrawLine(pen1, pt1, pt2);
            string filter = "F_Item = '1階床'";
            string sortExp = "F_Order";
            // Rows are drawn in F_Order sequence, and only current (non-deleted) rows are
            // included. The loop starts at m_ProcIndex, so a resumed page continues where the last
            // one stopped.
            DataRow[] foundRows = m_DesignLoad.Select(filter, sortExp, DataViewRowState.CurrentRows);
            for (int intIndex = m_ProcIndex; intIndex < foundRows.Length; intIndex++)
            {
                string szItem = foundRows[intIndex]["F_Item"].ToString();
                string szName = foundRows[intIndex]["F_Name"].ToString();
                string szType = foundRows[intIndex]["F_Type"].ToString();
                float fLongFloor = Convert.ToSingle(foundRows[intIndex]["F_LongFloor"]);
                float fLongStructure = Convert.ToSingle(foundRows[intIndex]["F_LongStructure"]);
                float fQuake = Convert.ToSingle(foundRows[intIndex]["F_Quake"]);
                float fSnowFloor = Convert.ToSingle(foundRows[intIndex]["F_SnowFloor"]);
                float fSnowStructure = Convert.ToSingle(foundRows[intIndex]["F_SnowStructure"]);
                 // A 固定 row opens a group. The part and load names are printed once, and every
                 // column divider is drawn 4 * delta tall, covering this row and the three row
                 // heights below it.
                 if (szType == "固定")
                {
                    g.DrawString(szItem, font1, brush1, new PointF(sx + 1.5f, sy + delta / 3.0f));
                    g.DrawString(szName, font1, brush1, new PointF(sx + 21.5f, sy + delta / 3.0f));
                    //縦
                    pt1 = new PointF(sx, sy);
                    pt2 = new PointF(sx, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 20.0f, sy);
                    pt2 = new PointF(sx + 20.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 55.0f, sy);
                    pt2 = new PointF(sx + 55.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 75.0f, sy);
                    pt2 = new PointF(sx + 75.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 90.0f, sy);
                    pt2 = new PointF(sx + 90.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 105.0f, sy);
                    pt2 = new PointF(sx + 105.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 120.0f, sy);
                    pt2 = new PointF(sx + 120.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 135.0f, sy);
                    pt2 = new PointF(sx + 135.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                    pt1 = new PointF(sx + 150.0f, sy);
                    pt2 = new PointF(sx + 150.0f, sy + 4 * delta);
                    g.DrawLine(pen1, pt1, pt2);
                }
                g.DrawString(szType, font1, brush1, new PointF(sx + 61.0f, sy + delta / 3.0f));
                szOutputString = Fd.ToFormatString(fLongFloor, "0", 5, 0);
                g.DrawString(szOutputString, font1, brush1, new PointF(sx + 79.0f, sy + delta / 3.0f));
                szOutputString = Fd.ToFormatString(fLongStructure, "0", 5, 0);
                g.DrawString(szOutputString, font1, brush1, new PointF(sx + 94.0f, sy + delta / 3.0f));
                szOutputString = Fd.ToFormatString(fQuake, "0", 5, 0);
                g.DrawString(szOutputString, font1, brush1, new PointF(sx + 109.0f, sy + delta / 3.0f));
                szOutputString = Fd.ToFormatString(fSnowFloor, "0", 5, 0);
                g.DrawString(szOutputString, font1, brush1, new PointF(sx + 124.0f, sy + delta / 3.0f));
                szOutputString = Fd.ToFormatString(fSnowStructure, "0", 5, 0);
                g.DrawString(szOutputString, font1, brush1, new PointF(sx + 139.0f, sy + delta / 3.0f));
                //テンセン
                if (szType != "合計")
                {
                    pt1 = new PointF(sx + 55.0f, sy + delta);
                    pt2 = new PointF(sx + 150.0f, sy + delta);
                    g.DrawLine(pen1, pt1, pt2);
                }
                else
                {
                    pt1 = new PointF(sx, sy + delta);
                    pt2 = new PointF(sx + 150.0f, sy + delta);
                    g.DrawLine(pen1, pt1, pt2);
                }
                //Ａ４サイズ用紙に出す数に達したらブレイク
                if (szType == "合計")
                {
                    // Room is checked only after a 合計 row, so a group is never split across pages.
                    // For example, with delta 7, sy 250 and m_Bottom 270, 250 + 28 = 278 exceeds
                    // 270, so the method breaks here.
                    if (sy + 4 * delta > m_Bottom)
                    {
                        // Resume at the row after this total, which is the first row of the next
                        // group on the following page.
                        m_ProcIndex = intIndex + 1;
                        m_Break = true;
                        return;
                    }
                }
                sy = sy + delta;
            }
            // All rows fit on this page, so no continuation is pending.
            m_Break = false;
        }
        catch (Exception exp)
        {
            // Any drawing or conversion error is rethrown with the form name and method name
            // appended, so the caller can tell which table failed.
            throw new ApplicationException(exp.Message + "(" + Name + ".OutputDesignLoad");
        }
    }
}
