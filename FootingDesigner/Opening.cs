/*
 * Represents one span of a foundation beam between supports and computes its design forces.
 * Long-term moments and shear come from the load w and the two end conditions. A cantilever is
 * measured from its free end and adds its concentrated loads. Horizontal-load moments and shear
 * come from the Footing's MhPlus or MhMinus section list, taking the section that contains the
 * midpoint or an end point. The Get methods only compute. Results are stored through the setters,
 * and the Trace properties print formulas with those stored values. So w, the end conditions and
 * the loads must be set, and the results assigned, before tracing.
 */
using SYRALIO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;

namespace FootingDesigner
{
    /// <summary>
    /// 開口クラス（基礎梁の支点間の1スパン）
    /// 長期：設計荷重 w(kN/m) を受ける梁として端部条件から ML・QL を求める（片持ちは片持ち梁）。
    /// 水平荷重時：基礎梁の応力図（Footing.MhPlus / MhMinus）から MH・MF・QH を読む。
    /// 曲げモーメントは上端引張を正とする（スパン中央が正、固定端が負、片持ちの固定端は正）。
    /// </summary>
    public class Opening
    {
        private string m_ClassName = "Opening";

        private Fd m_Fd = null;
        private Footing m_Footing = null;
        private LineObject m_Object = null;
        private string m_Location = string.Empty;
        private bool m_IsCanti = false;
        private FootingEndStatusEnum m_LeftEnd = FootingEndStatusEnum.Mid;
        private FootingEndStatusEnum m_RightEnd = FootingEndStatusEnum.Mid;
        private Wall m_LeftWall = null;
        private Wall m_RightWall = null;
        private float m_w = 0;
        /// <summary>
        /// Never null, because the ConcentratedLoad setter replaces null with an empty list.
        /// </summary>
        private List<Load> m_ConcentratedLoad = new List<Load>();

        private float m_MLmid = 0, m_MLleft = 0, m_MLright = 0, m_QL = 0;
        private float m_MHleft = 0, m_MHright = 0, m_MFleft = 0, m_MFright = 0;
        private float m_QH = 0, m_QHPlus = 0, m_QHMinus = 0;
        private float m_MSleft = 0, m_MSright = 0, m_MSupper = 0, m_MSlower = 0, m_QS = 0;
        private float m_MHupperPlus = 0, m_MHupperMinus = 0, m_MHlowerPlus = 0, m_MHlowerMinus = 0;

        /// <param name="fd">Fd</param>
        /// <param name="span">支点間のライン</param>
        /// <param name="footing">スパンを含む基礎梁</param>
        public Opening(Fd fd, LineObject span, Footing footing)
        {
            m_Fd = fd;
            m_Object = span;
            m_Footing = footing;
            // 端部条件の初期値は単一スパンの応力様式による（壁の無い側は呼び出し元でピンにする）
            if (Footing.SingleSpanStress == SingleSpanStressEnum.EndPin) m_LeftEnd = FootingEndStatusEnum.Pin;
            else if (Footing.SingleSpanStress == SingleSpanStressEnum.EndFixed) m_LeftEnd = FootingEndStatusEnum.Fixed;
            // Both ends start the same. With any other single-span style they stay Mid, which
            // GetEndCase puts in case 2.
            m_RightEnd = m_LeftEnd;
        }

        #region 形状

        public LineObject Object { get { return m_Object; } }
        /// <summary>始点（左端、縦のときは下端）</summary>
        public PointF Start { get { return IsVertical ? m_Object.Bottom : m_Object.Left; } }
        /// <summary>終点（右端、縦のときは上端）</summary>
        public PointF End { get { return IsVertical ? m_Object.Top : m_Object.Right; } }
        public PointF MidPoint { get { return m_Object.MidPoint; } }
        public float Sx { get { return Start.X; } }
        public float Sy { get { return Start.Y; } }
        public float Ex { get { return End.X; } }
        public float Ey { get { return End.Y; } }
        /// <summary>スパン長(mm)</summary>
        public float Length { get { return m_Object.GetLength(); } }
        public bool IsHorizontal { get { return m_Object.IsHorizontal; } }
        public bool IsVertical { get { return m_Object.IsVertical; } }
        public string Location { get { return m_Location; } set { m_Location = value; } }

