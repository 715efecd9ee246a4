/*
 * Builds the plain-text calculation sheets for foundation checks from values already held on
 * Footing objects and on this class's story data. CheckBase covers a list of footings in three
 * parts: long-term bearing pressure, overturning with short-term bearing pressure, and base-slab
 * reinforcement. CheckFooting covers one footing's beam: opening stresses, main bars, stirrups
 * and, when flagged, torsion. Neither method computes the design values; both read properties and
 * Trace* strings from Footing and Opening and print OK or NG against them. Both finish by
 * collapsing blank lines and rethrowing any failure as an ApplicationException tagged with the
 * method name.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;

namespace FootingDesigner {
    public partial class Fd : IDisposable {
        /// <summary>
        /// 基礎の検討結果をテキストして返す
        /// </summary>
        /// <param name="lstFooting"></param>
        /// <returns></returns>
        public string CheckBase(List<Footing> lstFooting) {
            // Any exception in the whole build, including index errors from the story arrays
            // below, is caught at the end and rethrown with this method's name appended to the
            // message.
            try {
                StringBuilder sb = new StringBuilder();

                // Only footings whose IsRectBeam is false are reported, and all three sections
                // iterate this filtered list or a subset of it, so rect-beam footings never appear
                // in this sheet.
                List<Footing> lstBeam = lstFooting.FindAll(f => (f.IsRectBeam == false));

                // The legend lines are appended without their own line breaks until the "\r\n" at
                // the end of each group, so each group prints as one long line.
                sb.Append("<<長期の検討>>\r\n");
                sb.Append("（凡例）\r\n");
                sb.Append("   fe：長期地耐力(kN/m²)");
                sb.Append("    L：基礎長さ(mm)");
                sb.Append("    b：立上り幅(mm)");
                sb.Append("    D：梁せい(mm)");
                sb.Append("    t：ベース厚(mm)");
                sb.Append("    B：ベース幅(mm)\r\n");
                sb.Append("   Af：ベース面積(m²)");
                sb.Append("   Nl：長期軸力(kN)");
                sb.Append("   Wy：１階床荷重(kN)");
                sb.Append("   Wf：基礎自重(kN)");
                sb.Append("   Wd：埋戻し重量(kN)");
                sb.Append("   σ：長期接地圧(kN/m²)\r\n");
                sb.Append("\r\n");
                // The same Footing.SoilCapacity printed here is the limit used in every long-term
                // check below, so the legend and the checks always agree.
                sb.Append("  fe = " + Footing.SoilCapacity.ToString() + " (kN/m²)\r\n");
                // Writes one block per filtered footing: its dimensions, then the four load terms,
                // then the long-term pressure check.
                for (int i = 0; i < lstBeam.Count; i++) {
                    Footing fg = lstBeam[i];

                    sb.Append("  <" + fg.LocationAndRange + ">");
                    sb.Append("    L = " + fg.Length.ToString("0 (mm)") + "\r\n");
                    sb.Append("    b = " + fg.b.ToString("0 (mm)"));
                    sb.Append("    D = " + fg.D.ToString("0 (mm)"));
                    sb.Append("    t = " + fg.t.ToString("0 (mm)"));
                    sb.Append("    B = " + fg.B.ToString("0 (mm)"));
                    sb.Append("    Af = " + fg.Af.ToString("0.000 (m²)") + "\r\n");
                    sb.Append("    ■軸力・立上り部重量・１階床荷重  ※床荷重の負担幅 = " + fg.LoadShareWidth.ToString("0.0 (mm)") + "\r\n");
                    sb.Append("      Nl = " + fg.TraceNl() + "\r\n");
                    sb.Append("      Wy = " + fg.WySum.ToString("0.000 (kN)") + "\r\n");
                    sb.Append("      Wf = " + fg.TraceWf() + "\r\n");
                    sb.Append("      Wd = " + fg.TraceWd() + "\r\n");
                    sb.Append("\r\n");
                    sb.Append("    ■長期接地圧\r\n");
                    // Equality passes. For example, with a capacity of 30 and GpLong of 30.0 the
                    // line reads "30.0 ≦ 30 … OK"; with 30.04 it is NG but still prints "30.0 ＞
                    // 30" because of the "0.0" format.
                    if (fg.GpLong <= Footing.SoilCapacity) {
                        sb.Append("      σ = (Nl + Wy + Wf + Wd) / Af = " + fg.GpLong.ToString("0.0") + " ≦ " + Footing.SoilCapacity.ToString() + " (kN/m²) … OK\r\n");
                    } else {
                        sb.Append("      σ = (Nl + Wy + Wf + Wd) / Af = " + fg.GpLong.ToString("0.0") + " ＞ " + Footing.SoilCapacity.ToString() + " (kN/m²) … NG\r\n");
                    }
                    sb.Append("\r\n");
                }

                // The overturning legend states the height rule applied in the loops below: upper
                // stories use their story height, and the first story adds the floor level and the
                // embedment depth.
                sb.Append("<<転倒及び短期の検討>>\r\n");
                sb.Append("（凡例）\r\n");
                sb.Append("    MtQ：地震力による転倒ﾓｰﾒﾝﾄ(kN･m) = Σ(Pe x h) ※2階以上のhは階高を、1階のhは「1階階高 + 1階構造床高 + 根入深さ」として算定\r\n");
                sb.Append("    MtW：風圧力による転倒ﾓｰﾒﾝﾄ(kN･m) = Σ(Pw x h) ※2階以上のhは階高を、1階のhは「1階階高 + 1階構造床高 + 根入深さ」として算定\r\n");
                sb.Append("     Mt：検討に使用する転倒ﾓｰﾒﾝﾄ(kN･m) ※MtQ, MtWのうち大きい値\r\n");
                sb.Append("      Z：基礎配置断面係数(m³)");
                sb.Append("      I：基礎配置断面二次ﾓｰﾒﾝﾄ(m⁴)");
                sb.Append("      d：図芯～ﾍﾞｰｽ外端(m)\r\n");
                sb.Append("   Δσ：短期接地圧増分(kN/m²)");
                sb.Append("     σ：長期接地圧(kN/m²)");
                sb.Append("    σS：短期接地圧(kN/m²)\r\n");
                sb.Append("\r\n");

                sb.Append("  ■短期の検討\r\n");
                // A penthouse counts as one more story, so m_QuakeX/Y, m_WindX/Y and m_FloorHeight
                // must each hold at least floor_count entries, or the loops below throw and are
                // rethrown as ApplicationException.
                int floor_count = m_NofStories;
                if (m_HasPentHouse == true) floor_count++;

                // The footings chosen here feed both the second-moment trace and the per-footing
                // short-term checks.
                List<Footing> lstVert = null;
                // Only the exact string "X" selects the X direction; any other value, including
                // null, falls through to the Y branch.
                if (Footing.ShortDirection == "X") {
                    lstVert = lstBeam.FindAll(f => (f.IsVertical == true));
                    // The plan length is converted from millimetres to metres by dividing by
                    // 1000f, matching the metre units in the legend.
                    sb.Append("  X方向の転倒の検討を行う。(L = " + (Footing.Outline.MaxSize.Width / 1000f).ToString() + ")\r\n");
                    sb.Append("  MtQ = ");
                    // Counting down prints the top story first. For floor_count = 2 the line reads
                    // "Q1 x h1 + Q0 x (h0 + FL + depth) = MtQ".
                    for (int i = floor_count - 1; i >= 0; i--) {
                        // Every story above the first prints one term followed by " + ", so the
                        // expression only closes at index 0.
                        if (i > 0) sb.Append(m_QuakeX[i].ToString("0.0") + " x " + (m_FloorHeight[i] / 1000f).ToString() + " + ");
                        else {
                            // Index 0 is always printed last, and it is the only term that prints
                            // the closing "=" and total, so the expression is left open if
                            // floor_count is 0.
                            sb.Append(m_QuakeX[i].ToString("0.0") + " x (");
                            sb.Append((m_FloorHeight[i] / 1000f).ToString() + " + ");
                            sb.Append((m_FloorLevel / 1000f).ToString() + " + ");
                            sb.Append((Footing.StandardDepth / 1000f).ToString() + ") = ");
                            // The total is read from Footing.MtQuake; this method does not sum the
                            // printed terms itself.
                            sb.Append(Footing.MtQuake.ToString("0.0") + " (kN･m)\r\n");
                        }
                    }
                    // The wind moment is written with the same top-down term pattern, using the
                    // wind forces and Footing.MtWind.
                    sb.Append("  MtW = ");
                    for (int i = floor_count - 1; i >= 0; i--) {
                        if (i > 0) sb.Append(m_WindX[i].ToString("0.0") + " x " + (m_FloorHeight[i] / 1000f).ToString() + " + ");
                        else {
                            sb.Append(m_WindX[i].ToString("0.0") + " x (");
                            sb.Append((m_FloorHeight[i] / 1000f).ToString() + " + ");
                            sb.Append((m_FloorLevel / 1000f).ToString() + " + ");
                            sb.Append((Footing.StandardDepth / 1000f).ToString() + ") = ");
                            sb.Append(Footing.MtWind.ToString("0.0") + " (kN･m)\r\n");
                        }
                    }
                } else {
                    // The Y branch mirrors the X branch, but selects footings with IsHorizontal
                    // set, uses the outline height, and reads the Y-direction force arrays.
                    lstVert = lstBeam.FindAll(f => (f.IsHorizontal == true));
                    sb.Append("  Y方向の転倒の検討を行う。(L = " + (Footing.Outline.MaxSize.Height / 1000f).ToString() + ")\r\n");
                    sb.Append("  MtQ = ");
                    for (int i = floor_count - 1; i >= 0; i--) {
                        if (i > 0) sb.Append(m_QuakeY[i].ToString("0.0") + " x " + (m_FloorHeight[i] / 1000f).ToString() + " + ");
                        else {
                            sb.Append(m_QuakeY[i].ToString("0.0") + " x (");
                            sb.Append((m_FloorHeight[i] / 1000f).ToString() + " + ");
                            sb.Append((m_FloorLevel / 1000f).ToString() + " + ");
                            sb.Append((Footing.StandardDepth / 1000f).ToString() + ") = ");
                            sb.Append(Footing.MtQuake.ToString("0.0") + " (kN･m)\r\n");
                        }
                    }
                    sb.Append("  MtW = ");
                    for (int i = floor_count - 1; i >= 0; i--) {
                        if (i > 0) sb.Append(m_WindY[i].ToString("0.0") + " x " + (m_FloorHeight[i] / 1000f).ToString() + " + ");
                        else {
                            sb.Append(m_WindY[i].ToString("0.0") + " x (");
                            sb.Append((m_FloorHeight[i] / 1000f).ToString() + " + ");
                            sb.Append((m_FloorLevel / 1000f).ToString() + " + ");
                            sb.Append((Footing.StandardDepth / 1000f).ToString() + ") = ");
                            sb.Append(Footing.MtWind.ToString("0.0") + " (kN･m)\r\n");
                        }
                    }
                }
                // A tie goes to the wind message, because only a strictly larger earthquake moment
                // selects the earthquake text.
                if (Footing.MtQuake > Footing.MtWind) sb.Append("  MtQ > MtW なので地震時の転倒ﾓｰﾒﾝﾄを採用する\r\n");
                else sb.Append("  MtW > MtQ なので風圧時の転倒ﾓｰﾒﾝﾄを採用する\r\n");
                // The governing moment printed here is taken from Footing.Mt, not from the
                // comparison above.
                sb.Append("  Mt = " + Footing.Mt.ToString("0.0") + " (kN･m)\r\n");
                sb.Append("  I = " + Footing.TraceIxy(lstVert));
                // Only footings along the check direction get a short-term block; their long-term
                // σ is repeated so that σS = σ + Δσ can be read in place.
                for (int i = 0; i < lstVert.Count; i++) {
                    Footing fg = lstVert[i];

                    sb.Append("  <" + fg.LocationAndRange + ">");
                    sb.Append("    L = " + fg.Length.ToString("0 (mm)") + "\r\n");
                    sb.Append("    b = " + fg.b.ToString("0 (mm)"));
                    sb.Append("    D = " + fg.D.ToString("0 (mm)"));
                    sb.Append("    t = " + fg.t.ToString("0 (mm)"));
                    sb.Append("    B = " + fg.B.ToString("0 (mm)"));
                    sb.Append("    Af = " + fg.Af.ToString("0.000 (m²)") + "\r\n");
                    sb.Append("    σ = " + fg.GpLong.ToString("0.0 (kN/m²)") + "\r\n");
                    sb.Append("\r\n");
                    // Z is derived as the shared sum IxySum divided by this footing's distance to
                    // the base edge. For example, 2.400 / 4.000 gives a printed Z of 0.6.
                    sb.Append("    Z = I / d = " + Footing.IxySum.ToString("0.000") + " / " + fg.OuterDistance.ToString("0.000") + " = " + fg.Zxy.ToString("0.0 (m³)\r\n"));
                    sb.Append("    Δσ = Mt / Z = " + Footing.Mt.ToString("0.000") + " / " + fg.Zxy.ToString("0.000") + " = " + fg.Wh.ToString("0.0 (kN/m²)\r\n"));
                    // The short-term limit is twice fe. With fe = 30, a σS of 60.0 passes as "≦
                    // 60" and 60.1 fails as NG.
                    if (fg.GpShort <= 2 * Footing.SoilCapacity) sb.Append("    σS = σ + Δσ = " + fg.GpShort.ToString("0.0") + " ≦ " + (2 * Footing.SoilCapacity).ToString() + " (kN/m²) … OK\r\n");
                    else sb.Append("    σS = σ + Δσ = " + fg.GpShort.ToString("0.0") + " ＞ " + (2 * Footing.SoilCapacity).ToString() + " (kN/m²) … NG\r\n");
                    sb.Append("\r\n");
                }

                // Per footing, this section prints the provided base bar, the derived reactions,
                // moments and shears, and then the steel-area and perimeter checks.
                sb.Append("<<ﾍﾞｰｽ筋の検討>>\r\n");
                sb.Append("（凡例）\r\n");
                sb.Append("   σ：長期接地圧(kN/m²)    σS：短期接地圧(kN/m²)    Wfu：地中の基礎自重(kN)    Wd：埋戻し重量(kN)    Af：ﾍﾞｰｽ面積(m²)\r\n");
                sb.Append("   σL'：ﾍﾞｰｽ検討用長期設計用地反力(kN/m²)  ※σL' = σ - (Wfu + Wd) / Af \r\n");
                sb.Append("   σS'：ﾍﾞｰｽ検討用短期設計用地反力(kN/m²)  ※σS' = σS - (Wfu + Wd) / Af \r\n");
                sb.Append("   ML：長期曲げﾓｰﾒﾝﾄ(kN･m)    MS：短期曲げﾓｰﾒﾝﾄ(kN･m)    QL：長期せん断力(kN)    QS：短期せん断力(kN)    j：応力中心間距離(mm)\r\n");
                sb.Append("   at：必要鉄筋量(mm²)    atL：長期曲げで決まる必要鉄筋量(mm²)    atS：短期曲げで決まる必要鉄筋量(mm²)\r\n");
                sb.Append("   cl：必要周長(mm)    clL：長期せん断で決まる必要周長(mm)    clS：短期せん断で決まる必要周長(mm)\r\n");
                for (int i = 0; i < lstBeam.Count; i++) {
                    Footing fg = lstBeam[i];

                    sb.Append("  <" + fg.LocationAndRange + ">  ");
                    // BaseAt and BaseCl are the amounts provided by BaseBar, and they are what the
                    // required values are checked against below.
                    sb.Append(fg.BaseBar + "：鉄筋量 = " + fg.BaseAt.ToString("0.0") + "(mm²), 周長 = " + fg.BaseCl.ToString("0.0") + "(mm)\r\n");
                    sb.Append("    σL' = " + fg.TraceBaseSigmaL());
                    sb.Append("    σS' = " + fg.TraceBaseSigmaS());
                    sb.Append("    ML = " + fg.TraceBaseML());
                    sb.Append("    MS = " + fg.TraceBaseMS());
                    sb.Append("    QL = " + fg.TraceBaseQL());
                    sb.Append("    QS = " + fg.TraceBaseQS());
                    sb.Append("    j = " + fg.TraceBaseJ());
                    sb.Append("    atL = " + fg.TraceBaseAtl());
                    sb.Append("    atS = " + fg.TraceBaseAts());
                    // The larger of the long-term and short-term required areas governs; on a tie
                    // the short-term value is shown.
                    if (fg.BaseAtl > fg.BaseAts) sb.Append("    atL > atS ゆえ at = " + fg.BaseAtl.ToString("0.0") + " (mm²)\r\n");
                    else sb.Append("    atS > atL ゆえ at = " + fg.BaseAts.ToString("0.0") + " (mm²)\r\n");
                    sb.Append("    clL = " + fg.TraceBaseCll());
                    sb.Append("    clS = " + fg.TraceBaseCls());
                    if (fg.BaseCll > fg.BaseCls) sb.Append("    clL > clS ゆえ cl = " + fg.BaseCll.ToString("0.0") + " (mm)\r\n");
                    else sb.Append("    clS > clL ゆえ cl = " + fg.BaseCls.ToString("0.0") + " (mm)\r\n");
                    // This check repeats the governing choice made above, and the provided area
                    // must strictly exceed the requirement, so an exact match prints "≦ … NG".
                    if (fg.BaseAtl > fg.BaseAts) {
                        if (fg.BaseAt > fg.BaseAtl) sb.Append("    at(" + fg.BaseBar + ") = " + fg.BaseAt.ToString("0.0") + " ＞ " + fg.BaseAtl.ToString("0.0") + " … OK\r\n");
                        else sb.Append("    at(" + fg.BaseBar + ") = " + fg.BaseAt.ToString("0.0") + " ≦ " + fg.BaseAtl.ToString("0.0") + " … NG\r\n");
                    } else {
                        if (fg.BaseAt > fg.BaseAts) sb.Append("    at(" + fg.BaseBar + ") = " + fg.BaseAt.ToString("0.0") + " ＞ " + fg.BaseAts.ToString("0.0") + " … OK\r\n");
                        else sb.Append("    at(" + fg.BaseBar + ") = " + fg.BaseAt.ToString("0.0") + " ≦ " + fg.BaseAts.ToString("0.0") + " … NG\r\n");
                    }
                    // The bond perimeter is checked the same way: the larger of clL and clS
                    // governs, a tie goes to short-term, and strict excess is needed for OK.
                    if (fg.BaseCll > fg.BaseCls) {
                        if (fg.BaseCl > fg.BaseCll) sb.Append("    cl(" + fg.BaseBar + ") = " + fg.BaseCl.ToString("0.0") + " ＞ " + fg.BaseCll.ToString("0.0") + " … OK\r\n");
                        else sb.Append("    cl(" + fg.BaseBar + ") = " + fg.BaseCl.ToString("0.0") + " ≦ " + fg.BaseCll.ToString("0.0") + " … NG\r\n");
                    } else {
                        if (fg.BaseCl > fg.BaseCls) sb.Append("    cl(" + fg.BaseBar + ") = " + fg.BaseCl.ToString("0.0") + " ＞ " + fg.BaseCls.ToString("0.0") + " … OK\r\n");
                        else sb.Append("    cl(" + fg.BaseBar + ") = " + fg.BaseCl.ToString("0.0") + " ≦ " + fg.BaseCls.ToString("0.0") + " … NG\r\n");
                    }
                }
                
                // 最後に、空行を削除する
                string[] lines = sb.ToString().Split('\r');
                // The builder is reused to reassemble the text after it has been split on '\r'.
                sb.Clear();
                for (int i = 0; i < lines.Length; i++) {
                    // Removing '\n' and trimming each piece drops every indent added above as well
                    // as blank lines, and the kept lines are rejoined with a lone '\r' rather than
                    // "\r\n".
                    string line = lines[i].Replace("\n", "").Trim();
                    if (line != string.Empty) sb.Append(line + "\r");
                }
                string s = sb.ToString();
                // This drops the trailing '\r'. The section headers guarantee at least one kept
                // line, so the string is never empty here.
                s = s.Substring(0, s.Length - 1); // 最後の改行を削除する

                return s;
            } catch (Exception ex) {
                // Only the message text is carried over into the new exception; the original
                // exception object is not attached.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".CheckBase)");
            }
        }

        /// <summary>
        /// 引数の基礎についての検討結果をテキストで返す
        /// </summary>
        /// <param name="fg"></param>
        /// <returns></returns>
        public string CheckFooting(Footing fg) {
            // Failures are rethrown with this method's name appended, in the same way as in
            // CheckBase.
            try {
                StringBuilder sb = new StringBuilder();

                // A footing whose Type is "べた基礎" omits the base width B from the header line;
                // every other type prints it.
                if (fg.Type == "べた基礎") sb.Append("【" + fg.LocationAndRange + "：" + fg.Code + "】 b = " + fg.b.ToString() + "(mm)  D = " + fg.D.ToString() + "(mm)\r\n");
                else sb.Append("【" + fg.LocationAndRange + "：" + fg.Code + "】 b = " + fg.b.ToString() + "(mm)  D = " + fg.D.ToString() + "(mm)  B = " + fg.B.ToString() + "(mm)\r\n");
                sb.Append("  主筋(上)：" + fg.UpperMainBar + "    主筋(下)：" + fg.LowerMainBar + "    スターラップ：" + fg.Stirrup + "\r\n");
                // The w line comes entirely from fg.TraceW.
                sb.Append("  w = " + fg.TraceW() + "\r\n");

                // When Result already holds text, that text is returned in place of the
                // calculation. Substring(1) drops its first character, and this path skips the
                // blank-line cleanup, so the returned text keeps its "\r\n" breaks and
                // indentation.
                if (fg.Result.Length > 0) {
                    sb.Append("\r\n");
                    sb.Append(fg.Result.ToString().Substring(1));
                    return sb.ToString();
                }

                // With no openings, the method returns just the header lines and a minimum-section
                // note, and this path also skips the cleanup at the end.
                if (fg.Openings.Count == 0) {
                    sb.Append("  検討すべき開口部が無いため、最小断面とする。\r\n");
                    return sb.ToString();
                }

                // 偏心基礎が近くにある場合は、ねじりモーメントが発生しているので、それを付加する
                if (fg.EccentricFooting != null && fg.Mn > 0) {
                    Footing eccFooting = fg.EccentricFooting;
                    // mn2 is recomputed from the neighbouring eccentric footing using the same
                    // product and the 1000000000 divisor that the printed formula shows.
                    float mn2 = eccFooting.SigmaE * eccFooting.B * eccFooting.e * eccFooting.MaxSpan / 1000000000f;
                    sb.Append("  偏心基礎(" + eccFooting.LocationAndRange + ")からのねじりモーメント（Mn）を付加して検討を行う。\r\n");
                    // This chooses which formula to print: if fg.Mn is within 0.1 of half of mn2,
                    // the halved form is shown. For example, mn2 = 4.0 and Mn = 2.03 print "/ 2",
                    // while Mn = 4.0 prints the full product.
                    if (Math.Abs(fg.Mn - mn2 / 2) < 0.1f) {
                        sb.Append("  Mn = (σe x B x e x L) / 2 = (" + eccFooting.SigmaE.ToString("0.000") + " x " + eccFooting.B.ToString() + " x " + eccFooting.e.ToString() + " x " + eccFooting.MaxSpan.ToString() + " / 1000000000) / 2 = " + fg.Mn.ToString("0.000") + " (kN･m)\r\n");
                    } else {
                        sb.Append("  Mn = σe x B x e x L = " + eccFooting.SigmaE.ToString("0.000") + " x " + eccFooting.B.ToString() + " x " + eccFooting.e.ToString() + " x " + eccFooting.MaxSpan.ToString() + " / 1000000000 = " + fg.Mn.ToString("0.000") + " (kN･m)\r\n");
                    }
                    sb.Append("  σe…設計用地反力, B…ベース幅, e…偏心距離, L…負担長さ\r\n");
                }

                sb.Append("  <<開口部の応力>>\r\n");
                // Each opening's trace strings are appended with no line break added here, so the
                // lines of output come from the Trace properties themselves.
                for (int i = 0; i < fg.Openings.Count; i++) {
                    Opening opg = fg.Openings[i];
                    sb.Append("    <開口部：" + opg.Location + ">\r\n");
                    sb.Append("      ML左 = " + opg.TraceMLleft);
                    sb.Append("      ML右 = " + opg.TraceMLright);
                    sb.Append("      ML中 = " + opg.TraceMLmid);
                    sb.Append("      QL = " + opg.TraceQL);
                    sb.Append("      MH左 = " + opg.TraceMHleft);
                    sb.Append("      MH右 = " + opg.TraceMHright);
                    sb.Append("      QH = " + opg.TraceQH);
                    sb.Append("      MF左 = " + opg.TraceMFleft);
                    sb.Append("      MF右 = " + opg.TraceMFright);
                    sb.Append("      MS左 = " + opg.TraceMSleft);
                    sb.Append("      MS右 = " + opg.TraceMSright);
                    sb.Append("      QS = " + opg.TraceQS);
                }

                // The upper main bars are checked as for the base bars in CheckBase, but the NG
                // lines print "＜" and the OK lines print "≧", even though OK still requires
                // strictly greater.
                sb.Append("  <<主筋(上)：" + fg.UpperMainBar + ">>\r\n");
                sb.Append("    ML = " + fg.BeamMLupper.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    MS = " + fg.BeamMSupper.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    j = " + fg.TraceUpperJ());
                sb.Append("    atL = " + fg.TraceUpperAtl());
                sb.Append("    atS = " + fg.TraceUpperAts());
                // The larger of atL and atS governs, and a tie uses atS.
                if (fg.BeamUpperAtl > fg.BeamUpperAts) {
                    if (fg.BeamUpperAt > fg.BeamUpperAtl) sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ≧ " + fg.BeamUpperAtl.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ＜ " + fg.BeamUpperAtl.ToString("0.0") + " … NG\r\n");
                } else {
                    if (fg.BeamUpperAt > fg.BeamUpperAts) sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ≧ " + fg.BeamUpperAts.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    at (" + fg.UpperMainBar + ") = " + fg.BeamUpperAt.ToString("0.0") + " ＜ " + fg.BeamUpperAts.ToString("0.0") + " … NG\r\n");
                }

                // The lower main bars use the same governing and strict-excess rules as the upper
                // bars.
                sb.Append("  <<主筋(下)：" + fg.LowerMainBar + ">>\r\n");
                sb.Append("    ML = " + fg.BeamMLlower.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    MS = " + fg.BeamMSlower.ToString("0.000") + " (kN･m)\r\n");
                sb.Append("    j = " + fg.TraceLowerJ());
                sb.Append("    atL = " + fg.TraceLowerAtl());
                sb.Append("    atS = " + fg.TraceLowerAts());
                if (fg.BeamLowerAtl > fg.BeamLowerAts) {
                    if (fg.BeamLowerAt > fg.BeamLowerAtl) sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ≧ " + fg.BeamLowerAtl.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ＜ " + fg.BeamLowerAtl.ToString("0.0") + " … NG\r\n");
                } else {
                    if (fg.BeamLowerAt > fg.BeamLowerAts) sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ≧ " + fg.BeamLowerAts.ToString("0.0") + " … OK\r\n");
                    else sb.Append("    at (" + fg.LowerMainBar + ") = " + fg.BeamLowerAt.ToString("0.0") + " ＜ " + fg.BeamLowerAts.ToString("0.0") + " … NG\r\n");
                }

                // For the stirrups, each duration is checked on its own against its own required
                // area, rather than only the larger of the two.
                sb.Append("  <<スターラップ：" + fg.Stirrup + ">>\r\n");
                sb.Append("    QL = " + fg.BeamQL.ToString("0.000") + " (kN)    QS = " + fg.BeamQS.ToString("0.000") + " (kN)\r\n");
                // BeamQL is printed in kN and scaled by 1000 for this comparison. Only a strictly
                // larger bjafsL prints the minimum ratio pw = 0.002; otherwise pwL is shown with
                // its formula.
                if (fg.bjafsL > 1000 * fg.BeamQL) {
                    sb.Append("    b･j･α･fs(長期) = " + fg.bjafsL.ToString("0.0") + " ＞ " + (1000 * fg.BeamQL).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002\r\n");
                    sb.Append("    atL = p x b x pw = " + fg.BeamStirrupAtl.ToString("0.0") + " (mm²)\r\n");
                } else {
                    sb.Append("    b･j･α･fs(長期) = " + fg.bjafsL.ToString("0.0") + " ≦ " + (1000 * fg.BeamQL).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002 + (q - b･j･α･fs) / (0.5 * b * j * ftl) = " + fg.pwL.ToString("0.000") + "\r\n");
                    sb.Append("    atL = p x b x pw = " + fg.BeamStirrupAtl.ToString("0.0") + " (mm²)\r\n");
                }
                // An equal provided and required area prints "＜ … NG", because OK requires
                // strictly greater.
                if (fg.BeamStirrupAt > fg.BeamStirrupAtl) sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ≧ " + fg.BeamStirrupAtl.ToString("0.0") + " … OK\r\n");
                else sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ＜ " + fg.BeamStirrupAtl.ToString("0.0") + " … NG\r\n");
                // The short-term shear follows the same pattern as the long-term one, using
                // bjafsS, BeamQS and pwS.
                if (fg.bjafsS > 1000 * fg.BeamQS) {
                    sb.Append("    b･j･α･fs(短期) = " + fg.bjafsS.ToString("0.0") + " ＞ " + (1000 * fg.BeamQS).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002\r\n");
                    sb.Append("    atS = p x b x pw = " + fg.BeamStirrupAts.ToString("0.0") + " (mm²)\r\n");
                } else {
                    sb.Append("    b･j･α･fs(短期) = " + fg.bjafsS.ToString("0.0") + " ≦ " + (1000 * fg.BeamQS).ToString("0.0") + " → ");
                    sb.Append("pw = 0.002 + (q - b･j･α･fs) / (0.5 * b * j * fts) = " + fg.pwS.ToString("0.000") + "\r\n");
                    sb.Append("    atS = p x b x pw = " + fg.BeamStirrupAts.ToString("0.0") + " (mm²)\r\n");
                }
                if (fg.BeamStirrupAt > fg.BeamStirrupAts) sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ≧ " + fg.BeamStirrupAts.ToString("0.0") + " … OK\r\n");
                else sb.Append("    at (" + fg.Stirrup + ") = " + fg.BeamStirrupAt.ToString("0.0") + " ＜ " + fg.BeamStirrupAts.ToString("0.0") + " … NG\r\n");

                // Only footings with IsEccentric set get the torsion interaction check; the
                // nearby-footing Mn note above is a separate case.
                if (fg.IsEccentric == true) {
                    sb.Append("  <<ねじり応力による検定>>\r\n");
                    sb.Append("    (T / T0)² + (Q / Q0)² ≦ 1 を確認する。\r\n");
                    sb.Append("    T…ねじりモーメント, T0…ねじりモーメント抵抗, Q…せん断力, Q0…せん断抵抗\r\n");
                    // T uses EccLength0 while Q below uses EccLength, so the two printed lengths
                    // can differ.
                    sb.Append("    T = 1 / 2 x σe x B x e x L0 = 1 / 2 x " + fg.SigmaE.ToString("0.000") + " x " + fg.B.ToString() + " x " + fg.e.ToString("0.0") + " x " + fg.EccLength0.ToString() + " /1000000000 = " + fg.EccT.ToString("0.000") + " (kN･m)\r\n");
                    sb.Append("    T0 = 1.15 / 3 x b² x D x fs = 1.15 / 3 x " + fg.b.ToString() + "² x " + fg.D.ToString() + " x " + Footing.Fsl.ToString() + " / 1000000 = " + fg.EccT0.ToString("0.000") + " (kN･m)\r\n");
                    sb.Append("    Q = 1 / 2 x σe x B x L = 1 / 2 x " + fg.SigmaE.ToString("0.000") + " x " + fg.B.ToString() + " x " + fg.EccLength.ToString() + " = " + fg.EccQ.ToString("0.000") + " (kN)\r\n");
                    sb.Append("    Q0 = b x j x α x fs = " + fg.b.ToString() + " x " + fg.BeamLowerJ.ToString("0.0") + " x " + fg.Alpha.ToString() + " x " + Footing.Fsl.ToString() + " / 1000 = " + fg.EccQ0.ToString("0.000") + " (kN)\r\n");
                    // A ratio exactly equal to 1 passes. For example, T/T0 = 0.6 and Q/Q0 = 0.8
                    // give 0.36 + 0.64 = 1.0, which is OK.
                    if (fg.EccRatio <= 1) {
                        sb.Append("    (T / T0)² + (Q / Q0)² = " + fg.EccRatio.ToString("0.0") + " ≦ 1 … OK\r\n");
                    } else {
                        sb.Append("    (T / T0)² + (Q / Q0)² = " + fg.EccRatio.ToString("0.0") + " ＞ 1 … NG\r\n");
                    }
                }

                // 最後に、空行を削除する
                string[] lines = sb.ToString().Split('\r');
                // The same cleanup as in CheckBase removes blank lines and indentation and joins
                // the lines with '\r'.
                sb.Clear();
                for (int i = 0; i < lines.Length; i++) {
                    string line = lines[i].Replace("\n", "").Trim();
                    if (line != string.Empty) sb.Append(line + "\r");
                }
                string s = sb.ToString();
                // The header lines written at the start ensure a kept line exists, so removing the
                // last character is always possible.
                s = s.Substring(0, s.Length - 1); // 最後の改行を削除する

                return s;
            } catch (Exception ex) {
                // The method name is appended so callers can tell which sheet builder failed.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".CheckFooting)");
            }
        }
    }
}
