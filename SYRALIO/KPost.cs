/*
 * Immutable record of an independent post that holds only a plan position fixed at construction.
 */
namespace SYRALIO {
    /// <summary>
    /// 構造計算データの独立柱
    /// </summary>
    public class KPost {
        private System.Drawing.PointF m_Point = System.Drawing.PointF.Empty;

        public KPost(System.Drawing.PointF point) {
            m_Point = point;
        }

        public System.Drawing.PointF Point { get { return m_Point; } }
    }
}