        #endregion

        #region 支持条件と荷重

        /// <summary>
        /// IsCanti switches every long-term formula to the cantilever form. The Free end marks the
        /// unsupported side.
        /// </summary>
        public bool IsCanti { get { return m_IsCanti; } set { m_IsCanti = value; } }
        public FootingEndStatusEnum LeftEnd { get { return m_LeftEnd; } set { m_LeftEnd = value; } }
        public FootingEndStatusEnum RightEnd { get { return m_RightEnd; } set { m_RightEnd = value; } }
        public Wall LeftWall { get { return m_LeftWall; } set { m_LeftWall = value; } }
        public Wall RightWall { get { return m_RightWall; } set { m_RightWall = value; } }
        /// <summary>設計荷重(kN/m)</summary>
        public float w { set { m_w = value; } }
        /// <summary>基礎梁の自重(kN/m)</summary>
        public float wf { get { return m_Footing.Weight; } }
        /// <summary>片持ち部の集中荷重（Position は固定端からの距離(m)、Value は荷重(kN)）</summary>
        public List<Load> ConcentratedLoad { set { m_ConcentratedLoad = value ?? new List<Load>(); } }

        #endregion

        #region 結果

        public float MLmid { get { return m_MLmid; } set { m_MLmid = value; } }
        public float MLleft { get { return m_MLleft; } set { m_MLleft = value; } }
        public float MLright { get { return m_MLright; } set { m_MLright = value; } }
        public float QL { get { return m_QL; } set { m_QL = value; } }
        public float MHleft { get { return m_MHleft; } set { m_MHleft = value; } }
        public float MHright { get { return m_MHright; } set { m_MHright = value; } }
        public float MFleft { get { return m_MFleft; } set { m_MFleft = value; } }
        public float MFright { get { return m_MFright; } set { m_MFright = value; } }
        public float QH { get { return m_QH; } set { m_QH = value; } }
        public float QHPlus { get { return m_QHPlus; } set { m_QHPlus = value; } }
        public float QHMinus { get { return m_QHMinus; } set { m_QHMinus = value; } }
        public float MSleft { get { return m_MSleft; } set { m_MSleft = value; } }
        public float MSright { get { return m_MSright; } set { m_MSright = value; } }
        public float MSupper { get { return m_MSupper; } set { m_MSupper = value; } }
        public float MSlower { get { return m_MSlower; } set { m_MSlower = value; } }
        public float QS { get { return m_QS; } set { m_QS = value; } }
        public float MHupperPlus { get { return m_MHupperPlus; } set { m_MHupperPlus = value; } }
        public float MHupperMinus { get { return m_MHupperMinus; } set { m_MHupperMinus = value; } }
        public float MHlowerPlus { get { return m_MHlowerPlus; } set { m_MHlowerPlus = value; } }
        public float MHlowerMinus { get { return m_MHlowerMinus; } set { m_MHlowerMinus = value; } }

        #endregion

        #region 長期の応力

        /// <summary>スパン中央の曲げモーメント(kN･m)</summary>
        public float GetMLmid()
        {
            // For a cantilever, the midspan value is the moment half the length in from the free
            // end.
            if (m_IsCanti) return GetCantiM(Length / 2f);
            // L is in metres. For example, w 10 kN/m and L 2.0 m give wl2 40. Case 0 returns 5.0,
            // case 1 returns 1.667 and case 2 returns 2.8125, the 9/128 maximum of a propped
            // cantilever.
            float wl2 = m_w * L * L;
            int c = GetEndCase();
            if (c == 0) return wl2 / 8f;
            if (c == 1) return wl2 / 24f;
            return 9f * wl2 / 128f;
        }

