/*
 * Immutable record of one wall segment for structural calculation. Its two end points, wall ratio
 * and axial forces are set once in the constructor and exposed only through getters. The
 * short-term forces are kept per end: NSLeft belongs to Start and NSRight to End, whichever end
 * lies further left on the plan.
 */
namespace SYRALIO {
    /// <summary>
    /// 構造計算データの壁（耐力壁・支持壁）
    /// </summary>
    public class KWall {
        private System.Drawing.PointF m_Start = System.Drawing.PointF.Empty;
        private System.Drawing.PointF m_End = System.Drawing.PointF.Empty;
        private float m_Ratio = 0f;
        private float m_NL = 0f;
        private float m_NSLeft = 0f;
        private float m_NSRight = 0f;

        /// <param name="start">始点(mm)</param>
        /// <param name="end">終点(mm)</param>
        /// <param name="ratio">壁倍率（0 以下は支持壁）</param>
        /// <param name="nl">長期軸力(kN)</param>
        /// <param name="nsLeft">始点側の短期軸力(N)</param>
        /// <param name="nsRight">終点側の短期軸力(N)</param>
        public KWall(System.Drawing.PointF start, System.Drawing.PointF end, float ratio, float nl, float nsLeft, float nsRight) {
            m_Start = start;
            m_End = end;
            m_Ratio = ratio;
            m_NL = nl;
            // Per the parameter docs, nl is in kN while nsLeft and nsRight are in N, so combining
            // them needs a factor of 1000.
            m_NSLeft = nsLeft;
            m_NSRight = nsRight;
        }

        public System.Drawing.PointF Start { get { return m_Start; } }
        public System.Drawing.PointF End { get { return m_End; } }
        /// <summary>壁倍率</summary>
        public float Ratio { get { return m_Ratio; } }
        /// <summary>長期軸力(kN)</summary>
        public float NL { get { return m_NL; } }
        /// <summary>始点側の短期軸力(N)</summary>
        public float NSLeft { get { return m_NSLeft; } }
        /// <summary>終点側の短期軸力(N)</summary>
        public float NSRight { get { return m_NSRight; } }
    }
}
