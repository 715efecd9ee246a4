/*
 * Immutable record of one column in the structural calculation data. It holds a plan position and
 * a long-term axial force, both set in the constructor and read through getters.
 */
namespace SYRALIO {
    /// <summary>
    /// 構造計算データの柱
    /// </summary>
    public class KColumn {
        private System.Drawing.PointF m_Point = System.Drawing.PointF.Empty;
        private float m_NL = 0f;

        /// <param name="point">位置(mm)</param>
        /// <param name="nl">長期軸力(kN)</param>
        public KColumn(System.Drawing.PointF point, float nl) {
            m_Point = point;
            m_NL = nl;
        }

        public System.Drawing.PointF Point { get { return m_Point; } }
        /// <summary>長期軸力(kN)</summary>
        public float NL { get { return m_NL; } }
    }
}