        /// <summary>端部の曲げモーメント(kN･m)</summary>
        /// <param name="left">true:左端 false:右端</param>
        public float GetMLend(bool left)
        {
            FootingEndStatusEnum end = left ? m_LeftEnd : m_RightEnd;
            // On a cantilever the free end gives 0 and the other end gives the full-length moment,
            // positive under this sign rule.
            if (m_IsCanti) return end == FootingEndStatusEnum.Free ? 0f : GetCantiM(Length);
            if (IsPinLike(end)) return 0f;
            // A pin-like end was handled above, so case 0 cannot occur here. Both ends fixed gives
            // −wL²/12 (−3.333 for w 10, L 2). Every other combination, Mid ends included, gives
            // −wL²/8 (−5.0).
            return GetEndCase() == 1 ? -m_w * L * L / 12f : -m_w * L * L / 8f;
        }

        /// <summary>長期のせん断力(kN)</summary>
        public float GetQL()
        {
            // The cantilever shear at the fixed end is the whole distributed load plus the sum of
            // the concentrated loads.
            if (m_IsCanti) return m_w * L + GetLoadSum(false);
            // Case 2 gives 5wL/8, the fixed-end reaction of a propped cantilever (12.5 for w 10, L
            // 2). Cases 0 and 1 give wL/2 (10.0).
            return GetEndCase() == 2 ? 5f * m_w * L / 8f : m_w * L / 2f;
        }

        /// <summary>
        /// 左端から x(mm) の位置の長期曲げモーメント(kN･m)：片持ちは片持ち梁の式、それ以外は両端と中央の値を通る放物線
        /// </summary>
        public float GetML(float x)
        {
            // x is measured from the left end. When the right end is free, the distance from the
            // free end is Length − x.
            if (m_IsCanti)
            {
                // 自由端からの距離で求める
                return GetCantiM(m_LeftEnd == FootingEndStatusEnum.Free ? x : Length - x);
            }
            // r runs from 0 to 1 along the span. c is how far the stored midspan value lies above
            // the straight line between the end values.
            float r = x / Length;
            float c = m_MLmid - (m_MLleft + m_MLright) / 2f;
            // The curve passes through MLleft at r 0, MLmid at r 0.5 and MLright at r 1. For
            // example, ends −3.333 and midspan 1.667 give c 5.0, so at r 0.25 the result is −3.333
            // + 0.75 × 5 = 0.417. Stored values are used, so they must be assigned first.
            return m_MLleft * (1 - r) + m_MLright * r + 4f * c * r * (1 - r);
        }

        #endregion

        #region 水平荷重時の応力

        /// <summary>壁芯の曲げモーメント(kN･m)：開口を含む応力区間の端の値</summary>
        public float GetMH(bool left)
        {
            // Uses the positive-loading list only. It returns the values at the section's ends,
            // not at the opening's own ends.
            BeamStress bs = FindStress(true, MidPoint);
            if (bs == null) return 0f;
            return left ? bs.StartValue : bs.EndValue;
        }

        /// <summary>フェイス位置（開口端）の曲げモーメント(kN･m)</summary>
        public float GetMHF(bool left)
        {
            BeamStress bs = FindStress(true, MidPoint);
            if (bs == null) return 0f;
            // Interpolates the section linearly at the opening's own start or end point.
            return GetValue(bs, left ? Start : End);
        }

        /// <summary>水平荷重時のせん断力(kN) = (M右 - M左) / L</summary>
        public float GetQH(bool plus)
        {
            BeamStress bs = FindStress(plus, MidPoint);
            // A missing section, or one of zero length, gives 0 instead of a division.
            if (bs == null || GetDistance(bs.Start, bs.End) == 0) return 0f;
            // Length is converted to metres. For example, −20 and 20 kN·m over 4000 mm give 40 /
            // 4.0 = 10 kN.
            return (bs.EndValue - bs.StartValue) / (GetDistance(bs.Start, bs.End) / 1000f);
        }

