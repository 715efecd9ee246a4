/*
 * Builds the plain-text calculation reports that show why footing beams, vent holes, slabs and
 * footing bases pass or fail their checks. Every method only reads values already computed on the
 * objects passed in (Footing, Opening, VentHole, Slab and their Trace* helpers), so those objects
 * must be fully calculated before a report is requested. Each report prints the inputs and the
 * intermediate results, then compares the provided steel area, base width or stirrup pitch with
 * the required value and ends that line with OK or NG. Apart from picking the larger of two
 * required areas and parsing a few strings, nothing is calculated here. Every method wraps any
 * exception in an ApplicationException whose message has the class name and method name appended.
 */
using System;
using System.Text;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    public partial class Fd : IDisposable
    {
        /// <summary>
        /// Returns the multi-line report for a footing beam designed by stress calculation, in a
        /// fixed order: header and bar names, end reactions under horizontal load, stresses for
        /// each opening, then the upper main bar, lower main bar and stirrup checks; each line ends
        /// with CRLF.
        /// </summary>
        public string CheckFootingJiku(Footing fg)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // A Type equal to the literal "べた基礎" prints the header without B; every other type
                // adds B in mm.
                if (fg.Type == "べた基礎")
                    sb.Append("【" + fg.LocationAndRange + "：" + fg.Code + "】 b = " + fg.b.ToString() + "(mm)" + "  D = " + fg.D.ToString() + "(mm)\r\n");
                else
                    sb.Append("【" + fg.LocationAndRange + "：" + fg.Code + "】 b = " + fg.b.ToString() + "(mm)" + "  D = " + fg.D.ToString() + "(mm)" + "  B = " + fg.B.ToString() + "(mm)\r\n");
                sb.Append("  主筋(上)：" + fg.UpperMainBar + "    主筋(下)：" + fg.LowerMainBar + "    スターラップ：" + fg.Stirrup + "\r\n");
                // TraceW is followed by CRLF here, but the Trace* calls in the opening loop and in
                // the bar sections get no line ending appended, so those strings must supply their
                // own line breaks or the next label runs onto the same line.
                sb.Append("  w = " + fg.TraceW() + "\r\n");
                sb.Append("  <<水平荷重時の応力算定>>\r\n");
                sb.Append("    基礎梁の曲げﾓｰﾒﾝﾄの釣り合い式から基礎端の反力を求める。\r\n");
                // TotalLength is divided by 1000 for display only, so 3640 prints as 3.640. The
                // reaction itself is read from RleftPlus and not recomputed, so the printed
                // quotient matches only if the Footing computed it the same way.
                sb.Append("    R左(+) = ΣM左(+) / TL = " + fg.MtotalLeftPlus.ToString("0.000") + " / " + (fg.TotalLength / 1000f).ToString("0.000") + " = " + fg.RleftPlus.ToString("0.000") + "\r\n");
                sb.Append("    R右(+) = ΣM右(+) / TL = " + fg.MtotalRightPlus.ToString("0.000") + " / " + (fg.TotalLength / 1000f).ToString("0.000") + " = " + fg.RrightPlus.ToString("0.000") + "\r\n");
                sb.Append("    R左(-) = ΣM左(-) / TL = " + fg.MtotalLeftMinus.ToString("0.000") + " / " + (fg.TotalLength / 1000f).ToString("0.000") + " = " + fg.RleftMinus.ToString("0.000") + "\r\n");
                sb.Append("    R右(-) = ΣM右(-) / TL = " + fg.MtotalRightMinus.ToString("0.000") + " / " + (fg.TotalLength / 1000f).ToString("0.000") + " = " + fg.RrightMinus.ToString("0.000") + "\r\n");
                sb.Append("  <<基礎梁の応力>>\r\n");
                // One block per opening, in list order; with an empty Openings list the heading is
                // still printed with nothing under it.
                for (int i = 0; i < fg.Openings.Count; i++)
                {
                    Opening opg = fg.Openings[i];
                    sb.Append("    <区間：" + opg.Location + ">\r\n");
                    sb.Append("      ML左 = " + opg.TraceMLleft);
                    sb.Append("      ML中 = " + opg.TraceMLmid);
                    sb.Append("      ML右 = " + opg.TraceMLright);
                    sb.Append("      QL = " + opg.TraceQL);
                    sb.Append("      MH上(+) = " + opg.MHupperPlus.ToString("0.000") + "\r\n");
                    sb.Append("      MH下(+) = " + opg.MHlowerPlus.ToString("0.000") + "\r\n");
                    sb.Append("      MH上(-) = " + opg.MHupperMinus.ToString("0.000") + "\r\n");
                    sb.Append("      MH下(-) = " + opg.MHlowerMinus.ToString("0.000") + "\r\n");
                    sb.Append("      MS上 = MH上 = " + opg.MSupper.ToString("0.000") + "\r\n");
                    sb.Append("      MS下 = ML左 + MH下 = " + opg.MSlower.ToString("0.000") + "\r\n");
                    sb.Append("      QH(+) = MH(+) / L = " + opg.QHPlus.ToString("0.000") + "\r\n");
                    sb.Append("      QH(-) = MH(-) / L = " + opg.QHMinus.ToString("0.000") + "\r\n");
                    sb.Append("      QS = QL + QH = " + opg.QS.ToString("0.000") + "\r\n");
                }
                sb.Append("  <<主筋(上)：" + fg.UpperMainBar + ">>\r\n");
                sb.Append("    ML = " + fg.BeamMLupper.ToString("0.000") + " (kN･m)    MS = " + fg.BeamMSupper.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    j = " + fg.TraceUpperJ());
                sb.Append("    atL = " + fg.TraceUpperAtl());
                sb.Append("    atS = " + fg.TraceUpperAts());
                // The governing requirement is the larger of atL and atS. For example, atL 200.0
                // and atS 250.0 take the else branch and test at against 250.0; equal values also
                // take the else branch, which gives the same number. The test is strict, so at
                // equal to the requirement falls to the NG line.
                if (fg.BeamUpperAtl > fg.BeamUpperAts)
                {
                    if (fg.BeamUpperAt > fg.BeamUpperAtl)
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ≧ " + fg.BeamUpperAtl.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ＜ " + fg.BeamUpperAtl.ToString("0.0") + " … NG\r\n");
                }
                else
                {
                    if (fg.BeamUpperAt > fg.BeamUpperAts)
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ≧ " + fg.BeamUpperAts.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ＜ " + fg.BeamUpperAts.ToString("0.0") + " … NG\r\n");
                }
                // Same selection and strict comparison as the upper bar, using the lower-bar
                // areas.
                sb.Append("  <<主筋(下)：" + fg.LowerMainBar + ">>\r\n");
                sb.Append("    ML = " + fg.BeamMLlower.ToString("0.000") + " (kN･m)    MS = " + fg.BeamMSlower.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    j = " + fg.TraceLowerJ());
                sb.Append("    atL = " + fg.TraceLowerAtl());
                sb.Append("    atS = " + fg.TraceLowerAts());
                if (fg.BeamLowerAtl > fg.BeamLowerAts)
                {
                    if (fg.BeamLowerAt > fg.BeamLowerAtl)
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ≧ " + fg.BeamLowerAtl.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ＜ " + fg.BeamLowerAtl.ToString("0.0") + " … NG\r\n");
                }
                else
                {
                    if (fg.BeamLowerAt > fg.BeamLowerAts)
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ≧ " + fg.BeamLowerAts.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ＜ " + fg.BeamLowerAts.ToString("0.0") + " … NG\r\n");
                }
                sb.Append("  <<スターラップ：" + fg.Stirrup + ">>\r\n");
                sb.Append("    QL = " + fg.BeamQL.ToString("0.000") + " (kN)    QS = " + fg.BeamQS.ToString("0.000") + " (kN)\r\n");
                // QL is multiplied by 1000 before it is compared and printed, so QL 12.345 is
                // shown and tested as 12345.0. A strictly larger bjafsL means the minimum pw of
                // 0.002 is reported; equality or less takes the formula branch, which shows pwL.
                if (fg.bjafsL > 1000f * fg.BeamQL)
                {
                    sb.Append("    b･j･α･fs(長期) = " + fg.bjafsL.ToString("0.0") + " ＞ " + (1000f * fg.BeamQL).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002\r\n");
                    sb.Append("    atL = p x b x pw = " + fg.BeamStirrupAtl.ToString("0.0") + " (mm²)\r\n");
                }
                else
                {
                    sb.Append("    b･j･α･fs(長期) = " + fg.bjafsL.ToString("0.0") + " ≦ " + (1000f * fg.BeamQL).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002 + (q - b･j･α･fs) / (0.5 * b * j * ftl) = " + fg.pwL.ToString("0.000") + "\r\n");
                    sb.Append("    atL = p x b x pw = " + fg.BeamStirrupAtl.ToString("0.0") + " (mm²)\r\n");
                }
                // The stirrup area is checked against the long-term requirement with a strict
                // comparison; the short-term check below is reported separately and does not
                // replace this result.
                if (fg.BeamStirrupAt > fg.BeamStirrupAtl)
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ≧ " + fg.BeamStirrupAtl.ToString("0.0") + " … OK\r\n");
                else
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ＜ " + fg.BeamStirrupAtl.ToString("0.0") + " … NG\r\n");

                // The short-term branch repeats the long-term logic, using QS, bjafsS, pwS and
                // BeamStirrupAts.
                if (fg.bjafsS > 1000f * fg.BeamQS)
                {
                    sb.Append("    b･j･α･fs(短期) = " + fg.bjafsS.ToString("0.0") + " ＞ " + (1000f * fg.BeamQS).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002\r\n");
                    sb.Append("    atS = p x b x pw = " + fg.BeamStirrupAts.ToString("0.0") + " (mm²)\r\n");
                }
                else
                {
                    sb.Append("    b･j･α･fs(短期) = " + fg.bjafsS.ToString("0.0") + " ≦ " + (1000f * fg.BeamQS).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002 + (q - b･j･α･fs) / (0.5 * b * j * fts) = " + fg.pwS.ToString("0.000") + "\r\n");
                    sb.Append("    atS = p x b x pw = " + fg.BeamStirrupAts.ToString("0.0") + " (mm²)\r\n");
                }
                if (fg.BeamStirrupAt > fg.BeamStirrupAts)
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ≧ " + fg.BeamStirrupAts.ToString("0.0") + " … OK\r\n");
                else
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ＜ " + fg.BeamStirrupAts.ToString("0.0") + " … NG\r\n");
                // The returned text ends with CRLF, so callers can concatenate several reports
                // directly.
                return sb.ToString();
            }
            catch (Exception e)
            {
                // Only the message text is carried into the new exception; the original is not
                // attached as its inner exception.
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".CheckFootingJiku)");
            }
        }

        /// <summary>
        /// Returns the report for a vent hole. All numbers come from the line footing the hole sits
        /// in; the hole's own bar names appear only in the header and section titles. The text is
        /// then compacted into trimmed, CR-separated lines.
        /// </summary>
        public string CheckVentHole(VentHole vh)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                // fg supplies every value in the report; vh.Footing, used in the note below,
                // contributes only its LocationAndRange text.
                Footing fg = vh.LineFooting;
                sb.Append("【" + vh.Location + "：" + vh.Code + "】 b = " + fg.b.ToString() + "(mm)" + "  D = " + fg.D.ToString() + "(mm)\r\n");
                sb.Append("  主筋(上)：" + vh.UpperMainBar + "    主筋(下)：" + vh.LowerMainBar + "    スターラップ：" + vh.Stirrup + "\r\n");
                sb.Append("  w = " + fg.TraceW() + "\r\n");
                // Both the static IgnoreUnderWall switch and this hole's IsUnderWall flag must be
                // true to print the minimum-reinforcement note; the checks that follow run the
                // same way in either case.
                if (VentHole.IgnoreUnderWall && vh.IsUnderWall)
                    sb.Append("  壁下にあるため、最小鉄筋量とする。\r\n");
                else
                    sb.Append("  基礎梁(" + vh.Footing.LocationAndRange + ")の応力を使用する。\r\n");
                sb.Append("  <<主筋(上)：" + vh.UpperMainBar + ">>\r\n");
                sb.Append("    ML = " + fg.BeamMLupper.ToString("0.000") + " (kN･m)    MS = " + fg.BeamMSupper.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    j = " + fg.TraceUpperJ());
                sb.Append("    atL = " + fg.TraceUpperAtl());
                sb.Append("    atS = " + fg.TraceUpperAts());
                // Same governing choice (larger of atL and atS) and strict OK test as in
                // CheckFootingJiku.
                if (fg.BeamUpperAtl > fg.BeamUpperAts)
                {
                    if (fg.BeamUpperAt > fg.BeamUpperAtl)
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ≧ " + fg.BeamUpperAtl.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ＜ " + fg.BeamUpperAtl.ToString("0.0") + " … NG\r\n");
                }
                else
                {
                    if (fg.BeamUpperAt > fg.BeamUpperAts)
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ≧ " + fg.BeamUpperAts.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ＜ " + fg.BeamUpperAts.ToString("0.0") + " … NG\r\n");
                }
                sb.Append("  <<主筋(下)：" + vh.LowerMainBar + ">>\r\n");
                sb.Append("    ML = " + fg.BeamMLlower.ToString("0.000") + " (kN･m)    MS = " + fg.BeamMSlower.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    j = " + fg.TraceLowerJ());
                sb.Append("    atL = " + fg.TraceLowerAtl());
                sb.Append("    atS = " + fg.TraceLowerAts());
                // Lower-bar check mirrors the upper one, using the footing's lower-bar areas.
                if (fg.BeamLowerAtl > fg.BeamLowerAts)
                {
                    if (fg.BeamLowerAt > fg.BeamLowerAtl)
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ≧ " + fg.BeamLowerAtl.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ＜ " + fg.BeamLowerAtl.ToString("0.0") + " … NG\r\n");
                }
                else
                {
                    if (fg.BeamLowerAt > fg.BeamLowerAts)
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ≧ " + fg.BeamLowerAts.ToString("0.0") + " … OK\r\n");
                    else
                        sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ＜ " + fg.BeamLowerAts.ToString("0.0") + " … NG\r\n");
                }
                sb.Append("  <<スターラップ：" + vh.Stirrup + ">>\r\n");
                sb.Append("    QL = " + fg.BeamQL.ToString("0.000") + " (kN)    QS = " + fg.BeamQS.ToString("0.000") + " (kN)\r\n");
                // QL is scaled by 1000 as in CheckFootingJiku; a strictly larger bjafsL reports
                // the minimum pw, otherwise the pwL formula.
                if (fg.bjafsL > 1000f * fg.BeamQL)
                {
                    sb.Append("    b･j･α･fs(長期) = " + fg.bjafsL.ToString("0.0") + " ＞ " + (1000f * fg.BeamQL).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002\r\n");
                    sb.Append("    atL = p x b x pw = " + fg.BeamStirrupAtl.ToString("0.0") + " (mm²)\r\n");
                }
                else
                {
                    sb.Append("    b･j･α･fs(長期) = " + fg.bjafsL.ToString("0.0") + " ≦ " + (1000f * fg.BeamQL).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002 + (q - b･j･α･fs) / (0.5 * b * j * ftl) = " + fg.pwL.ToString("0.000") + "\r\n");
                    sb.Append("    atL = p x b x pw = " + fg.BeamStirrupAtl.ToString("0.0") + " (mm²)\r\n");
                }
                if (fg.BeamStirrupAt > fg.BeamStirrupAtl)
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ≧ " + fg.BeamStirrupAtl.ToString("0.0") + " … OK\r\n");
                else
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ＜ " + fg.BeamStirrupAtl.ToString("0.0") + " … NG\r\n");
                // Short-term stirrup requirement, same branching with QS and pwS.
                if (fg.bjafsS > 1000f * fg.BeamQS)
                {
                    sb.Append("    b･j･α･fs(短期) = " + fg.bjafsS.ToString("0.0") + " ＞ " + (1000f * fg.BeamQS).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002\r\n");
                    sb.Append("    atS = p x b x pw = " + fg.BeamStirrupAts.ToString("0.0") + " (mm²)\r\n");
                }
                else
                {
                    sb.Append("    b･j･α･fs(短期) = " + fg.bjafsS.ToString("0.0") + " ≦ " + (1000f * fg.BeamQS).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002 + (q - b･j･α･fs) / (0.5 * b * j * fts) = " + fg.pwS.ToString("0.000") + "\r\n");
                    sb.Append("    atS = p x b x pw = " + fg.BeamStirrupAts.ToString("0.0") + " (mm²)\r\n");
                }
                if (fg.BeamStirrupAt > fg.BeamStirrupAts)
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ≧ " + fg.BeamStirrupAts.ToString("0.0") + " … OK\r\n");
                else
                    sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ＜ " + fg.BeamStirrupAts.ToString("0.0") + " … NG\r\n");
                // Splits on '\r', strips '\n' and surrounding spaces from each piece, drops the
                // empty ones and rejoins with a lone '\r'. This removes the indentation and blank
                // lines, including any that the Trace* strings add. For example, "  w = x\r\n
                // <<...>>\r\n" becomes "w = x\r<<...>>\r".
                string[] syori = sb.ToString().Split('\r');
                sb.Clear();
                for (int i = 0; i < syori.Length; i++)
                {
                    string stp = syori[i].Replace("\n", "").Trim();
                    if (stp != string.Empty) sb.Append(stp + "\r");
                }
                string print = sb.ToString();
                // Removes the trailing '\r'. The header line is never empty, so at least one '\r'
                // exists and Length - 1 cannot be negative.
                print = print.Substring(0, print.Length - 1);
                return print;
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".CheckVentHole)");
            }
        }

        /// <summary>
        /// Returns the slab check. Provided bar areas in each direction are compared with the
        /// required bars already looked up from the span table and stored in slb.Parameter.
        /// </summary>
        public string Check4GoSlab(SpanTable st, Slab slb)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                string stirrup1 = slb.HBar;
                string stirrup2 = slb.VBar;
                string stirrup1a = slb.HLowerBar;
                string stirrup2a = slb.VLowerBar;
                // For a single layer the lower-bar names are passed alongside the upper ones;
                // Slab.GetAt combines the pair into one area for each direction.
                float atS1 = Slab.GetAt(stirrup1, stirrup1a);
                float atS2 = Slab.GetAt(stirrup2, stirrup2a);
                string location = slb.SpanTableLocation;
                float length = slb.Object.ShortLength;
                float thickness = slb.Thickness;
                string type = "ｼﾝｸﾞﾙ配筋";
                if (slb.IsDouble) type = "ﾀﾞﾌﾞﾙ配筋";
                sb.Append("  <ｽﾗﾌﾞ " + slb.Location + "> " + slb.SizeString);
                sb.Append("  部位:" + location + "  短辺長さ:" + length.ToString() + "  底盤厚さ:" + thickness.ToString() + "(" + type + ")\r\n");
                if (!slb.IsDouble)
                    sb.Append("    横筋:" + stirrup1 + "(" + atS1.ToString("0.0") + " mm2)  縦筋:" + stirrup2 + "(" + atS2.ToString("0.0") + " mm2)\r\n");
                else
                    sb.Append("    横筋:" + stirrup1 + "," + stirrup1a + "(" + atS1.ToString("0.0") + " mm2)  縦筋:" + stirrup2 + "," + stirrup2a + "(" + atS2.ToString("0.0") + " mm2)\r\n");
                // Parameter must have at least four entries: [0] and [1] are the required bars for
                // the short and long directions, and [2] and [3] are the short length and
                // thickness keys used for the lookup. A shorter array throws, and the catch below
                // wraps the error.
                string[] syori = slb.Parameter;
                string nessarybar1 = syori[0];
                string nessarybar2 = syori[1];
                // A required bar alone gives the single-layer area; for double reinforcement the
                // same required bar is passed for both layers, so the requirement becomes that bar
                // in each layer.
                float atN1 = Slab.GetAt(nessarybar1, string.Empty);
                float atN2 = Slab.GetAt(nessarybar2, string.Empty);
                if (slb.IsDouble)
                {
                    atN1 = Slab.GetAt(nessarybar1, nessarybar1);
                    atN2 = Slab.GetAt(nessarybar2, nessarybar2);
                }
                sb.Append("    部位 = " + location + ", 短辺長さ = " + syori[2] + ", 底盤厚さ = " + syori[3] + " で表引きする。\r\n");
                sb.Append("    短辺方向必要配筋:" + nessarybar1 + "(" + atN1.ToString("0.0") + " mm2)  長辺方向必要配筋:" + nessarybar2 + "(" + atN2.ToString("0.0") + " mm2)\r\n");
                // IsLandscape swaps the pairing: horizontal bars are checked against the
                // long-direction requirement and vertical bars against the short one. Otherwise
                // horizontal is checked against short and vertical against long. These tests are
                // inclusive (≥), unlike the strict tests in the beam checks.
                if (slb.IsLandscape)
                {
                    if (atS1 >= atN2) sb.Append("    横筋鉄筋量:" + atS1.ToString("0.0") + " ≧ 長辺方向必要鉄筋量:" + atN2.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    横筋鉄筋量:" + atS1.ToString("0.0") + " ＜ 長辺方向必要鉄筋量:" + atN2.ToString("0.0") + " … NG\r\n");
                    if (atS2 >= atN1) sb.Append("    縦筋鉄筋量:" + atS2.ToString("0.0") + " ≧ 短辺方向必要鉄筋量:" + atN1.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    縦筋鉄筋量:" + atS2.ToString("0.0") + " ＜ 短辺方向必要鉄筋量:" + atN1.ToString("0.0") + " … NG\r\n");
                }
                else
                {
                    if (atS1 >= atN1) sb.Append("    横筋鉄筋量:" + atS1.ToString("0.0") + " ≧ 短辺方向必要配筋:" + atN1.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    横筋鉄筋量:" + atS1.ToString("0.0") + " ＜ 短辺方向必要配筋:" + atN1.ToString("0.0") + " … NG\r\n");
                    if (atS2 >= atN2) sb.Append("    縦筋鉄筋量:" + atS2.ToString("0.0") + " ≧ 長辺方向必要配筋:" + atN2.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    縦筋鉄筋量:" + atS2.ToString("0.0") + " ＜ 長辺方向必要配筋:" + atN2.ToString("0.0") + " … NG\r\n");
                }
                // Output ends with CRLF; unlike CheckVentHole, no compaction is applied.
                return sb.ToString();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".Check4GoSlab)");
            }
        }

         //Ｇｏチェック/////////////////////////////////////////////////////
        public string Check4GoBase(SpanTable st, Footing fg)
        {
            // Reports the base-width check from the span-table lookup stored in BaseParameter. The
            // required bar is printed but never checked; only B is compared with the required
            // width.
            try
            {
                StringBuilder sb = new StringBuilder();
                // BaseParameter needs at least nine entries: [0] required width, [1] required base
                // bar, [2]-[5] the h1, h2, soil-capacity and λ lookup keys, [6] the width from a
                // second lookup, [7] the lowering depth and [8] the width used for that second
                // lookup.
                string[] syori = fg.BaseParameter;
                // Convert.ToSingle parses with the current culture and throws on non-numeric text,
                // which the catch wraps.
                float nessaryB = Convert.ToSingle(syori[0]);
                // A numeric entry 6 overrides entry 0. For example, "450" and "600" give a
                // required width of 600, while "450" and an empty entry 6 give 450.
                if (Information.IsNumeric(syori[6])) nessaryB = Convert.ToSingle(syori[6]);
                sb.Append("【" + fg.LocationAndRange + "：" + fg.Code + "】 b = " + fg.b.ToString() + "(mm)" + "  h1 = " + fg.h1.ToString() + "(mm)" + "  h2 = " + fg.h2.ToString() + "(mm)" + "  D = " + fg.D.ToString() + "(mm)\r\n");
                sb.Append("  部位:" + fg.SpanTableLocation + "  地耐力:" + Footing.SoilCapacity.ToString() + "  λ:" + fg.Lambda.Value.ToString("0.00"));
                sb.Append("  底盤幅:" + fg.B.ToString() + "  底盤補強筋(ﾍﾞｰｽ筋):" + fg.BaseBar + "\r\n");
                // The λ span lengths are divided by 1000 for display only; λ itself is printed
                // from Lambda.Value and not recomputed.
                sb.Append("  λ = " + fg.Lambda.Formula + " 但し、Lx1=" + (fg.Lambda.Lx1 / 1000f).ToString() + ", Lx2=" + (fg.Lambda.Lx2 / 1000f).ToString());
                sb.Append(", Ly1=" + (fg.Lambda.Ly1 / 1000f).ToString() + ", Ly2=" + (fg.Lambda.Ly2 / 1000f).ToString() + "\r\n");
                sb.Append("  h1 = " + syori[2] + ", h2 = " + syori[3] + ", 部位 = " + fg.SpanTableLocation + ", 地耐力 = " + syori[4] + ", λ = " + syori[5] + " で表引きする。\r\n");

                sb.Append("  必要底盤幅;" + syori[0] + "  必要底盤補強筋(ﾍﾞｰｽ筋):" + syori[1] + "\r\n");
                // This narration depends only on entry 7 being non-empty, while the width actually
                // used was chosen by the IsNumeric test on entry 6, so the two are decided
                // independently.
                if (syori[7] != string.Empty)
                {
                    sb.Append("  天端ﾚﾍﾞﾙが下がるので下げ深さ = " + syori[7] + ", 底盤幅 = " + syori[8] + " で必要底盤幅を再度表引きする。\r\n");
                    sb.Append("  必要底盤幅;" + syori[6] + "\r\n");
                }

                // The comparison is inclusive: B equal to the required width passes.
                if (fg.B >= nessaryB)
                {
                    sb.Append("  底盤幅:" + fg.B.ToString() + " ≧ 必要底盤幅;" + nessaryB.ToString() + " … OK\r\n");
                }
                else
                {
                    sb.Append("  底盤幅:" + fg.B.ToString() + " ＜ 必要底盤幅;" + nessaryB.ToString() + " … NG\r\n");
                }
                return sb.ToString();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".Check4GoBase)");
            }
        }

        /// <summary>
        /// Reports a footing-beam check from the span table. Both main bars must reach the larger
        /// of the long-term and short-term required areas, and the stirrup pitch must not exceed
        /// Footing.StirrupPitchMax.
        /// </summary>
        public string Check4GoFooting(SpanTable st, Footing fg)
        {
            try
            {
                StringBuilder sb = new StringBuilder();
                string ub = fg.UpperMainBar;
                string lb = fg.LowerMainBar;
                string stB = fg.Stirrup;
                float atB1 = Footing.GetAt(ub);
                float atB2 = Footing.GetAt(lb);
                // The required area is the larger of the two lookups. For example, long-term 253.4
                // and short-term 397.2 give 397.2, and equal values keep the long-term figure.
                float atNL = Footing.GetAt(fg.MainBarLong);
                float atNS = Footing.GetAt(fg.MainBarShort);
                float need = atNL;
                if (atNS > atNL) need = atNS;
                // The characters from index 4 onward must parse as a number. A stirrup string of
                // four characters or fewer, or one with non-numeric text there, throws, and the
                // catch wraps the error.
                float stB2 = Convert.ToSingle(stB.Substring(4));
                // BeamParameter entries [0]-[3] are the long-term lookup keys, [4] and [5] the
                // short-term keys, [7] and [8] the Rgk lookup keys, and [9] the factored uplift
                // force; index 6 is not read here.
                string[] syori = fg.BeamParameter;

                if (fg.Type == "べた基礎")
                    sb.Append("【" + fg.LocationAndRange + "：" + fg.Code + "】 b = " + fg.b.ToString() + "(mm)" + "  h1 = " + fg.h1.ToString() + "(mm)" + "  h2 = " + fg.h2.ToString() + "(mm)" + "  D = " + fg.D.ToString() + "(mm)\r\n");
                else
                    sb.Append("【" + fg.LocationAndRange + "：" + fg.Code + "】 b = " + fg.b.ToString() + "(mm)" + "  h1 = " + fg.h1.ToString() + "(mm)" + "  h2 = " + fg.h2.ToString() + "(mm)" + "  D = " + fg.D.ToString() + "(mm)" + "  B = " + fg.B.ToString() + "(mm)\r\n");
                sb.Append("  部位:" + fg.SpanTableLocation + "  ｽﾊﾟﾝ:" + fg.SpanL.ToString() + "  λ:" + fg.Lambda.Value.ToString("0.00") + "\r\n");
                sb.Append("  λ = " + fg.Lambda.Formula + " 但し、Lx1=" + (fg.Lambda.Lx1 / 1000f).ToString() + ", Lx2=" + (fg.Lambda.Lx2 / 1000f).ToString());
                sb.Append(", Ly1=" + (fg.Lambda.Ly1 / 1000f).ToString() + ", Ly2=" + (fg.Lambda.Ly2 / 1000f).ToString() + "\r\n");
                sb.Append("  主筋(上):" + fg.UpperMainBar + "  主筋(下):" + fg.LowerMainBar + "  スターラップ:" + fg.Stirrup + "\r\n");
                sb.Append("  <<長期の検討>>\r\n");
                sb.Append("    h1 = " + syori[0] + ", h2 = " + syori[1] + ", ｽﾊﾟﾝ = " + syori[2] + ", λ = " + syori[3] + " で表引きする。\r\n");
                sb.Append("    必要配筋:" + fg.MainBarLong + "(" + Footing.GetAt(fg.MainBarLong).ToString() + " mm2)\r\n");
                sb.Append("  <<短期の検討>>\r\n");
                // An empty MainBarShort means the short-term case does not apply, so the text says
                // the long-term requirement is used; the comparisons below still use need as
                // computed above.
                if (fg.MainBarShort != string.Empty)
                {
                    // BeamType "端部" reads its uplift directly. Every other type reports an Rgk
                    // lookup first; "中間1" prints the wall-present wording and any other value
                    // prints the orthogonal-wall wording.
                    if (fg.BeamType == "端部")
                    {
                        sb.Append("    本基礎梁は一端から中間部または他端にわたって1階耐力壁が載る基礎梁に分類される。\r\n");
                        sb.Append("    耐力壁柱脚引抜力 = " + fg.Nc.ToString() + "(kN)  耐力壁長さ = " + fg.Lw.ToString() + "(mm)ゆえ、\r\n");
                        sb.Append("    引抜力 = " + syori[4] + "  耐力壁長さ = " + syori[5] + "で表引きする。\r\n");
                        sb.Append("    必要配筋:" + fg.MainBarShort + "(" + Footing.GetAt(fg.MainBarShort).ToString() + " mm2)\r\n");
                    }
                    else
                    {
                        if (fg.BeamType == "中間1")
                            sb.Append("    本基礎梁は一端から中間部または他端にわたって1階耐力壁が載る基礎梁以外の基礎梁に分類される(耐力壁有り)。\r\n");
                        else
                            sb.Append("    本基礎梁は一端から中間部または他端にわたって1階耐力壁が載る基礎梁以外の基礎梁に分類される(直交耐力壁有り)。\r\n");
                        sb.Append("    耐力壁柱脚引抜力 = " + fg.Nc.ToString() + "(kN)  耐力壁長さ = " + fg.Lw.ToString() + "(mm)");
                        sb.Append("  ｽﾊﾟﾝ = " + fg.SpanS.ToString() + "(mm)\r\n");
                        sb.Append("    ｽﾊﾟﾝ = " + syori[7] + "  荷重位置 = " + syori[8] + "でRgkを表引きすると、Rgk = " + fg.Rgk.ToString() + "\r\n");
                        sb.Append("    引抜力 = Rgk x " + fg.Nc.ToString() + " = " + syori[9] + "(kN)\r\n");
                        sb.Append("    引抜力 = " + syori[4] + "  耐力壁長さ = " + syori[5] + "で表引きする。\r\n");
                        sb.Append("    必要配筋:" + fg.MainBarShort + "(" + Footing.GetAt(fg.MainBarShort).ToString() + " mm2)\r\n");
                    }
                    // This explanation follows the same rule as need above: on a tie the long-term
                    // value is named.
                    if (atNL >= atNS)
                    {
                        sb.Append("  長期の必要鉄筋量:" + atNL.ToString() + " ≧ 短期の必要鉄筋量:" + atNS.ToString() + " ゆえ\r\n");
                        sb.Append("  必要鉄筋量:" + atNL.ToString() + " (mm2)\r\n");
                    }
                    else
                    {
                        sb.Append("  長期の必要鉄筋量:" + atNL.ToString() + " ＜ 短期の必要鉄筋量:" + atNS.ToString() + " ゆえ\r\n");
                        sb.Append("  必要鉄筋量:" + atNS.ToString() + " (mm2)\r\n");
                    }
                }
                else
                {
                    sb.Append("    本基礎梁は短期の検討対象外であるため長期の必要配筋を使用する。\r\n");
                }
                // Both main bars are tested against the same need, inclusively; either one can
                // fail on its own.
                if (atB1 >= need)
                    sb.Append("  主筋(上)鉄筋量:" + atB1.ToString() + " ≧ 必要鉄筋量:" + need.ToString() + " … OK\r\n");
                else
                    sb.Append("  主筋(上)鉄筋量:" + atB1.ToString() + " ＜ 必要鉄筋量:" + need.ToString() + " … NG\r\n");
                if (atB2 >= need)
                    sb.Append("  主筋(下)鉄筋量:" + atB2.ToString() + " ≧ 必要鉄筋量:" + need.ToString() + " … OK\r\n");
                else
                    sb.Append("  主筋(下)鉄筋量:" + atB2.ToString() + " ＜ 必要鉄筋量:" + need.ToString() + " … NG\r\n");
                // The pitch parsed from the stirrup string passes when it is at or below the
                // static maximum.
                if (stB2 <= Footing.StirrupPitchMax)
                    sb.Append("  ｽﾀｰﾗｯﾌﾟﾋﾟｯﾁ:" + stB2.ToString() + " ≦ 最大ﾋﾟｯﾁ:" + Footing.StirrupPitchMax.ToString() + " … OK\r\n");
                else
                    sb.Append("  ｽﾀｰﾗｯﾌﾟﾋﾟｯﾁ:" + stB2.ToString() + " ＞ 最大ﾋﾟｯﾁ:" + Footing.StirrupPitchMax.ToString() + " … NG\r\n");
                return sb.ToString();
            }
            catch (Exception e)
            {
                throw new ApplicationException(e.Message + "(" + m_ClassName + ".Check4GoFooting)");
            }
        }
    }
}
