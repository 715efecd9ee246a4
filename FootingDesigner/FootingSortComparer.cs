/*
 * Orders Footing objects for sorting in one of three modes chosen by flags. Shape mode uses a
 * fixed rank per shape. Code mode pads the first run of digits in each code so that numbers
 * compare by value. Position mode uses the footings' line objects. Shape mode takes precedence
 * over code mode, which takes precedence over position mode, and CompareY matters only in position
 * mode. Every mode builds an ascending result and negates it whenever the sort order is not
 * Ascending, so both Descending and None reverse the order.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace FootingDesigner
{
    public class FootingSortComparer : IComparer<Footing>
    {
        /// <summary>
        /// Position-mode switch: true places horizontal lines before vertical ones, false places
        /// vertical lines first.
        /// </summary>
        private bool m_CompareY = true;
        private bool m_CompareShape = false;
        private bool m_CompareCode = false;
        private System.Windows.Forms.SortOrder m_SortOrder = System.Windows.Forms.SortOrder.Ascending;
        /// <summary>
        /// Only this culture's CompareInfo is used, and only for comparing codes.
        /// </summary>
        private CultureInfo m_CompareInfo = new CultureInfo("ja-JP");
        /// <summary>
        /// Makes hiragana and katakana forms of the same character compare as equal.
        /// </summary>
        private CompareOptions m_CompareOptions = CompareOptions.IgnoreKanaType;

        public FootingSortComparer()
        {

        }

        public FootingSortComparer(System.Windows.Forms.SortOrder sortOrder)
        {
            m_SortOrder = sortOrder;
        }

        public FootingSortComparer(bool compareY, System.Windows.Forms.SortOrder sortOrder)
        {
            m_CompareY = compareY;
            m_SortOrder = sortOrder;
        }

        public System.Windows.Forms.SortOrder SortOrder
        {
            set { m_SortOrder = value; }
            get { return m_SortOrder; }
        }

        public bool CompareY
        {
            get { return m_CompareY; }
            set { m_CompareY = value; }
        }

        public bool CompareShape
        {
            get { return m_CompareShape; }
            set { m_CompareShape = value; }
        }

        public bool CompareCode
        {
            get { return m_CompareCode; }
            set { m_CompareCode = value; }
        }

        /// <summary>
        /// Both footings must be non-null, because LObject is read from each before any mode is
        /// chosen.
        /// </summary>
        public int Compare(Footing fg1, Footing fg2)
        {
            SYRALIO.LineObject lObj1 = fg1.LObject;
            SYRALIO.LineObject lObj2 = fg2.LObject;

            if (m_CompareShape)
            {
                // Ranks run from 0 to 99, so the difference cannot overflow, and shapes without a
                // listed rank sort after every listed one.
                int val = GetOrder(fg1) - GetOrder(fg2);

                if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending) return val;
                else return -val;
            }
            else if(m_CompareCode)
            {
                string fgCode1 = fg1.Code;
                string fgCode2 = fg2.Code;
                string preString1 = string.Empty;
                string sufString1 = string.Empty;
                int numStr1 = -1;
                int numCnt1 = -1;
                int newCnt = -1;

                
                // Finds the first run of characters that IsNumeric accepts, with numCnt1 as its
                // start and newCnt as its end, and stops at the first non-numeric character after
                // that run. For "F12A3" this gives numCnt1=1 and newCnt=2, so the prefix is "F",
                // the number is 12 and the suffix is "A3".
                for (int i = 0;i < fgCode1.Length; i++)
                {
                    if (Microsoft.VisualBasic.Information.IsNumeric(fgCode1.Substring(i, 1)))
                    {
                        if (numCnt1 == -1)
                        {
                            numCnt1 = i;
                            newCnt = i;
                        }
                        else newCnt = i;
                    }
                    else
                    {
                        if (numCnt1 != -1 && newCnt != -1) break;
                    }
                }

                if (numCnt1 != -1 && newCnt != -1)
                {
                    preString1 = fgCode1.Substring(0, numCnt1);
                    // A digit run too long for Int32 makes Convert.ToInt32 throw.
                    numStr1 = System.Convert.ToInt32(fgCode1.Substring(numCnt1, newCnt - numCnt1 + 1));
                    // The suffix stays empty when the digit run ends the code.
                    if (fgCode1.Length > newCnt + 1) sufString1 = fgCode1.Substring(newCnt + 1);
                }

                // The second code is split by the same scan.
                string preString2 = string.Empty;
                string sufString2 = string.Empty;
                int numStr2 = -1;
                int numCnt2 = -1;
                int newCnt2 = -1;


                for (int i = 0; i < fgCode2.Length; i++)
                {
                    if (Microsoft.VisualBasic.Information.IsNumeric(fgCode2.Substring(i, 1)))
                    {
                        if (numCnt2 == -1)
                        {
                            numCnt2 = i;
                            newCnt2 = i;
                        }
                        else newCnt2 = i;
                    }
                    else
                    {
                        if (numCnt2 != -1 && newCnt2 != -1) break;
                    }
                }

                if (numCnt2 != -1 && newCnt2 != -1)
                {
                    preString2 = fgCode2.Substring(0, numCnt2);
                    numStr2 = System.Convert.ToInt32(fgCode2.Substring(numCnt2, newCnt2 - numCnt2 + 1));
                    if (fgCode2.Length > newCnt2 + 1) sufString2 = fgCode2.Substring(newCnt2 + 1);
                }

                // Padding is used only when both codes contain a digit run; otherwise the raw
                // codes are compared as they are.
                if (numStr1 != -1 && numStr2 != -1)
                {
                    // Pads numbers to four digits, so "F2" becomes "F0002" and sorts before "F12",
                    // which becomes "F0012". Numbers above 9999 keep their full length. Leading
                    // zeros are normalised, so "F012" and "F12" compare as equal.
                    string code11 = preString1 + numStr1.ToString("0000") + sufString1;
                    string code22 = preString2 + numStr2.ToString("0000") + sufString2;

                    int val = m_CompareInfo.CompareInfo.Compare(code11, code22, m_CompareOptions);

                    if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending) return val;
                    else return -val;
                }
                else
                {
                    // Culture comparison of the unmodified codes, used when either code has no
                    // digits.
                    int val = m_CompareInfo.CompareInfo.Compare(fgCode1, fgCode2, m_CompareOptions);

                    if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending) return val;
                    else return -val;
                }
            }
            else
            {
                int val = 0;

                // The two branches differ only in how they order a horizontal line against a
                // vertical one; the ordering within one direction is the same in both.
                if (m_CompareY)
                {
                    // horizontal line upper where vertical line
                    if (lObj1.IsHorizontal && lObj2.IsVertical) return -1;
                    if (lObj1.IsVertical && lObj2.IsHorizontal) return 1;
                    if (lObj1.IsVertical && lObj2.IsVertical)
                    {
                        // Two vertical lines are ordered by the X of their Left point, with Y
                        // breaking ties.
                        float sq = lObj1.Left.X - lObj2.Left.X;
                        if (sq == 0) sq = lObj1.Left.Y - lObj2.Left.Y;

                        // Only the sign of the float difference is kept, so small differences are
                        // not lost to an int cast, and equal points give 0.
                        if (sq > 0) val = 1;
                        else if (sq < 0) val = -1;
                    }
                    else
                    {
                        // Reached for any pair that is not vertical-vs-horizontal,
                        // vertical-vs-vertical or horizontal-vs-vertical, including two horizontal
                        // lines and lines that are neither. These are ordered by Left.Y, then
                        // Left.X.
                        float sq = lObj1.Left.Y - lObj2.Left.Y;
                        if (sq == 0) sq = lObj1.Left.X - lObj2.Left.X;

                        if (sq > 0) val = 1;
                        else if (sq < 0) val = -1;
                    }
                }
                else
                {
                    // vertical line right where horizontal line
                    if (lObj1.IsHorizontal && lObj2.IsVertical) return 1;
                    if (lObj1.IsVertical && lObj2.IsHorizontal) return -1;
                    if (lObj1.IsVertical && lObj2.IsVertical)
                    {
                        float sq = lObj1.Left.X - lObj2.Left.X;
                        if (sq == 0) sq = lObj1.Left.Y - lObj2.Left.Y;


                        if (sq > 0) val = 1;
                        else if (sq < 0) val = -1;
                    }
                    else
                    {
                        float sq = lObj1.Left.Y - lObj2.Left.Y;
                        if (sq == 0) sq = lObj1.Left.X - lObj2.Left.X;

                        if (sq > 0) val = 1;
                        else if (sq < 0) val = -1;
                    }
                }

                // A false CompareY only swaps horizontal and vertical; the coordinate order is
                // reversed here, together with every other case.
                if (m_SortOrder == System.Windows.Forms.SortOrder.Ascending) return val;
                else return -val;
            }
        }

        private int GetOrder(Footing fg)
        {
            if (fg.Shape == FootingShapeEnum.BetaL_W) return 0;
            else if (fg.Shape == FootingShapeEnum.BetaLi_W) return 1;
            else if (fg.Shape == FootingShapeEnum.BetaL) return 2;
            else if (fg.Shape == FootingShapeEnum.BetaLi) return 3;
            else if (fg.Shape == FootingShapeEnum.BetaLn) return 4;
            else if (fg.Shape == FootingShapeEnum.BetaI_W) return 5;
            else if (fg.Shape == FootingShapeEnum.BetaIi_W) return 6;
            else if (fg.Shape == FootingShapeEnum.BetaI) return 7;
            else if (fg.Shape == FootingShapeEnum.BetaIi) return 8;
            else if (fg.Shape == FootingShapeEnum.BetaIn) return 9;
            else if (fg.Shape == FootingShapeEnum.NunoL_W) return 10;
            else if (fg.Shape == FootingShapeEnum.NunoTi_W) return 11;
            else if (fg.Shape == FootingShapeEnum.NunoTiH_W) return 12;
            else if (fg.Shape == FootingShapeEnum.NunoL) return 13;
            else if (fg.Shape == FootingShapeEnum.NunoTi) return 14;
            else if (fg.Shape == FootingShapeEnum.NunoTiH) return 15;
            else if (fg.Shape == FootingShapeEnum.NunoTn) return 16;
            else return 99;
        }
    }
}