        /// <summary>開口両端のうち正側の最大値（上端引張）(kN･m)</summary>
        public float GetMHupper(bool plus)
        {
            // The result is clamped at 0, so if both ends are negative it is 0. End values 5 and
            // −3 give 5.
            return Math.Max(0f, Math.Max(GetValue(plus, Start), GetValue(plus, End)));
        }

        /// <summary>開口両端のうち負側の最大値（下端引張）(kN･m)</summary>
        public float GetMHlower(bool plus)
        {
            // The result is clamped at 0 from above. End values 5 and −3 give −3, and two positive
            // ends give 0.
            return Math.Min(0f, Math.Min(GetValue(plus, Start), GetValue(plus, End)));
        }

        #endregion

        #region 計算過程

        public string TraceMLmid
        {
            get
            {
                // Cantilevers and w 0 print only the stored value, with no formula.
                if (m_IsCanti || m_w == 0) return m_MLmid.ToString("0.000 (kN･m)") + "\r\n";
                int c = GetEndCase();
                string f = c == 0 ? "w x L² / 8" : c == 1 ? "w x L² / 24" : "9 x w x L² / 128";
                // The text is built by replacing the letters w and L with numbers. The result
                // shown is the stored m_MLmid and is not recalculated.
                return f + " = " + f.Replace("w", m_w.ToString("0.000")).Replace("L", L.ToString("0.000")) + " = " + m_MLmid.ToString("0.000 (kN･m)") + "\r\n";
            }
        }

        public string TraceMLleft { get { return TraceMLend(true, m_MLleft); } }
        public string TraceMLright { get { return TraceMLend(false, m_MLright); } }

        public string TraceQL
        {
            get
            {
                string f;
                if (m_IsCanti)
                {
                    // ΣP appears only when there are concentrated loads. GetLoadTrace adds each
                    // load as a " + P" term.
                    f = "w x L" + (m_ConcentratedLoad.Count > 0 ? " + ΣP" : "");
                    return f + " = " + m_w.ToString("0.000") + " x " + L.ToString("0.000") + GetLoadTrace(false) + " = " + m_QL.ToString("0.000 (kN)") + "\r\n";
                }
                f = GetEndCase() == 2 ? "5 x w x L / 8" : "w x L / 2";
                return f + " = " + f.Replace("w", m_w.ToString("0.000")).Replace("L", L.ToString("0.000")) + " = " + m_QL.ToString("0.000 (kN)") + "\r\n";
            }
        }

        public string TraceMHleft { get { return m_MHleft.ToString("0.000 (kN･m)") + "\r\n"; } }
        public string TraceMHright { get { return m_MHright.ToString("0.000 (kN･m)") + "\r\n"; } }

        public string TraceQH
        {
            get
            {
                // The formula uses the positive-loading section. With no section, only the stored
                // value is printed.
                BeamStress bs = FindStress(true, MidPoint);
                if (bs == null) return m_QH.ToString("0.000 (kN)") + "\r\n";
                return "(M右 - M左) / L = (" + bs.EndValue.ToString("0.000") + " - (" + bs.StartValue.ToString("0.000") + ")) / " +
                    (GetDistance(bs.Start, bs.End) / 1000f).ToString("0.000") + " = " + m_QH.ToString("0.000 (kN)") + "\r\n";
            }
        }

        public string TraceMFleft { get { return TraceMF(true, m_MFleft); } }
        public string TraceMFright { get { return TraceMF(false, m_MFright); } }

        public string TraceMSleft
        {
            get { return "|ML左| + |MF左| = " + Math.Abs(m_MLleft).ToString("0.000") + " + " + Math.Abs(m_MFleft).ToString("0.000") + " = " + m_MSleft.ToString("0.000 (kN･m)") + "\r\n"; }
        }

