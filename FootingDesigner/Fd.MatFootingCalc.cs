/*
 * Works out design stresses, required reinforcement areas and bar choices for the footing beams of
 * every slab in lstSlab. For each footing it gathers cantilever data, distributed loads from the
 * slab blocks and openings, then reduces them to moments and shears per opening and keeps the
 * largest values on the footing. The effective depth and lever arm turn those maxima into required
 * main-bar areas. In design mode (isCalc true) bars and stirrup pitch are chosen and written back
 * to the footing's line object; otherwise the bars already entered are turned into provided areas
 * and shear-reinforcement ratios. Each slab's footings are sorted once all of them are processed,
 * and any failure is rethrown as an ApplicationException naming this method.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 基礎梁断面計算クラス
    /// </summary>
    public partial class Fd : IDisposable
    {
        # region "Method"

        /// <summary>
        /// 基礎梁せい計算計算
        /// </summary>
        /// <param name="dp">描画用パネル</param>
        public void CalcBetaFooting(DrawingPanel dp, List<Slab> lstSlab, bool isCalc)
        {
            // Blocks of all slabs are pooled so that a block found along a footing can be matched
            // even when it belongs to another slab in lstSlab.
            List<SlabBlock> lstSlabBlocks = new List<SlabBlock>();

            try
            {
                // 床版ブロック情報生成
                for (int i = 0; i < lstSlab.Count; i++)
                {
                    // This first pass only fills the pool, and it runs to completion before the
                    // footing pass because the Find call below searches the whole pool.
                    Slab slab = lstSlab[i];
                    lstSlabBlocks.AddRange(slab.Blocks);
                }

                for (int i = 0; i < lstSlab.Count; i++)
                {
                    Slab slab = lstSlab[i];

                    for (int j = 0; j < slab.Footings.Count; j++)
                    {
                        // Every step below writes onto this footing object: loads and openings are
                        // appended to its lists, and maxima go into its Beam* fields.
                        Footing fo = slab.Footings[j];

                        //キャンチ梁用にキャンチした基礎梁取得
                        if (fo.IsCanti)
                        {
                            // When no cantilever footing is found, Canti stays null and
                            // IsLeftCanti and CantiLength keep the values the footing already had.
                            fo.Canti = this.GetCantiFooting(dp, fo.LObject);

                            if (fo.Canti != null)
                            {
                                // The cantilever counts as being on the left when its Left point
                                // equals the Left point of this footing's line.
                                fo.IsLeftCanti = fo.Canti.Left.Equals(fo.LObject.Left);
                                fo.CantiLength = fo.Canti.GetLength();
                            }
                        }

                        //計算に必要な情報のセットとか
                        fo.GpLong = slab.wl;

                        // 床折れに対する補正を入れる
                        fo.MhPlus.AddRange(this.GetFootingStress(dp, fo, true));
                        // Plus and minus stresses come from the same call with the flag flipped,
                        // and both are appended to the lists' existing contents.
                        fo.MhMinus.AddRange(this.GetFootingStress(dp, fo, false));


                        // スラブブロック取得
                        SYRALIO.Polygons slabBlockObjs = this.GetSlabBlocks(dp, fo.LObject);

                        //-----------
                        // 分布荷重
                        //-----------
                        for (int k = 0; k < slabBlockObjs.Count; k++)
                        {
                            // Each block along the footing line becomes one distributed load. A
                            // block is skipped when its shape is Unavailable or when no pooled
                            // SlabBlock has the same LeftBottom corner.
                            SYRALIO.PolygonObject slabBlock = slabBlockObjs[k];
                            SlabShapeEnum shape = Slab.GetSlabShape(slabBlock);
                            SlabBlock sb = lstSlabBlocks.Find(delegate(SlabBlock s) { return s.Object.LeftBottom.Equals(slabBlock.LeftBottom); });

                            //張間方向のスパン
                            if (shape != SlabShapeEnum.Unavailable
                                && sb != null)
                            {
                                if (shape == SlabShapeEnum.Rectangle) // 四角形
                                {
                                    SYRALIO.RectangleObject slabRec = slabBlock.ToRectangleObject();
                                    // Rectangular blocks are measured by their own rectangle, and
                                    // their loads are matched to openings by direct line overlap
                                    // further down.
                                    DistributedLoad ds = slab.GetDsLoad(dp, fo, sb);

                                    // Cantilever sides are read by substring. "Left" wins over
                                    // "Right" and "Bottom" over "Top", and the two axes are set
                                    // independently, so "LeftTop" sets IsLeftCanti and IsTopCanti.
                                    // A string with none of the four words leaves all four flags
                                    // as GetDsLoad set them.
                                    string cantiInfo = this.GetSlabCantiInfo(dp, ds); ;

                                    if (cantiInfo.IndexOf("Left") != -1)
                                        ds.IsLeftCanti = true;
                                    else if (cantiInfo.IndexOf("Right") != -1)
                                        ds.IsRightCanti = true;

                                    if (cantiInfo.IndexOf("Bottom") != -1)
                                        ds.IsBottomCanti = true;
                                    else if (cantiInfo.IndexOf("Top") != -1)
                                        ds.IsTopCanti = true;

                                    // SlabSize here is the size of the real rectangle; the branch
                                    // below stores the size of the virtual rectangle instead.
                                    ds.SlabSize = slabRec.Size;

                                    fo.DsLoad.Add(ds);
                                }
                                else // 五角形以上
                                {
                                    // Blocks of five or more corners are measured through a
                                    // virtual rectangle. IsVirtual makes the opening matching
                                    // below compare positions along the beam rather than full line
                                    // overlap.
                                    SYRALIO.RectangleObject slabRec = slab.GetVirtualRectangle(slabBlock);
                                    DistributedLoad ds = slab.GetDsLoad(dp, fo, sb);
                                    ds.IsVirtual = true;

                                    string cantiInfo = this.GetSlabCantiInfo(dp, ds); ;

                                    if (cantiInfo.IndexOf("Left") != -1)
                                        ds.IsLeftCanti = true;
                                    else if (cantiInfo.IndexOf("Right") != -1)
                                        ds.IsRightCanti = true;

                                    if (cantiInfo.IndexOf("Bottom") != -1)
                                        ds.IsBottomCanti = true;
                                    else if (cantiInfo.IndexOf("Top") != -1)
                                        ds.IsTopCanti = true;

                                    ds.SlabSize = slabRec.Size;

                                    fo.DsLoad.Add(ds);

                                }
                            }
                        }

                        // Flag marks loads already counted in the pairing pass below, so it is
                        // cleared first for every load of this footing.
                        for (int k = 0; k < fo.DsLoad.Count; k++)
                        {
                            fo.DsLoad[k].Flag = false;
                        }


                        float uwl1 = 0f;
                        // uwl1 becomes the largest line load on the footing. A load whose base
                        // side duplicates a later load's side is summed with it, since two slabs
                        // share that side; otherwise the load stands alone. Example in Average
                        // mode: SigmaL 10 over load width 2, plus a partner of SigmaL 8 over width
                        // 1.5, gives 20 + 12 = 32. Peak mode uses h in place of the load width.
                        for (int k = 0; k < fo.DsLoad.Count; k++)
                        {
                            DistributedLoad ds = fo.DsLoad[k];

                            if (ds.Flag == false)
                            {
                                ds.Flag = true;
                                bool isSameside = false;

                                // Each sum pairs ds with one partner at a time. When three loads
                                // share a side, the largest pairwise sum with ds is kept, not the
                                // total of all three.
                                for (int m = k + 1; m < fo.DsLoad.Count; m++)
                                {
                                    DistributedLoad ds1 = fo.DsLoad[m];
                                    if (ds.BaseSide.IsDuplicate(ds1.BaseSide))
                                    {
                                        //重複してるLineObject(床版の共有部分)だったらsigmaLとsigmaL1を足す
                                        isSameside = true;
                                        // Marking the partner stops it from starting its own pass
                                        // and being counted alone later.
                                        ds1.Flag = true;

                                        // If DesignLoad is neither Average nor Peak, no candidate
                                        // is taken and uwl1 stays 0.
                                        if (Footing.DesignLoad == FootingLoadEnum.Average)
                                        {
                                            float dw = ds.GetLoadWidth();
                                            float dw1 = ds1.GetLoadWidth();
                                            if (ds.SigmaL * dw + ds1.SigmaL * dw1 > uwl1)
                                                uwl1 = ds.SigmaL * dw + ds1.SigmaL * dw1;
                                        }
                                        else if (Footing.DesignLoad == FootingLoadEnum.Peak)
                                        {
                                            if (ds.SigmaL * ds.h + ds1.SigmaL * ds1.h > uwl1)
                                                uwl1 = ds.SigmaL * ds.h + ds1.SigmaL * ds1.h;
                                        }
                                    }
                                }

                                //重複してるLineObject(床版の共有部分)ない場合
                                if (!isSameside)
                                {
                                    if (Footing.DesignLoad == FootingLoadEnum.Average)
                                    {
                                        float w = ds.GetLoadWidth();
                                        if (ds.SigmaL * w > uwl1)
                                            uwl1 = ds.SigmaL * w;
                                    }
                                    else if (Footing.DesignLoad == FootingLoadEnum.Peak)
                                    {
                                        if (ds.SigmaL * ds.h > uwl1)
                                            uwl1 = ds.SigmaL * ds.h;
                                    }
                                }
                            }
                        }

                        // wb is 0 when no slab load matched this footing.
                        fo.wb = uwl1;

                        //-----------------------
                        // 開口ごとの情報テーブル
                        //-----------------------
                        List<Opening> Opeinings = this.GetOpenings(dp, fo);

                        // These are the maxima over all openings of this footing. They start at 0,
                        // so a footing with no openings ends with every Beam* stress at 0, and so
                        // with 0 required areas below.
                        float maxMLmid = 0f;
                        float maxMLend = 0f;
                        float maxQL = 0f;
                        float maxMSupper = 0f;
                        float maxMSlower = 0f;
                        float maxQS = 0f;

                        for (int n = 0; n < Opeinings.Count; n++)
                        {
                            Opening op = Opeinings[n];

                            //開口の場所取得
                            op.Location = GetLineInfo(dp, op.Object, m_IsReverse);

                            // The opening is added to the footing before its stresses are
                            // computed; the same object is filled in during the rest of this pass.
                            fo.Openings.Add(op);

                            // 開口の左右に壁があるかどうか
                            Wall[] nbWalls = this.GetNeighborWalls(dp, op);

                            // Neighbouring walls are attached only for the "壁構造" structure string.
                            // On a non-cantilever opening, each end without a wall is then set to
                            // Pin, and ends with a wall keep their status.
                            if (m_Structure == "壁構造")
                            {
                                op.LeftWall = nbWalls[0];
                                op.RightWall = nbWalls[1];
                            }

                            // 開口位置で左右が片持ちであれば片持ちの荷重を開口にセット
                            if (!op.IsCanti)
                            {
                                // ピンであれば片持ちでもない
                                if (op.LeftWall == null) op.LeftEnd = FootingEndStatusEnum.Pin;
                                if (op.RightWall == null) op.RightEnd = FootingEndStatusEnum.Pin;
                            }
                            else
                            {
                                // Cantilever openings skip the pin setting and instead take the
                                // concentrated load of the cantilever footing on this line.
                                op.ConcentratedLoad = this.GetCantiFootingConcentratedLoad(dp, fo.LObject);
                            }

                            // 開口にかかる荷重計算
                            // 床版接点取得
                            List<DistributedLoad> dds = new List<DistributedLoad>();

                            //床版と開口の接合部分取得
                            for (int m = 0; m < fo.DsLoad.Count; m++)
                            {
                                // dds collects the distributed loads whose slab side touches this
                                // opening; they feed roadw below.
                                DistributedLoad ds = fo.DsLoad[m];
                                // Position adjustments are made on the Clone result rather than on
                                // ds.BaseSide.
                                SYRALIO.LineObject slabbase = ds.BaseSide.Clone();

                                if (!ds.IsVirtual)
                                {
                                    // For loads from real rectangles, the opening line must
                                    // overlap the slab side directly.
                                    if (op.Object.IsDuplicate(slabbase))
                                        dds.Add(ds);
                                }
                                else
                                {
                                    // 開口が横の場合
                                    if (op.IsHorizontal && slabbase.IsHorizontal)
                                    {
                                        // For a virtual load with the same orientation, the base
                                        // side is moved onto the opening's line (its y for
                                        // horizontal lines, its x for vertical ones), so
                                        // IsDuplicate tests only the extent along the beam.
                                        slabbase.Start = new PointF(slabbase.Sx, op.Object.Sy);
                                        slabbase.End = new PointF(slabbase.Ex, op.Object.Ey);

                                        if (op.Object.IsDuplicate(slabbase))
                                            dds.Add(ds);
                                    }
                                    // 開口が縦の場合
                                    else if (op.IsVertical && slabbase.IsVertical)
                                    {
                                        slabbase.Start = new PointF(op.Object.Sx, slabbase.Sy);
                                        slabbase.End = new PointF(op.Object.Ex, slabbase.Ey);

                                        if (op.Object.IsDuplicate(slabbase))
                                            dds.Add(ds);
                                    }
                                    // 開口が横で七角形の場合
                                    else if (op.IsHorizontal && slabbase.IsVertical)
                                    {
                                        // When the orientations cross, the load counts if the
                                        // opening's coordinate lies within the side's span, ends
                                        // included. For example, a side from y 0 to 3000 matches
                                        // an opening at y 3000.
                                        if (slabbase.Bottom.Y <= op.Object.Sy && op.Object.Sy <= slabbase.Top.Y)
                                            dds.Add(ds);
                                    }
                                    // 開口が縦で七角形の場合
                                    else if (op.IsVertical && slabbase.IsHorizontal)
                                    {
                                        if (slabbase.Left.X <= op.Object.Sx && op.Object.Sx <= slabbase.Right.X)
                                            dds.Add(ds);
                                    }
                                }
                            }

                            // roadw is chosen like uwl1 but only from the loads touching this
                            // opening, and without Flag bookkeeping. A load in a shared pair is
                            // therefore also compared alone, and the pair sum wins whenever it is
                            // larger.
                            float roadw = 0f;
                            
                            for (int m = 0; m < dds.Count; m++)
                            {
                                DistributedLoad ds = dds[m];

                                if (Footing.DesignLoad == FootingLoadEnum.Average) //応力計算用荷重
                                {
                                    float w = ds.GetLoadWidth();
                                    if (ds.SigmaL * w > roadw)
                                        roadw = ds.SigmaL * w;
                                
                                }
                                else if (Footing.DesignLoad == FootingLoadEnum.Peak) //配筋計算用荷重
                                {
                                    if (ds.SigmaL * ds.h > roadw)
                                        roadw = ds.SigmaL * ds.h;
                                }

                                // Only later entries are paired with ds, so each shared pair is
                                // summed once.
                                for (int k = m + 1; k < dds.Count; k++)
                                {
                                    DistributedLoad ds1 = dds[k];

                                    if (ds1.BaseSide.IsDuplicate(ds.BaseSide))
                                    {
                                        if (Footing.DesignLoad == FootingLoadEnum.Average)
                                        {
                                            float w = ds.GetLoadWidth();
                                            float w1 = ds1.GetLoadWidth();
                                            if (ds.SigmaL * w + ds1.SigmaL * w1 > roadw)
                                                roadw = ds.SigmaL * w + ds1.SigmaL * w1;
                                        }
                                        else if (Footing.DesignLoad == FootingLoadEnum.Peak)
                                        {
                                            if (ds.SigmaL * ds.h + ds1.SigmaL * ds1.h > roadw)
                                                roadw = ds.SigmaL * ds.h + ds1.SigmaL * ds1.h;
                                        }
                                    }
                                }
                            }

                            //開口が片持ちの場合基礎重量の荷重も足しとく
                            if (op.IsCanti)
                            {
                                // wf is added after the maximum is picked, so it raises the
                                // governing load instead of competing with it.
                                roadw += op.wf;
                            }

                            // op.w is assigned before the opening's stress methods run below.
                            op.w = roadw;

                            //-------------------
                            // 開口部の最大曲げ
                            //-------------------
                            if (this.IsWallStructure)
                            {
                                // Wall structures: for shear design, each end's moment is the sum
                                // of the magnitudes of the long-term end moment and MF, and QS =
                                // QL + 1.5 QH. For example, QL 30 and QH 10 give QS 45.
                                op.MLmid = op.GetMLmid();
                                op.MLleft = op.GetMLend(true);
                                op.MLright = op.GetMLend(false);
                                op.QL = op.GetQL();
                                op.MHleft = op.GetMH(true);
                                op.MHright = op.GetMH(false);

                                // MF reuses MH at an end where one of the footing's columns sits
                                // on the opening's end point, and otherwise comes from GetMHF.
                                Column ac = fo.Columns.Find(delegate(Column c) { return op.Object.Left.Equals(c.Point); });
                                if (ac == null) op.MFleft = op.GetMHF(true);
                                else op.MFleft = op.MHleft;
                                Column bc = fo.Columns.Find(delegate(Column c) { return op.Object.Right.Equals(c.Point); });
                                if (bc == null) op.MFright = op.GetMHF(false);
                                else op.MFright = op.MHright;

                                op.QH = op.GetQH(true);

                                //せん断検討用の設計曲げモーメントを計算
                                op.MSleft = Math.Abs(op.MLleft) + Math.Abs(op.MFleft);
                                op.MSright = Math.Abs(op.MLright) + Math.Abs(op.MFright);

                                op.QS = op.QL + 1.5f * op.QH;
                            }
                            else
                            {
                                // Other structures: the ends are treated as equal, so MLright
                                // copies MLleft. For upper and lower, the plus or minus horizontal
                                // moment with the larger magnitude is kept with its sign; upper 12
                                // and -15 give MHupp -15. MSlower adds MLleft to it with signs,
                                // MSupper is the horizontal moment alone, and QS adds the
                                // magnitudes of QL and the governing QH.
                                op.MLmid = op.GetMLmid();
                                op.MLleft = op.GetMLend(true);
                                op.MLright = op.MLleft;
                                op.QL = op.GetQL();

                                op.MHupperPlus = op.GetMHupper(true);
                                op.MHlowerPlus = op.GetMHlower(true);
                                op.MHupperMinus = op.GetMHupper(false);
                                op.MHlowerMinus = op.GetMHlower(false);

                                float MHupp = op.MHupperPlus;
                                if (Math.Abs(op.MHupperMinus) > Math.Abs(op.MHupperPlus))
                                    MHupp = op.MHupperMinus;
                                float MHlow = op.MHlowerPlus;
                                if (Math.Abs(op.MHlowerMinus) > Math.Abs(op.MHlowerPlus))
                                    MHlow = op.MHlowerMinus;

                                op.MSupper = MHupp;
                                op.MSlower = op.MLleft + MHlow;

                                op.QHPlus = op.GetQH(true);
                                op.QHMinus = op.GetQH(false);

                                float QH = op.QHPlus;
                                if (Math.Abs(op.QHMinus) > Math.Abs(op.QHPlus))
                                    QH = op.QHMinus;
                                op.QS = Math.Abs(op.QL) + Math.Abs(QH);
                            }

                            // 最大曲げ（ブロックを考慮しない）
                            // 中央
                            if (!op.IsCanti)
                            {
                                // Span moments are compared with their sign, so only a positive
                                // MLmid can raise maxMLmid. End moments are compared by magnitude
                                // and keep their sign.
                                if (op.MLmid > maxMLmid)
                                    maxMLmid = op.MLmid;

                                // 端部
                                if (Math.Abs(op.MLleft) > Math.Abs(maxMLend))
                                    maxMLend = op.MLleft;
                                if (Math.Abs(op.MLright) > Math.Abs(maxMLend))
                                    maxMLend = op.MLright;
                            }
                            else
                            {
                                // For a cantilever opening, the moment at the held end goes into
                                // maxMLmid: the right end when the left end is Free, the left end
                                // otherwise. maxMLend is left untouched.
                                if (op.LeftEnd == FootingEndStatusEnum.Free)
                                {
                                    if (Math.Abs(op.MLright) > Math.Abs(maxMLmid))
                                        maxMLmid = op.MLright;
                                }
                                else
                                {
                                    if (Math.Abs(op.MLleft) > Math.Abs(maxMLmid))
                                        maxMLmid = op.MLleft;
                                }
                            }

                            // 剪断
                            if (op.QL > maxQL)
                                maxQL = op.QL;

                            // maxQL above is compared with its sign, so a negative QL never raises
                            // it. In wall structures the left-end value feeds maxMSlower and the
                            // right-end value feeds maxMSupper.
                            if (this.IsWallStructure)
                            {
                                if (Math.Abs(op.MSleft) > Math.Abs(maxMSlower))
                                    maxMSlower = op.MSleft;
                                if (Math.Abs(op.MSright) > Math.Abs(maxMSupper))
                                    maxMSupper = op.MSright;
                            }
                            else
                            {
                                if (Math.Abs(op.MSupper) > Math.Abs(maxMSupper))
                                    maxMSupper = op.MSupper;

                                if (Math.Abs(op.MSlower) > Math.Abs(maxMSlower))
                                    maxMSlower = op.MSlower;
                            }

                            // Every maximum keeps the sign of the value that set it; only its
                            // magnitude is used in the area formulas below.
                            if (Math.Abs(op.QS) > Math.Abs(maxQS))
                                maxQS = op.QS;


                        }

                        // Upper bars are sized from the span or cantilever moment and lower bars
                        // from the end moment; the shear-design moments follow the upper/lower
                        // split chosen above.
                        fo.BeamMLupper = maxMLmid;
                        fo.BeamMLlower = maxMLend;
                        fo.BeamQL = maxQL;
                        fo.BeamMSupper = maxMSupper;
                        fo.BeamMSlower = maxMSlower;
                        fo.BeamQS = maxQS;

                        //---------
                        // せい計算
                        //---------
                        // 有効せい
                        float dx = fo.D - fo.ct; // 上端
                        // Effective depth is the beam depth D minus the top cover ct or the bottom
                        // cover cb.
                        float dy = fo.D - fo.cb; // 下端

                        // 応力中心間距離
                        float jx = 0.875f * dx; // 上端
                        // The lever arm is j = 7/8 of the effective depth. For example, D 600 and
                        // ct 60 give dx 540 and jx 472.5.
                        float jy = 0.875f * dy; // 下端

                        fo.BeamUpperJ = jx;
                        fo.BeamLowerJ = jy;

                        //--------------
                        // 必要鉄筋比計算
                        //--------------
                        float l1 = Footing.ftlSmall;
                        // Small-bar allowable stresses are the default. l and s are the long-term
                        // and short-term pair, with 1 for the upper bars and 3 for the lower bars.
                        float s1 = Footing.ftsSmall;

                        float l3 = Footing.ftlSmall;
                        float s3 = Footing.ftsSmall;

                        // Only in check mode are the bars already entered read; a bar of diameter
                        // 19 or more switches that side to the large-bar allowables. In design
                        // mode the small-bar values always apply.
                        if (!isCalc)
                        {
                            string upper = Footing.GetSmallBar(fo.UpperMainBar);
                            string lower = Footing.GetSmallBar(fo.LowerMainBar);
                            float uppercha = Footing.GetBarDiameter(upper);
                            float lowercha = Footing.GetBarDiameter(lower);

                            if (uppercha >= 19F)
                            {
                                l1 = Footing.ftlLarge;
                                s1 = Footing.ftsLarge;
                            }

                            if (lowercha >= 19F)
                            {
                                l3 = Footing.ftlLarge;
                                s3 = Footing.ftsLarge;
                            }
                        }

                        // 主筋の断面積
                        float atlsup = 1000000.0f * Math.Abs(maxMLmid) / (l1 * jx);
                        // Each required area is |moment| × 1,000,000 / (allowable stress × j). For
                        // example, moment 20 with l1 195 and jx 472.5 gives 20,000,000 / 92,137.5
                        // ≈ 217.1.
                        float atsup = 1000000.0f * Math.Abs(maxMSupper) / (s1 * jx);
                        float atlslow = 1000000.0f * Math.Abs(maxMLend) / (l3 * jy);
                        float atslow = 1000000.0f * Math.Abs(maxMSlower) / (s3 * jy);
                        // The long-term areas are saved here, before the minimum below is applied.
                        fo.BeamUpperAtlOrigin = atlsup;
                        fo.BeamLowerAtlOrigin = atlslow;

                        //最小鉄筋比（コンクリートの断面積×0.004）
                        float atMinUpper = fo.b * dx * 0.004f;
                        // The minimum is 0.004 × b × d, but no more than 4/3 of the required
                        // long-term area. For example, b 300 and dx 540 give 648, and with atlsup
                        // 217.1 the cap of about 289.5 is used.
                        if (atlsup * 4f / 3f < atMinUpper) atMinUpper = atlsup * 4f / 3f;
                        float atMinLower = fo.b * dy * 0.004f;
                        if (atlslow * 4f / 3f < atMinLower) atMinLower = atlslow * 4f / 3f;

                        fo.BeamUpperAtMin = atMinUpper;
                        fo.BeamLowerAtMin = atMinLower;

                        // The minimum raises the long-term areas only when UseBeamAtMin is set;
                        // the short-term areas are never raised.
                        if (Footing.UseBeamAtMin)
                        {
                            if (atlsup < atMinUpper) atlsup = atMinUpper;
                            if (atlslow < atMinLower) atlslow = atMinLower;
                        }

                        fo.BeamUpperAtl = atlsup;
                        fo.BeamUpperAts = atsup;
                        fo.BeamLowerAtl = atlslow;
                        fo.BeamLowerAts = atslow;

                        //------------
                        // 鉄筋量決定
                        //------------
                        if (isCalc)
                        {
                            //cndオブジェクトに代入した文章をリセットしとく。
                            fo.UpperMainBar = string.Empty;
                            // In design mode, earlier bar strings are cleared so that a side with
                            // no suitable bar ends up empty.
                            fo.LowerMainBar = String.Empty;

                            // This keeps the first three characters of the stirrup and drops any
                            // earlier "@pitch" part; a new pitch is appended below.
                            if (fo.Stirrup.Length > 2)
                                fo.Stirrup = fo.Stirrup.Substring(0, 3);

                            // The larger of the long-term and short-term areas governs the upper
                            // bar, and on a tie the short-term area is used. An empty string from
                            // GetMainBar means no bar fits.
                            if (atlsup > atsup)
                            {
                                string s = Footing.GetMainBar(atlsup, fo.IsDouble);

                                if (s != String.Empty)
                                {
                                    fo.UpperMainBar = s;
                                }
                                else
                                {
                                    string strError = "・" + fo.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    // The error line is appended only if Result does not already
                                    // contain it, so repeated runs add no copies.
                                    if (fo.Result.ToString().IndexOf(strError) == -1)
                                        fo.Result.Append(strError);
                                }
                            }
                            else
                            {
                                string s = Footing.GetMainBar(atsup, fo.IsDouble);

                                if (s != String.Empty)
                                {
                                    fo.UpperMainBar = s;
                                }
                                else
                                {
                                    string strError = "・" + fo.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    if (fo.Result.ToString().IndexOf(strError) == -1)
                                        fo.Result.Append(strError);
                                }
                            }

                            // Lower bars follow the same rule, using the areas from the end
                            // moment.
                            if (atlslow > atslow)
                            {
                                string s = Footing.GetMainBar(atlslow, fo.IsDouble);

                                if (s != String.Empty)
                                {
                                    fo.LowerMainBar = s;
                                }
                                else
                                {
                                    string strError = "・" + fo.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    if (fo.Result.ToString().IndexOf(strError) == -1)
                                        fo.Result.Append(strError);
                                }
                            }
                            else
                            {
                                string s = Footing.GetMainBar(atslow, fo.IsDouble);

                                if (s != String.Empty)
                                {
                                    fo.LowerMainBar = s;
                                }
                                else
                                {
                                    string strError = "・" + fo.LocationAndRange + "の基礎梁で主筋が最大径を超えました。\r\n";
                                    if (fo.Result.ToString().IndexOf(strError) == -1)
                                        fo.Result.Append(strError);
                                }
                            }

                            // Post-processing runs only when both sides got a bar. A comma in a
                            // bar string marks two combined entries.
                            if (fo.UpperMainBar != String.Empty && fo.LowerMainBar != String.Empty)
                            {
                                //同じ太さの重ね配筋の場合1本に
                                if (fo.UpperMainBar.IndexOf(",") != -1)
                                    if (Footing.IsMainBarDualSame)
                                        fo.UpperMainBar = Footing.GetMainBar(fo.UpperMainBar);

                                if (fo.LowerMainBar.IndexOf(",") != -1)
                                    if (Footing.IsMainBarDualSame)
                                        fo.LowerMainBar = Footing.GetMainBar(fo.LowerMainBar);

                                //上端下端で太さを統一する場合
                                if (Footing.IsMainBarSame && fo.UpperMainBar != fo.LowerMainBar)
                                {
                                    // With IsMainBarSame, both sides get the single string
                                    // returned by the two-argument GetMainBar.
                                    string cha = Footing.GetMainBar(fo.UpperMainBar, fo.LowerMainBar);

                                    fo.UpperMainBar = cha;
                                    fo.LowerMainBar = cha;
                                }
                            }

                            // スターラップの計算
                            float maximumABCD = Footing.AlphaMax;

                            // The long-term pitch s1max comes from maxQL and the short-term pitch
                            // s2max from maxQS, both with AlphaMax.
                            float s1max = Footing.GetStirrupPitch(fo, maxQL, maximumABCD, false);
                            float s2max = Footing.GetStirrupPitch(fo, maxQS, maximumABCD, true);

                            // The stored b·j·α·fs products use the smaller of the two lever arms.
                            if (fo.BeamLowerJ < fo.BeamUpperJ)
                            {
                                fo.bjafsL = fo.b * fo.BeamLowerJ * fo.Alpha * Footing.Fsl;
                                fo.bjafsS = fo.b * fo.BeamLowerJ * fo.Alpha * Footing.Fss;
                            }
                            else
                            {
                                fo.bjafsL = fo.b * fo.BeamUpperJ * fo.Alpha * Footing.Fsl;
                                fo.bjafsS = fo.b * fo.BeamUpperJ * fo.Alpha * Footing.Fss;
                            }

                            // The smaller pitch governs and is floored to a multiple of
                            // StirrupPitchRound. For example, 237 with a step of 50 gives
                            // (int)4.74 × 50 = 200, and "@200" is appended to the three-character
                            // bar. If the governing pitch is below StirrupPitchMin, Stirrup stays
                            // the bare bar and an error line is logged.
                            if (s1max < s2max)
                            {
                                if (s1max >= Footing.StirrupPitchMin)
                                {
                                    float round = (int)(s1max / Footing.StirrupPitchRound) * Footing.StirrupPitchRound;
                                    string s = fo.Stirrup.Substring(0, 3);
                                    fo.Stirrup = s + "@" + round.ToString();
                                }
                                else
                                {
                                    string strError = "・" + fo.LocationAndRange + "の基礎梁でｽﾀｰﾗｯﾌﾟﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。\r\n";
                                    if (fo.Result.ToString().IndexOf(strError) == -1)
                                        fo.Result.Append(strError);
                                }
                            }
                            else
                            {
                                if (s2max >= Footing.StirrupPitchMin)
                                {
                                    float round = (int)(s2max / Footing.StirrupPitchRound) * Footing.StirrupPitchRound;
                                    string s = fo.Stirrup.Substring(0, 3);
                                    fo.Stirrup = s + "@" + round.ToString();
                                }
                                else
                                {
                                    string strError = "・" + fo.LocationAndRange + "の基礎梁でｽﾀｰﾗｯﾌﾟﾋﾟｯﾁが最小ﾋﾟｯﾁ未満となりました。\r\n";
                                    if (fo.Result.ToString().IndexOf(strError) == -1)
                                        fo.Result.Append(strError);
                                }
                            }

                            // The results are also stored in the line object's Info under these
                            // keys; a side with no bar found stores an empty string.
                            fo.LObject.Info.Set("UpperMainBar", fo.UpperMainBar);
                            fo.LObject.Info.Set("LowerMainBar", fo.LowerMainBar);
                            fo.LObject.Info.Set("Stirrup", fo.Stirrup);
                        }
                        else
                        {
                            //検討モードで鉄筋検討
                            if (fo.UpperMainBar != String.Empty)
                            {
                                // In check mode, the provided main-bar area is summed from the
                                // entered string. Entries are separated by commas, and each is
                                // either "count-bar" or a bare bar that counts once; "2-a,b" gives
                                // 2 × area(a) + area(b).
                                float barArea = 0F;
                                string[] barsAndNum = fo.UpperMainBar.Split(',');

                                for (int k = 0; k < barsAndNum.Length; k++)
                                {
                                    int sepIndex = barsAndNum[k].IndexOf("-");
                                    if (sepIndex != -1)
                                    {
                                        // A count that is not numeric makes Convert.ToInt32 throw,
                                        // which the catch below rethrows as an
                                        // ApplicationException.
                                        int num = Convert.ToInt32(barsAndNum[k].Substring(0, sepIndex));
                                        string bar = barsAndNum[k].Substring(sepIndex + 1);

                                        barArea += num * Footing.GetBarArea(bar);
                                    }
                                    else
                                    {
                                        string bar = barsAndNum[k];

                                        barArea += Footing.GetBarArea(bar);
                                    }
                                }

                                fo.BeamUpperAt = barArea;
                            }

                            if (fo.LowerMainBar != String.Empty)
                            {
                                float barArea = 0F;
                                string[] barsAndNum = fo.LowerMainBar.Split(',');

                                for (int k = 0; k < barsAndNum.Length; k++)
                                {
                                    int sepIndex = barsAndNum[k].IndexOf("-");
                                    if (sepIndex != -1)
                                    {
                                        int num = Convert.ToInt32(barsAndNum[k].Substring(0, sepIndex));
                                        string bar = barsAndNum[k].Substring(sepIndex + 1);

                                        barArea += num * Footing.GetBarArea(bar);
                                    }
                                    else
                                    {
                                        string bar = barsAndNum[k];

                                        barArea += Footing.GetBarArea(bar);
                                    }
                                }

                                fo.BeamLowerAt = barArea;
                            }

                            // The stirrup is read as the bar in its first three characters and a
                            // pitch after "@". Without "@" no stirrup values are computed.
                            if (fo.Stirrup.IndexOf("@") != -1)
                            {
                                int tannIndex = fo.Stirrup.IndexOf("@");
                                float stirrupPitch = Convert.ToSingle(fo.Stirrup.Substring(tannIndex + 1));

                                string bar = fo.Stirrup.Substring(0, 3);

                                float stirrupArea = Footing.GetBarArea(bar);
                                // IsDouble doubles the stirrup area, just as it is passed to
                                // GetMainBar in design mode.
                                if (fo.IsDouble) stirrupArea *= 2F;

                                fo.BeamStirrupAt = stirrupArea;

                                // A stirrup diameter of 19 or more switches the ft values used in
                                // the pw denominators to the large-bar allowables.
                                float fts1 = Footing.ftlSmall;
                                float fts2 = Footing.ftsSmall;

                                if (Footing.GetBarDiameter(bar) >= 19F)
                                {
                                    fts1 = Footing.ftlLarge;
                                    fts2 = Footing.ftsLarge;
                                }

                                float bjafsL = fo.b * fo.BeamLowerJ * fo.Alpha * Footing.Fsl;
                                if (fo.BeamUpperJ < fo.BeamLowerJ)
                                    bjafsL = fo.b * fo.BeamUpperJ * fo.Alpha * Footing.Fsl;

                                // The shear-reinforcement ratio starts at 0.002 and grows with the
                                // part of 1000 × shear that exceeds b·j·α·fs: pw = 0.002 + (1000Q
                                // − bjαfs) / (0.5·b·j·ft). For example, b 300, j 472.5, ft 195,
                                // 1000Q 100,000 and bjαfs 80,000 give 0.002 + 20,000 / 13,820,625
                                // ≈ 0.00345.
                                float pwL = 0.002F;
                                if (1000F * maxQL > bjafsL)
                                    pwL += ((1000F * maxQL) - bjafsL) / (0.5F * fo.b * fo.BeamUpperJ * fts1);

                                // Area needed at the entered pitch = pitch × b × pw. With pitch
                                // 200, the example above gives about 207.
                                float pwat_l = stirrupPitch * fo.b * pwL;

                                fo.bjafsL = bjafsL;
                                fo.pwL = pwL;
                                fo.BeamStirrupAtl = pwat_l;

                                float bjafsS = fo.b * fo.BeamLowerJ * fo.Alpha * Footing.Fss;
                                if (fo.BeamUpperJ < fo.BeamLowerJ)
                                    bjafsS = fo.b * fo.BeamUpperJ * fo.Alpha * Footing.Fss;

                                // The short-term check repeats the steps above with maxQS, Fss and
                                // the short-term ft.
                                float pwS = 0.002F;
                                if (1000F * maxQS > bjafsS)
                                    pwS += ((1000F * maxQS) - bjafsS) / (0.5F * fo.b * fo.BeamUpperJ * fts2);

                                float pwat_s = stirrupPitch * fo.b * pwS;

                                fo.bjafsS = bjafsS;
                                fo.pwS = pwS;
                                fo.BeamStirrupAts = pwat_s;
                            }
                        }
                    }

                    // Sorting happens only after every footing of this slab is processed, so the
                    // loop above works in the incoming order.
                    FootingSortComparer footingComparer = new FootingSortComparer();
                    slab.Footings.Sort(footingComparer);
                }
            }
            catch (Exception err)
            {
                // Any exception, including one from a helper, is rethrown as an
                // ApplicationException whose message ends with this class name and method name;
                // only the message text is carried over.
                throw new ApplicationException(err.Message + "(" + this.m_ClassName + ".CalcBetaFooting)");
            }
            finally
            {
                // This runs on success and on failure alike, dropping the pooled block list.
                lstSlabBlocks = null;
            }
        }

        # endregion
    }
}
