/*
 * Sizes strip-footing beams, slab bars and footing base widths from the drawing model and writes
 * the results back onto the Footing, Slab and drawing objects. CalcNunoFooting works in two
 * passes, and the order matters. The first pass works on eccentric footings. It finds the footing
 * lines crossing each one, computes a combined torsion and shear ratio, and writes an eccentric
 * moment Mn onto neighbouring footings. The second pass reads that Mn while it sums opening
 * moments and shears into required bar areas, then either picks bars and a stirrup pitch (isCalc)
 * or evaluates the bars already assigned. Calc4GoSlab and Calc4GoBase look values up in a
 * SpanTable that each creates and disposes itself, and every method rethrows failures as
 * ApplicationException tagged with the class and method name.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 設計
    /// </summary>
    public partial class Fd : IDisposable
    {
        /// <summary>
        /// 布基礎の仕上がり鉄筋量を計算します。
        /// </summary>
        /// <param name="lstFooting">計算対象の基礎リスト</param>
        /// <param name="isCalc">再計算かどうか</param>
        public void CalcNunoFooting(DrawingPanel dp, List<Footing> lstFooting, bool isCalc)
        {
            // Everything below runs inside this try, so any exception, including format errors
            // from Convert or Substring on short strings, surfaces as an ApplicationException
            // whose message ends with the method name.
            try
            {
                #region 偏心率チェック

                // The eccentric pass writes EccentricFooting and Mn onto other footings in
                // lstFooting, so it must finish before the per-footing loop below, which adds f.Mn
                // into every required bar area.
                List<Footing> lstEccentric = lstFooting.FindAll(delegate (Footing f) { return f.IsEccentric; });
                for (int i = 0; i < lstEccentric.Count; i++)
                {
                    // For each eccentric footing, lstPoint gathers crossing points and midpoints
                    // along its line, while longest, longestFooting and longestFooting1 track the
                    // widest gap between adjacent crossings and the two footings that bound it.
                    Footing ecc = lstEccentric[i];
                    List<PointF> lstPoint = new List<PointF>();
                    float longest = 0f;
                    Footing longestFooting = null;
                    Footing longestFooting1 = null;
                    string[] layers = new string[] { LayerEnum.LineFooting.ToString() };
                    // Only lines on the LineFooting layer count as crossings; the result is copied
                    // to a List so it can be sorted in place.
                    List<LineObject> lstCrossFooting = dp.Lines.SearchCrossLines(layers, ecc.LObject, true).ToList();
                    //基礎の中心線座標でソート
                    LineSortComparer lsc = new LineSortComparer();
                    // After sorting, entries j and j+1 are neighbouring crossings along ecc, which
                    // is what lets each pair bound one span in the loop below.
                    lstCrossFooting.Sort(lsc);

                    // With fewer than two crossing lines this loop does not run: lstPoint stays
                    // empty, both bounding footings stay null, and neither the ratio nor Mn is
                    // computed for this footing.
                    for (int j = 0; j < lstCrossFooting.Count - 1; j++)
                    {
                        PointF pt1 = ecc.LObject.GetCrossPoint(lstCrossFooting[j], false);
                        PointF pt2 = ecc.LObject.GetCrossPoint(lstCrossFooting[j + 1], false);
                        PointF ptMid = DrawingPanel.GetMidPoint(pt1, pt2);
                        // The first crossing, every midpoint and the last crossing go into
                        // lstPoint; crossings at x = 0, 3000 and 7000 give points 0, 1500, 5000
                        // and 7000.
                        if (j == 0) lstPoint.Add(pt1);
                        lstPoint.Add(ptMid);
                        if (j == lstCrossFooting.Count - 2) lstPoint.Add(pt2);

                        // The strict comparison means that when two spans are equally long, the
                        // first one in sorted order is kept.
                        float length1 = DrawingPanel.GetDistanceFromPtoP(pt1, pt2);
                        if (length1 > longest)
                        {
                            longest = length1;
                            // Matching is by LineObject reference; a crossing line with no Footing
                            // in lstFooting leaves null here, which skips the eccentric formula
                            // below.
                            longestFooting = lstFooting.Find(delegate (Footing f) { return f.LObject == lstCrossFooting[j]; });
                            longestFooting1 = lstFooting.Find(delegate (Footing f) { return f.LObject == lstCrossFooting[j + 1]; });
                        }
                    }
                    //偏心計算式
                    if (longestFooting != null && longestFooting1 != null)
                    {
                        // SigmaE is set only inside this block, so the moment mn computed further
                        // down uses it as set here when both bounding footings were found.
                        ecc.SigmaE = ecc.BaseSigmaL;
                        ecc.EccLength = longest;
                        // The clear span subtracts half of each bounding footing's B from the
                        // centre distance: 3640 with B values 450 and 600 gives 3640 − 225 − 300 =
                        // 3115.
                        ecc.EccLength0 = longest - longestFooting.B / 2f - longestFooting1.B / 2f;

                        // EccT uses the clear span EccLength0 and the 1e9 divisor, while EccQ uses
                        // the full centre span EccLength and the 1e6 divisor.
                        ecc.EccT = 0.5f * ecc.SigmaE * ecc.B * ecc.e * ecc.EccLength0 / 1000000000f;
                        ecc.EccQ = 0.5f * ecc.SigmaE * ecc.B * ecc.EccLength / 1000000f;

                        // The capacities EccT0 and EccQ0 depend only on the section and
                        // Footing.Fsl; EccQ0 uses the same 0.875 × (D − ct) lever arm as
                        // BeamUpperJ below.
                        ecc.EccT0 = 0.38333333f * ecc.b * ecc.b * ecc.D * Footing.Fsl / 1000000f;
                        ecc.EccQ0 = ecc.b * 0.875f * (ecc.D - ecc.ct) * ecc.Alpha * Footing.Fsl / 1000f;

                        // The ratio is a sum of squared demand-to-capacity ratios: T/T0 = 0.6 and
                        // Q/Q0 = 0.5 give 0.36 + 0.25 = 0.61. A zero capacity gives infinity or
                        // NaN here rather than an exception, because the division is in float.
                        double ecc_ratio = Math.Pow(ecc.EccT / ecc.EccT0, 2.0) + Math.Pow(ecc.EccQ / ecc.EccQ0, 2.0);
                        ecc.EccRatio = (float)ecc_ratio;
                    }

                    //梁作用時の梁断面算定用
                    float longest0 = 0f;
                    LineObject crossBeam = null;
                    PointFSortComparer pfsc = new PointFSortComparer();
                    // The points are re-sorted with PointFSortComparer, and the widest gap between
                    // consecutive points becomes MaxSpan; crossBeam is the crossing line at the
                    // start of that gap.
                    lstPoint.Sort(pfsc);
                    for (int j = 0; j < lstPoint.Count - 1; j++)
                    {
                        float length = DrawingPanel.GetDistanceFromPtoP(lstPoint[j], lstPoint[j + 1]);
                        if (length > longest0)
                        {
                            longest0 = length;
                            // lstPoint holds one more entry than lstCrossFooting, so index j is
                            // always valid. With points 0, 1500, 5000 and 7000 the gaps are 1500,
                            // 3500 and 2000, so j = 1 wins and crossBeam is the line crossing at
                            // 3000.
                            crossBeam = lstCrossFooting[j];
                        }
                    }
                    // crossBeam stays null when lstPoint has fewer than two entries or every gap
                    // is zero, and then no footing receives an eccentric moment.
                    if (crossBeam != null)
                    {
                        ecc.MaxSpan = longest0;

                        // mn scales SigmaE × B × e by MaxSpan and divides by 1e9, the same divisor
                        // EccT uses.
                        float mn = ecc.SigmaE * ecc.B * ecc.e * ecc.MaxSpan / 1000000000f;
                        LineObject lO = crossBeam;
                        // fnecc is the footing whose line is crossBeam; it receives the whole
                        // moment only when the shared-ends test below fails.
                        Footing fnecc = lstFooting.Find(delegate (Footing f) { return f.LObject == lO; });
                        // When the two footings bounding the longest eccentric span meet this
                        // footing's left and right ends, the eccentric moment is shared between
                        // them. Otherwise it goes entirely to the footing at the longest adjusted
                        // span. longestFooting and longestFooting1 are checked for null here,
                        // since crossBeam only shows that two or more crossing lines
                        // exist.
                        if (longestFooting != null && longestFooting1 != null &&
                            ((longestFooting.LObject.Start == ecc.LObject.Left) ||
                             (longestFooting.LObject.End == ecc.LObject.Left)) &&
                            ((longestFooting1.LObject.Start == ecc.LObject.Right) ||
                             (longestFooting1.LObject.End == ecc.LObject.Right)))
                        {
                            // In the shared case each of the two footings gets half: mn = 4.0 puts
                            // Mn = 2.0 on each. Mn is assigned, not added, so a later eccentric
                            // footing that targets the same footing replaces the earlier value.
                            longestFooting.EccentricFooting = ecc;
                            longestFooting1.EccentricFooting = ecc;
                            longestFooting.Mn = mn / 2f;
                            longestFooting1.Mn = mn / 2f;
                        }
                        else if (fnecc != null)
                        {
                            fnecc.EccentricFooting = ecc;
                            fnecc.Mn = mn;
                        }
                    }
                }
                #endregion

                // Only footings whose Result is still empty are designed; a footing that already
                // holds any message is skipped entirely, including its bar selection.
                for (int i = 0; i < lstFooting.Count; i++)
                {
                    Footing f = lstFooting[i];
                    if (f.Result.Length == 0)
                    {
                        #region 計算条件取得

                        #region wb(地中梁以外の部分の地盤反力度)

                        // wb = GpLong × (B/1000) − Weight; for example, GpLong 20 and B 600 give
                        // 12, and a Weight of 3 leaves 9. The value becomes the default load on
                        // every opening of this footing.
                        float wb = f.GpLong * (f.B / 1000f) - f.Weight;
                        f.wb = wb;

                        #endregion

                        // AddRange appends to whatever MhPlus and MhMinus already contain; the
                        // boolean picks the plus or the minus stress set.
                        f.MhPlus.AddRange(GetFootingStress(dp, f, true));
                        f.MhMinus.AddRange(GetFootingStress(dp, f, false));
                        // Each Opening from GetOpenings is treated below as one beam segment of
                        // this footing, and the extremes over all of them set the footing's
                        // section forces.
                        List<Opening> lstOpening = GetOpenings(dp, f);

                        #endregion

                        #region 一般部の最大曲げ・最大せん断

                        // These running extremes start at zero, so a footing with no openings ends
                        // up with required areas that come from Mn alone.
                        float upperMaxMl = 0f;
                        float lowerMaxMl = 0f;
                        float maxQl = 0f;
                        float upperMaxMs = 0f;
                        float lowerMaxMs = 0f;
                        float maxQs = 0f;
                        for (int j = 0; j < lstOpening.Count; j++)
                        {
                            //Openingを作る
                            Opening op = lstOpening[j];
                            // The opening is located with m_IsReverse and attached to f.Openings,
                            // so its forces remain reachable from the footing after this loop.
                            op.Location = GetLineInfo(dp, op.Object, m_IsReverse);
                            f.Openings.Add(op);

                            //隣の壁と建仕材を取得する
                            Wall[] wl = GetNeighborWalls(dp, op);
                            // GetNeighborWalls returns the left wall at index 0 and the right at
                            // index 1. A missing wall forces that end to Pin; when a wall is
                            // present, the end status already on the opening is kept.
                            op.LeftWall = wl[0];
                            op.RightWall = wl[1];

                            if (op.LeftWall == null) op.LeftEnd = FootingEndStatusEnum.Pin;
                            if (op.RightWall == null) op.RightEnd = FootingEndStatusEnum.Pin;

                            #region 地中梁以外の部分の場合はdmの1/2の巾の地盤反力度を使用する

                            // The load starts at this footing's wb and is raised to another
                            // footing's wb when that footing's line duplicates the opening and its
                            // value is larger: wb 9 against wbNext 11 gives op.w = 11.
                            op.w = wb;

                            Footing fNext = lstFooting.Find(delegate (Footing f0)
                            {
                                // Excluding f itself means the search finds only another footing;
                                // Find returns the first match in list order.
                                if (f0.Equals(f))
                                    return false;
                                return f0.LObject.IsDuplicate(op.Object);
                            }
                            );

                            if (fNext != null)
                            {
                                // wbNext uses the same formula as wb, applied to the neighbour's
                                // own GpLong, B and Weight.
                                float wbNext = fNext.GpLong * (fNext.B / 1000f) - fNext.Weight;
                                if (wbNext > wb)
                                    op.w = wbNext;
                            }
                            #endregion                            
                            
                            if (IsWallStructure)
                            {
                                #region 壁式構造
                                // Wall-structure branch: the left and right end moments are
                                // computed separately, and each end's MF comes from GetMHF unless
                                // a column stands exactly at that end.
                                op.MLmid = op.GetMLmid();
                                op.MLleft = op.GetMLend(true);
                                op.MLright = op.GetMLend(false);
                                op.QL = op.GetQL();

                                op.MHleft = op.GetMH(true);
                                op.MHright = op.GetMH(false);
                                //左側に柱があるかどうか
                                Column cl = f.Columns.Find(delegate (Column c)
                                {
                                    // Columns are matched by Equals on the point, so a column only
                                    // a little off the opening's end point is treated as absent.
                                    return op.Object.Left.Equals(c.Point);
                                }
                                );
                                if (cl == null)
                                    op.MFleft = op.GetMHF(true);
                                else
                                    op.MFleft = op.MHleft;
                                //右側に柱があるかどうか
                                Column cr = f.Columns.Find(delegate (Column c)
                                {
                                    return op.Object.Right.Equals(c.Point);
                                }
                                );
                                if (cr == null)
                                    op.MFright = op.GetMHF(false);
                                else
                                    op.MFright = op.MHright;

                                // Each end's MS adds magnitudes, |ML| + |MF|, and QS = QL + 1.5 ×
                                // QH; for example, QL 10 and QH 4 give 22.
                                op.QH = op.GetQH(true);
                                op.MSleft = Math.Abs(op.MLleft) + Math.Abs(op.MFleft);
                                op.MSright = Math.Abs(op.MLright) + Math.Abs(op.MFright);
                                op.QS = op.QL + 1.5f * op.QH;
                                #endregion
                            }
                            else
                            {
                                #region ラーメン構造

                                op.MLmid = op.GetMLmid();
                                op.MLleft = op.GetMLend(true);
                                // Frame branch: both end moments are taken as equal, so MLright
                                // simply copies MLleft.
                                op.MLright = op.MLleft;
                                op.QL = op.GetQL();

                                op.MHupperPlus = op.GetMHupper(true);
                                op.MHlowerPlus = op.GetMHlower(true);
                                op.MHupperMinus = op.GetMHupper(false);
                                op.MHlowerMinus = op.GetMHlower(false);

                                float mhu = op.MHupperPlus;
                                // Of the plus and minus values, the one with the larger magnitude
                                // is kept with its sign: MHupperPlus 5 and MHupperMinus −7 give
                                // mhu = −7.
                                if (Math.Abs(op.MHupperMinus) > Math.Abs(op.MHupperPlus)) mhu = op.MHupperMinus;
                                float mhl = op.MHlowerPlus;
                                if (Math.Abs(op.MHlowerMinus) > Math.Abs(op.MHlowerPlus)) mhl = op.MHlowerMinus;

                                // The larger of mhu and mhl in magnitude sets both MSupper and
                                // MSlower; on a tie mhl is used. MSlower is a signed sum with
                                // MLleft, so opposite signs partly cancel.
                                if (Math.Abs(mhu) > Math.Abs(mhl))
                                {
                                    op.MSupper = mhu;
                                    op.MSlower = op.MLleft + mhu;
                                }
                                else
                                {
                                    op.MSupper = mhl;
                                    op.MSlower = op.MLleft + mhl;
                                }

                                op.QHPlus = op.GetQH(true);
                                op.QHMinus = op.GetQH(false);
                                float qh = op.QHPlus;
                                if (Math.Abs(op.QHMinus) > Math.Abs(op.QHPlus)) qh = op.QHMinus;
                                // Unlike the wall branch, QS here adds magnitudes with no 1.5
                                // factor.
                                op.QS = Math.Abs(op.QL) + Math.Abs(qh);

                                #endregion
                            }


                            //大梁の場合
                            if (!op.IsCanti)
                            {
                                // For spanning openings, upperMaxMl keeps the largest signed
                                // MLmid, so negative midspan moments never replace the zero start;
                                // lowerMaxMl keeps the end moment with the largest magnitude, sign
                                // included.
                                if (op.MLmid > upperMaxMl) upperMaxMl = op.MLmid;
                                if (Math.Abs(op.MLleft) > Math.Abs(lowerMaxMl)) lowerMaxMl = op.MLleft;
                                if (Math.Abs(op.MLright) > Math.Abs(lowerMaxMl)) lowerMaxMl = op.MLright;
                            }
                            //片持ちスラブ部の場合
                            else
                            {
                                // For a cantilever, the moment at the end that is not Free is the
                                // one taken: a Free left end uses MLright, and any other left
                                // status uses MLleft.
                                if (op.LeftEnd == FootingEndStatusEnum.Free)
                                {
                                    if (Math.Abs(op.MLright) > Math.Abs(upperMaxMl)) upperMaxMl = op.MLright;
                                }
                                else
                                {
                                    if (Math.Abs(op.MLleft) > Math.Abs(upperMaxMl)) upperMaxMl = op.MLleft;
                                }
                            }

                            // maxQl is compared by signed value, while maxQs below is compared by
                            // magnitude and keeps its sign.
                            if (op.QL > maxQl) maxQl = op.QL;

                            if (IsWallStructure)
                            {
                                //壁式構造
                                if (Math.Abs(op.MSleft) > Math.Abs(lowerMaxMs)) lowerMaxMs = op.MSleft;
                                // In the wall case the left-end MS feeds lowerMaxMs and the
                                // right-end MS feeds upperMaxMs.
                                if (Math.Abs(op.MSright) > Math.Abs(upperMaxMs)) upperMaxMs = op.MSright;
                            }
                            else
                            {
                                //ラーメン構造
                                if (Math.Abs(op.MSupper) > Math.Abs(upperMaxMs)) upperMaxMs = op.MSupper;
                                if (Math.Abs(op.MSlower) > Math.Abs(lowerMaxMs)) lowerMaxMs = op.MSlower;
                            }

                            if (Math.Abs(op.QS) > Math.Abs(maxQs)) maxQs = op.QS;
                        }
                        // These extremes are stored on the footing as the beam section forces; the
                        // local copies are used again below for the required areas.
                        f.BeamMLupper = upperMaxMl;
                        f.BeamMLlower = lowerMaxMl;
                        f.BeamQL = maxQl;
                        //一般部の最大曲げ・最大せん断からの梁断面算定          

                        f.BeamMSupper = upperMaxMs;
                        f.BeamMSlower = lowerMaxMs;
                        f.BeamQS = maxQs;
                        #endregion

                        #region 梁jの設定

                        // The upper lever arm uses top cover ct and the lower uses bottom cover
                        // cb, both × 0.875: D 600 with ct 60 gives j1 540 and beamj1 472.5.
                        float j1 = f.D - f.ct;
                        float j2 = f.D - f.cb;
                        float beamj1 = 0.875f * j1;
                        float beamj2 = 0.875f * j2;

                        f.BeamUpperJ = beamj1;
                        f.BeamLowerJ = beamj2;
                        #endregion

                        #region 小梁AT設定

                        // Allowable stresses default to the small-bar values. Only when checking
                        // an existing model, with both bars set, does a layer whose bar diameter
                        // is 19 or more switch to the large-bar values. In recalculation the bars
                        // are chosen afterwards, so the small-bar values are used.
                        float ftl = Footing.ftlSmall;
                        float fts = Footing.ftsSmall;
                        float ftl0 = Footing.ftlSmall;
                        float fts0 = Footing.ftsSmall;
                        if (!isCalc)
                        {
                            if (f.UpperMainBar != string.Empty && f.LowerMainBar != string.Empty)
                            {
                                if (Footing.GetBarDiameter(f.UpperMainBar) >= 19f)
                                {
                                    ftl = Footing.ftlLarge;
                                    fts = Footing.ftsLarge;
                                }
                                if (Footing.GetBarDiameter(f.LowerMainBar) >= 19f)
                                {
                                    ftl0 = Footing.ftlLarge;
                                    fts0 = Footing.ftsLarge;
                                }
                            }
                        }
                        // Required area = 1e6 × |M + Mn| / (ft × j): M 20, Mn 0, ft 195 and j
                        // 472.5 give 20e6 / 92137.5 ≈ 217.1. Mn is added with sign, so it can
                        // reduce the magnitude of a negative moment.
                        float atlu = 1000000f * Math.Abs(upperMaxMl + f.Mn) / (ftl * beamj1);
                        float atsu = 1000000f * Math.Abs(upperMaxMs + f.Mn) / (fts * beamj1);
                        float atll = 1000000f * Math.Abs(lowerMaxMl + f.Mn) / (ftl0 * beamj2);
                        float atsl = 1000000f * Math.Abs(lowerMaxMs + f.Mn) / (fts0 * beamj2);
                        // The Origin values record the first two required areas before the
                        // minimum-steel rule can raise them.
                        f.BeamUpperAtlOrigin = atlu;
                        f.BeamLowerAtlOrigin = atll;
                        #region 最小鉄筋比
                        // The minimum is 0.004 × b × j, capped at 4/3 of the required area: b 150
                        // and j1 540 give 324, but an atlu of 200 caps it at 266.7.
                        float atlumin = f.b * j1 * 0.004f;
                        if (atlu * 4f / 3f < atlumin) atlumin = atlu * 4f / 3f;
                        float atllmin = f.b * j2 * 0.004f;
                        if (atll * 4f / 3f < atllmin) atllmin = atll * 4f / 3f;
                        f.BeamUpperAtMin = atlumin;
                        f.BeamLowerAtMin = atllmin;
                        // The minimum is applied only when UseBeamAtMin is set, and only to the
                        // first two areas; the other two are never raised.
                        if (Footing.UseBeamAtMin)
                        {
                            if (atlu < atlumin) atlu = atlumin;
                            if (atll < atllmin) atll = atllmin;
                        }

                        #endregion
                        f.BeamUpperAtl = atlu;
                        f.BeamUpperAts = atsu;
                        f.BeamLowerAtl = atll;
                        f.BeamLowerAts = atsl;

                        #endregion

                        #region 小梁

                        // With isCalc, bars and a stirrup pitch are chosen from the required
                        // areas; otherwise the bar strings already on the footing are converted
                        // into provided areas and ratios.
                        if (isCalc)
                        {
                            //一般部の計算天端筋、底端筋の鉄筋径を求める
                            f.UpperMainBar = string.Empty;
                            f.LowerMainBar = string.Empty;
                            if(f.Stirrup.Length>2)
                                f.Stirrup=f.Stirrup.Substring(0,3);
                            // The larger of the two areas governs the upper bar, with a tie going
                            // to atsu; an empty result from GetMainBar means no bar fits.
                            if (atlu > atsu)
                            {
                                string sTemp = Footing.GetMainBar(atlu, f.IsDouble);
                                if (sTemp != string.Empty)
                                {
                                    f.UpperMainBar = sTemp;
                                }
                                else
                                {
                                    string spUpper = "・" + f.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    // The IndexOf check keeps the same message from being appended
                                    // twice to Result, and any appended message makes a later run
                                    // of this method skip the footing.
                                    if (f.Result.ToString().IndexOf(spUpper) == -1)
                                        f.Result.Append(spUpper);
                                }
                            }
                            else
                            {
                                string sTemp = Footing.GetMainBar(atsu, f.IsDouble);
                                if (sTemp != string.Empty)
                                {
                                    f.UpperMainBar = sTemp;
                                }
                                else
                                {
                                    string spUpper = "・" + f.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    if (f.Result.ToString().IndexOf(spUpper) == -1)
                                        f.Result.Append(spUpper);
                                }
                            }
                            // The lower layer follows the same rule as the upper one, using atll
                            // and atsl.
                            if (atll > atsl)
                            {
                                string sTemp0 = Footing.GetMainBar(atll, f.IsDouble);
                                if (sTemp0 != string.Empty)
                                {
                                    f.LowerMainBar = sTemp0;
                                }
                                else
                                {
                                    string spLower = "・" + f.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    if (f.Result.ToString().IndexOf(spLower) == -1)
                                        f.Result.Append(spLower);
                                }
                            }
                            else
                            {
                                string sTemp0 = Footing.GetMainBar(atsl, f.IsDouble);
                                if (sTemp0 != string.Empty)
                                {
                                    f.LowerMainBar = sTemp0;
                                }
                                else
                                {
                                    string spLower = "・" + f.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    if (f.Result.ToString().IndexOf(spLower) == -1)
                                        f.Result.Append(spLower);
                                }
                            }
                            //同一天端筋の場合
                            if (f.UpperMainBar.IndexOf(",") != -1 && Footing.IsMainBarDualSame)
                                f.UpperMainBar = Footing.GetMainBar(
                                    f.UpperMainBar);
                            // A comma marks a mixed-size bar string; when IsMainBarDualSame is
                            // set, the single-argument GetMainBar replaces it.
                            if (f.LowerMainBar.IndexOf(",") != -1 && Footing.IsMainBarDualSame)
                                f.LowerMainBar = Footing.GetMainBar(
                                    f.LowerMainBar);

                            //主筋を天端筋、底端筋に跨って統一する場合
                            if (Footing.IsMainBarSame &&
                                f.UpperMainBar != f.LowerMainBar)
                            {
                                // When IsMainBarSame is set and the layers differ, the
                                // two-argument GetMainBar supplies one string that both layers
                                // then share.
                                string mainBar = Footing.GetMainBar(
                                    f.UpperMainBar, f.LowerMainBar);
                                f.UpperMainBar = mainBar;
                                f.LowerMainBar = mainBar;
                            }

                            // 長期・短期のそれぞれに必要になるあばら筋ピッチを求め、
                            // ピッチが小さい方をあばら筋間隔として結果を出す            
                            float maxPw = Footing.AlphaMax;
                            //長期
                            float spAl = Footing.GetStirrupPitch(f, maxQl, maxPw, false);

                            // The pitch for the first shear group uses maxQl with the flag false,
                            // and the pitch for the second uses maxQs with the flag true; both are
                            // capped by AlphaMax.
                            float spAs = Footing.GetStirrupPitch(f, maxQs, maxPw, true);

                            //あばら筋負担検討用;
                            if (f.BeamLowerJ < f.BeamUpperJ)
                            {
                                // The shear capacities b × j × Alpha × Fs use whichever lever arm
                                // is smaller; on a tie the upper one is used.
                                f.bjafsL = f.b * f.BeamLowerJ * f.Alpha * Footing.Fsl;
                                f.bjafsS = f.b * f.BeamLowerJ * f.Alpha * Footing.Fss;
                            }
                            else
                            {
                                f.bjafsL = f.b * f.BeamUpperJ * f.Alpha * Footing.Fsl;
                                f.bjafsS = f.b * f.BeamUpperJ * f.Alpha * Footing.Fss;
                            }
                            // The smaller pitch governs. If it is at least StirrupPitchMin, it is
                            // rounded down to a multiple of StirrupPitchRound by the int cast: 237
                            // with a step of 50 gives 200.
                            if (spAl <= spAs)
                            {
                                if (spAl >= Footing.StirrupPitchMin)
                                {
                                    float roundAl = (int)(spAl / Footing.StirrupPitchRound)
                                        * Footing.StirrupPitchRound;
                                    string sTemp = f.Stirrup.Substring(0, 3);
                                    f.Stirrup = sTemp + "@" + roundAl.ToString();
                                }
                                else
                                {
                                    // Below the minimum pitch no "@" is added to Stirrup, so the
                                    // stirrup is not written to Info; only the message is
                                    // recorded.
                                    string spAbara = "・" + f.LocationAndRange + "の基礎梁でｽﾀｰﾗｯﾌﾟﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。\r\n";
                                    if (f.Result.ToString().IndexOf(spAbara) == -1)
                                        f.Result.Append(spAbara);
                                }
                            }
                            else
                            {
                                if (spAs >= Footing.StirrupPitchMin)
                                {
                                    float roundAs = (int)(spAs / Footing.StirrupPitchRound)
                                        * Footing.StirrupPitchRound;
                                    string sTemp = f.Stirrup.Substring(0, 3);
                                    f.Stirrup = sTemp + "@" + roundAs.ToString();
                                }
                                else
                                {
                                    string spAbara = "・" + f.LocationAndRange + "の基礎梁でｽﾀｰﾗｯﾌﾟﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。\r\n";
                                    if (f.Result.ToString().IndexOf(spAbara) == -1)
                                        f.Result.Append(spAbara);
                                }
                            }
                            // Both bars are written to the line's Info even when empty, so a
                            // failed lookup replaces any earlier stored value.
                            f.LObject.Info.Set("UpperMainBar", f.UpperMainBar);
                            f.LObject.Info.Set("LowerMainBar", f.LowerMainBar);

                            if (f.Stirrup.IndexOf("@") != -1)
                                f.LObject.Info.Set("Stirrup", f.Stirrup);
                        }
                        else
                        {
                            #region 基礎梁

                            //天端筋と底端筋の鉄筋量を求める
                            if (f.UpperMainBar != string.Empty)
                            {
                                // Bar strings are comma-separated "count-size" items:
                                // "2-D13,1-D16" adds 2 × area(D13) and 1 × area(D16), and an item
                                // with no "-" counts as one bar. When the string is empty,
                                // BeamUpperAt keeps its previous value.
                                float at = 0f;
                                string[] temp
                                    = f.UpperMainBar.Split(',');
                                for (int j = 0; j < temp.Length; j++)
                                {
                                    int mulCount = temp[j].IndexOf("-");
                                    if (mulCount != -1)
                                    {
                                        // Convert.ToInt32 throws on a count prefix that is not
                                        // numeric, and the outer catch wraps that error.
                                        int mul = Convert.ToInt32(
                                            temp[j].Substring(0, mulCount));
                                        string diameter = temp[j].Substring(mulCount + 1);
                                        at += mul * Footing.GetBarArea(diameter);
                                    }
                                    else
                                    {
                                        string diameter = temp[j];
                                        at += Footing.GetBarArea(diameter);
                                    }
                                }
                                f.BeamUpperAt = at;
                            }
                            if (f.LowerMainBar != string.Empty)
                            {
                                // The lower string is parsed the same way into BeamLowerAt.
                                float at = 0f;
                                string[] temp
                                    = f.LowerMainBar.Split(',');
                                for (int j = 0; j < temp.Length; j++)
                                {
                                    int mulCount = temp[j].IndexOf("-");
                                    if (mulCount != -1)
                                    {
                                        int mul = Convert.ToInt32(
                                            temp[j].Substring(0, mulCount));
                                        string diameter = temp[j].Substring(mulCount + 1);
                                        at += mul * Footing.GetBarArea(diameter);
                                    }
                                    else
                                    {
                                        string diameter = temp[j];
                                        at += Footing.GetBarArea(diameter);
                                    }
                                }
                                f.BeamLowerAt = at;
                            }
                            #endregion

                            #region 基礎梁スターラップの情報
                            //スターラップの値から、鉄筋量と鉄筋比を求める
                            if (f.Stirrup.IndexOf("@") != -1)
                            {
                                // Stirrup text has the form "size@pitch": "D10@200" gives diameter
                                // "D10" and pitch 200. The size is assumed to be exactly the first
                                // three characters.
                                int spliceCount = f.Stirrup.IndexOf("@");
                                float pitch = Convert.ToSingle(
                                    f.Stirrup.Substring(spliceCount + 1));
                                string diameter = f.Stirrup.Substring(0, 3);

                                float pat = Footing.GetBarArea(diameter);

                                //基礎梁でﾀﾞﾌﾞﾙのとき「#5-D13」
                                if (f.IsDouble)
                                    pat *= 2;

                                f.BeamStirrupAt = pat;

                                // The allowable stress switches to the large-bar value when the
                                // stirrup diameter is 19 or more.
                                float ftst = Footing.ftlSmall;
                                float ftss = Footing.ftsSmall;
                                if (Footing.GetBarDiameter(diameter)
                                    >= 19f)
                                {
                                    ftst = Footing.ftlLarge;
                                    ftss = Footing.ftsLarge;
                                }

                                //最大あばら筋比
                                float bjaft = f.b * f.BeamLowerJ * f.Alpha * Footing.Fsl;
                                if (f.BeamUpperJ < f.BeamLowerJ)
                                    bjaft = f.b * f.BeamUpperJ * f.Alpha * Footing.Fsl;

                                //	長期	0.002+(（QD-bjaft）/(0.5*b*j*ftst))		
                                float pw = 0.002f;
                                // The ratio is 0.002 plus the excess shear over the capacity
                                // divided by 0.5 × b × BeamUpperJ × ft. For maxQl 50 (50000 after
                                // scaling), bjaft 40000, b 150, j 472.5 and ft 195: 10000 /
                                // 6910312.5 ≈ 0.00145, so pw ≈ 0.00345.
                                if (1000f * maxQl > bjaft)
                                    pw += (1000f * maxQl - bjaft)
                                        / (0.5f * f.b * f.BeamUpperJ * ftst);

                                //	あばら筋負担											
                                float pwat = pitch * f.b * pw;

                                // The long-term capacity, ratio and carried load are stored,
                                // replacing the values set during an earlier isCalc run.
                                f.bjafsL = bjaft;
                                f.pwL = pw;
                                f.BeamStirrupAtl = pwat;

                                //	最大あばら筋比
                                float bjafs = f.b * f.BeamLowerJ * f.Alpha * Footing.Fss;
                                if (f.BeamUpperJ < f.BeamLowerJ)
                                    bjafs = f.b * f.BeamUpperJ * f.Alpha * Footing.Fss;

                                //	短期	0.002+(（QD-bjaft）/(0.5*b*j*ftss))
                                pw = 0.002f;
                                // The short-term check repeats the long-term one with maxQs, Fss
                                // and ftss.
                                if (1000f * maxQs > bjafs)
                                    pw += (1000f * maxQs - bjafs)
                                        / (0.5f * f.b * f.BeamUpperJ * ftss);

                                //	あばら筋負担											
                                pwat = pitch * f.b * pw;

                                f.bjafsS = bjafs;
                                f.pwS = pw;
                                f.BeamStirrupAts = pwat;
                            }
                            #endregion
                        }
                        #endregion
                    }
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(
                    e.Message + "(" + m_ClassName + ".CalcNunoFooting)");
            }
        }

        /// <summary>
        /// 4号スラブの仕上がり計算を行います
        /// </summary>
        /// <param name="dp">対象のDrawingPanel</param>
        /// <param name="lstSlab">対象のslabリスト</param>
        /// <param name="isCalc">再計算するか</param>
        public void Calc4GoSlab(DrawingPanel dp, List<Slab> lstSlab, bool isCalc)
        {
            // st is declared outside the try so the finally block can dispose it even when the
            // constructor or a lookup throws.
            SpanTable st = null;
            List<PolygonObject> lstPolygon = new List<PolygonObject>();
            try
            {
                st = new SpanTable(this, dp);
                // Only polygons on the SlabArea layer become slabs; sorting them fixes the order
                // in which slabs are appended to lstSlab.
                for (int i = 0; i < dp.Polygons.Count; i++)
                {
                    if (dp.Polygons[i].Layer == LayerEnum.SlabArea.ToString())
                    {
                        PolygonObject po = dp.Polygons[i];
                        lstPolygon.Add(po);
                    }
                }
                PolygonSortComparer psc = new PolygonSortComparer();
                lstPolygon.Sort(psc);

                //各Slabをスパンテーブルで計算する。
                for (int i = 0; i < lstPolygon.Count; i++)
                {
                    PolygonObject po = lstPolygon[i];
                    // A Slab is created and appended for every slab polygon, including NG results
                    // and model checks; lstSlab is appended to, never cleared.
                    Slab slab = new Slab(this, dp, po);
                    string spLocation = slab.SpanTableLocation;
                    // The span table is looked up by location, the short side length and a
                    // thickness that defaults to 150 unless Info has "t"; a "t" that is not
                    // numeric makes Convert throw.
                    float spSpan = po.ShortLength;
                    float spThickness = 150f;
                    if (po.Info.ContainsKey("t")) spThickness = Convert.ToSingle(
                        po.Info["t"]);
                    slab.Parameter = st.GetSlabBar(spLocation, spSpan, spThickness);
                    if (isCalc)
                    {
                        //仕上がり鉄筋量を計算する場合
                        string vBar = slab.Parameter[0];
                        // Parameter[0] is read as the vertical bar and Parameter[1] as the
                        // horizontal bar.
                        string hBar = slab.Parameter[1];
                        // If either entry is "NG", a message naming the polygon's left-bottom
                        // location is appended and no bars are set on the slab or in Info.
                        if (vBar == "NG" || hBar == "NG")
                        {
                            string spLocation2 = GetPointLocation(dp,
                                new PointObject(po.LeftBottom), false);
                            string spSlabArea = "・"+spLocation2 + "を左下とするｽﾗﾌﾞの配筋がｽﾊﾟﾝ表でNGとなっています。\r\n";
                            slab.Result.Append(spSlabArea);
                        }
                        else
                        {
                            // When width is at least height, the bars are kept as returned;
                            // otherwise they are swapped. For example, 3640 × 2730 keeps HBar =
                            // hBar, and a square slab also keeps them.
                            if (po.MaxSize.Width >= po.MaxSize.Height) //長辺方向に足される筋
                            {
                                slab.HBar = hBar;
                                slab.VBar = vBar;


                                po.Info.Set("HBar", hBar);
                                po.Info.Set("VBar", vBar);
                            }
                            else
                            {
                                slab.HBar = vBar;
                                slab.VBar = hBar;

                                po.Info.Set("HBar", vBar);
                                po.Info.Set("VBar", hBar);
                            }
                        }
                    }
                    else
                    {
                        //モデルを照査する場合
                    }

                    lstSlab.Add(slab);
                }
            }
            catch (Exception e)
            {
                throw new ApplicationException(
                    e.Message + "(" + m_ClassName + ".Calc4GoSlab)");
            }
            finally
            {
                if (st != null) st.Dispose();
                lstPolygon = null;
            }
        }


        /// <summary>
        /// 布基礎の設計を行います。
        /// 外周のスパンに応じて、基礎幅、底盤筋を計算します。
        /// </summary>
        /// <param name="dp">対象となるDrawingPanel</param>
        /// <param name="lstFooting">対象の外周リスト</param>
        /// <param name="isCalc">再計算かどうか</param>
        public void Calc4GoBase(DrawingPanel dp, List<Footing> lstFooting, bool isCalc)
        {
            SpanTable st = null;
            try
            {
                // One SpanTable serves every footing in the list and is disposed in finally,
                // whatever the outcome.
                st = new SpanTable(this, dp);

                #region スパン表から
                for (int i = 0; i < lstFooting.Count; i++)
                {
                    Footing f = lstFooting[i];

                    float e = f.h1;
                    float de = f.h2;
                    // de1 is StandardHeight minus h1, clamped at zero: a StandardHeight of 300
                    // with h1 350 gives −50, which becomes 0.
                    float de1 = Footing.StandardHeight - f.h1;
                    if (de1 < 0) de1 = 0;

                    string spLocation = f.SpanTableLocation;
                    // Lambda is stored on the footing before the lookup, and its Value is passed
                    // on; the stored Lambda remains even when the width lookup fails.
                    f.Lambda = st.GetLambda(f.LObject);

                    f.BaseParameter = st.GetBaseWidth(e, de, de1, spLocation,
                        Footing.SoilCapacity, f.Lambda.Value);
                    // Both the width and the bar pitch must pass VB IsNumeric. Otherwise the
                    // footing is left unchanged, and unlike the slab case no message is recorded.
                    if (Microsoft.VisualBasic.Information.IsNumeric(f.BaseParameter[0]) &&
                        Microsoft.VisualBasic.Information.IsNumeric(f.BaseParameter[1]))
                    {
                        if (isCalc)
                        {
                            //仕上がり鉄筋量を計算する場合
                            f.B = Convert.ToSingle(f.BaseParameter[0]);
                            // B is parsed from the first entry, and BaseBar joins the fixed "D10@"
                            // with the second entry as text; both are mirrored into the line's
                            // Info.
                            f.BaseBar = "D10@" + f.BaseParameter[1];

                            f.LObject.Info.Set("B", f.B);
                            f.LObject.Info.Set("BaseBar", f.BaseBar);
                        }
                        else
                        {
                            //モデルを照査する場合
                        }
                    }
                }
                #endregion
            }
            catch (Exception e)
            {
                throw new ApplicationException(
                    e.Message + "(" + m_ClassName + ".Calc4GoBase)");
            }
            finally
            {
                if (st != null) st.Dispose();
            }
        }
    }
}