        public string TraceMSright
        {
            get { return "|ML右| + |MF右| = " + Math.Abs(m_MLright).ToString("0.000") + " + " + Math.Abs(m_MFright).ToString("0.000") + " = " + m_MSright.ToString("0.000 (kN･m)") + "\r\n"; }
        }

        public string TraceQS
        {
            get
            {
                // For wall structures the line prints QL + 1.5 × QH. Otherwise the QH term shown
                // is |QS − |QL||, taken from the stored QS rather than from m_QH.
                if (m_Fd.IsWallStructure)
                    return "QL + 1.5 x QH = " + m_QL.ToString("0.000") + " + 1.5 x " + m_QH.ToString("0.000") + " = " + m_QS.ToString("0.000 (kN)") + "\r\n";
                return "|QL| + |QH| = " + Math.Abs(m_QL).ToString("0.000") + " + " + Math.Abs(m_QS - Math.Abs(m_QL)).ToString("0.000") + " = " + m_QS.ToString("0.000 (kN)") + "\r\n";
            }
        }

        #endregion

        #region private

        /// <summary>スパン長(m)</summary>
        private float L { get { return Length / 1000f; } }

        /// <summary>
        /// Free counts as pin-like: neither condition carries an end moment.
        /// </summary>
        private static bool IsPinLike(FootingEndStatusEnum end)
        {
            return end == FootingEndStatusEnum.Pin || end == FootingEndStatusEnum.Free;
        }

        /// <summary>
        /// 端部条件の組合せ：0 両端ピン、1 両端固定、2 それ以外（片端ピン他端固定。中間は片端ピン他端固定として両端を包絡する）
        /// </summary>
        private int GetEndCase()
        {
            // For example, Pin + Free gives 0 and Fixed + Fixed gives 1. Fixed + Pin, Fixed + Mid
            // and any pair with Mid give 2.
            bool lp = IsPinLike(m_LeftEnd);
            bool rp = IsPinLike(m_RightEnd);
            if (lp && rp) return 0;
            if (m_LeftEnd == FootingEndStatusEnum.Fixed && m_RightEnd == FootingEndStatusEnum.Fixed) return 1;
            return 2;
        }

        /// <summary>片持ち梁の自由端から u(mm) の位置の曲げモーメント(kN･m)</summary>
        private float GetCantiM(float u)
        {
            // u is converted to metres. The distributed part is w u²/2, so w 10 and u 1.5 give
            // 11.25.
            float um = u / 1000f;
            float m = m_w * um * um / 2f;
            foreach (Load load in m_ConcentratedLoad)
            {
                // Position is measured from the fixed end and capped at L, so a load beyond L sits
                // at the free end. A load adds only to sections closer to the fixed end than
                // itself. For example, L 2 and Position 0.5 give up 1.5, so u 2.0 adds P × 0.5.
                float up = Math.Max(0f, L - Math.Min(load.Position, L)); // 荷重の自由端からの距離
                if (um > up) m += load.Value * (um - up);
            }
            return m;
        }

        /// <summary>集中荷重の合計（moment:true なら固定端まわりのモーメント）</summary>
        private float GetLoadSum(bool moment)
        {
            float sum = 0;
            // Positions are capped at L, the same as in GetCantiM.
            foreach (Load load in m_ConcentratedLoad) sum += moment ? load.Value * Math.Min(load.Position, L) : load.Value;
            return sum;
        }

