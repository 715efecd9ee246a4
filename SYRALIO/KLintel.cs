/*
 * Immutable record of a lintel or spandrel wall in the structural calculation data. It is held as
 * two plan points that are set once in the constructor and can only be read.
 */
namespace SYRALIO {
    /// <summary>
    /// 構造計算データの腰壁・まぐさ
    /// </summary>
    public class KLintel {
        private System.Drawing.PointF m_Start = System.Drawing.PointF.Empty;
        private System.Drawing.PointF m_End = System.Drawing.PointF.Empty;

        public KLintel(System.Drawing.PointF start, System.Drawing.PointF end) {
            m_Start = start;
            m_End = end;
        }

        public System.Drawing.PointF Start { get { return m_Start; } }
        public System.Drawing.PointF End { get { return m_End; } }
    }
}
