namespace SYRALIO {
    /// <summary>
    /// Dxf図面の座標系で基準となる基準線の設定値を保持するクラス
    /// </summary>
    public class KBaseLine {
        /// <summary>
        /// Reference line in DXF drawing coordinates. The default constructor leaves both ends at
        /// PointF.Empty (0,0), which gives a zero-length line.
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// PointF is a value type, so Start.X cannot be changed through the property. Assign a
        /// whole new PointF to Start or End instead.
        /// </summary>
        private System.Drawing.PointF m_Start = System.Drawing.PointF.Empty;
        private System.Drawing.PointF m_End = System.Drawing.PointF.Empty;

        /// <summary>
        /// デフォルトのコンストラクタ
        /// </summary>
        public KBaseLine() {
        }

        /// <summary>
        /// 引数ありのコンストラクタ
        /// </summary>
        /// <param name="name"></param>
        /// <param name="start"></param>
        /// <param name="end"></param>
        public KBaseLine(string name, System.Drawing.PointF start, System.Drawing.PointF end) {
            // Start and end are not compared, so identical points are accepted as a zero-length
            // line.
            m_Name = name;
            m_Start = start;
            m_End = end;
        }

        /// <summary>
        /// 名前プロパティ
        /// </summary>
        public string Name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// 始点プロパティ
        /// </summary>
        public System.Drawing.PointF Start { get { return m_Start; } set { m_Start = value; } }

        /// <summary>
        /// 終点プロパティ
        /// </summary>
        public System.Drawing.PointF End { get { return m_End; } set { m_End = value; } }

        /// <summary>
        /// 始点X座標プロパティ(mm)
        /// </summary>
        public float Sx { get { return m_Start.X; } }

        /// <summary>
        /// 始点Y座標プロパティ(mm)
        /// </summary>
        public float Sy { get { return m_Start.Y; } }

        /// <summary>
        /// 終点X座標プロパティ(mm)
        /// </summary>
        public float Ex { get { return m_End.X; } }

        /// <summary>
        /// 終点Y座標プロパティ(mm)
        /// </summary>
        public float Ey { get { return m_End.Y; } }
    }
}