        /// <summary>集中荷重の計算過程（" + P x a ..."）</summary>
        private string GetLoadTrace(bool moment)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Load load in m_ConcentratedLoad)
            {
                // The load's own text is used when it is not empty: Trace1 for the moment and
                // Trace2 for the force. Otherwise it falls back to "P x a" or "P" built from Value
                // and Position.
                string t = moment ? load.Trace1 : load.Trace2;
                if (t == string.Empty) t = moment ? load.Value.ToString("0.000") + " x " + load.Position.ToString("0.000") : load.Value.ToString("0.000");
                sb.Append(" + " + t);
            }
            return sb.ToString();
        }

        private string TraceMLend(bool left, float value)
        {
            FootingEndStatusEnum end = left ? m_LeftEnd : m_RightEnd;
            // The supported end of a cantilever shows wL²/2, plus ΣP x a when there are loads.
            if (m_IsCanti && end != FootingEndStatusEnum.Free)
            {
                string f = "w x L² / 2" + (m_ConcentratedLoad.Count > 0 ? " + ΣP x a" : "");
                return f + " = " + m_w.ToString("0.000") + " x " + L.ToString("0.000") + "² / 2" + GetLoadTrace(true) + " = " + value.ToString("0.000 (kN･m)") + "\r\n";
            }
            // The free end of a cantilever, pin-like ends and w 0 show only the value.
            if (m_IsCanti || IsPinLike(end) || m_w == 0) return value.ToString("0.000 (kN･m)") + "\r\n";
            string g = GetEndCase() == 1 ? "-w x L² / 12" : "-w x L² / 8";
            return g + " = " + g.Replace("w", m_w.ToString("0.000")).Replace("L", L.ToString("0.000")) + " = " + value.ToString("0.000 (kN･m)") + "\r\n";
        }

        private string TraceMF(bool left, float value)
        {
            BeamStress bs = FindStress(true, MidPoint);
            float mh = left ? m_MHleft : m_MHright;
            // No formula is shown when there is no section, or when the face value equals the
            // section-end value, for example when the opening end lies at the section end.
            if (bs == null || value == mh) return value.ToString("0.000 (kN･m)") + "\r\n";
            float x = GetDistance(bs.Start, left ? Start : End) / 1000f;
            float l = GetDistance(bs.Start, bs.End) / 1000f;
            return "M左 + (M右 - M左) x x / L = " + bs.StartValue.ToString("0.000") + " + (" + bs.EndValue.ToString("0.000") + " - (" +
                bs.StartValue.ToString("0.000") + ")) x " + x.ToString("0.000") + " / " + l.ToString("0.000") + " = " + value.ToString("0.000 (kN･m)") + "\r\n";
        }

        /// <summary>点 p を含む水平荷重時の応力区間</summary>
        private BeamStress FindStress(bool plus, PointF p)
        {
            try
            {
                // A null list gives null. Otherwise the first section in list order whose Range
                // contains p is returned.
                List<BeamStress> list = plus ? m_Footing.MhPlus : m_Footing.MhMinus;
                if (list == null) return null;
                return list.Find(bs => bs.Range.Contains(p, true));
            }
            catch (Exception ex)
            {
                // Any failure is rethrown with the class and method name appended to the message.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".FindStress)");
            }
        }

        /// <summary>点 p の水平荷重時の曲げモーメント（区間内の直線補間）</summary>
        private float GetValue(bool plus, PointF p)
        {
            BeamStress bs = FindStress(plus, p);
            return bs == null ? 0f : GetValue(bs, p);
        }

        private static float GetValue(BeamStress bs, PointF p)
        {
            float l = GetDistance(bs.Start, bs.End);
            // A zero-length section returns its start value instead of dividing.
            if (l == 0) return bs.StartValue;
            // Uses the straight distance from the section start. For example, start −20, end 20,
            // length 4000 and p 1000 mm from the start give −20 + 40 × 0.25 = −10.
            return bs.StartValue + (bs.EndValue - bs.StartValue) * GetDistance(bs.Start, p) / l;
        }

        private static float GetDistance(PointF p1, PointF p2)
        {
            // Euclidean distance in drawing units (mm). The callers divide by 1000 where they need
            // metres.
            return (float)Math.Sqrt((p2.X - p1.X) * (p2.X - p1.X) + (p2.Y - p1.Y) * (p2.Y - p1.Y));
        }

        #endregion
    }
}
