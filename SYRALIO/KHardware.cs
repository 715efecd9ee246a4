namespace SYRALIO {
    /// <summary>
    /// 設定値を保有する金物クラス
    /// </summary>
    public class KHardware {
        /// <summary>
        /// 金物名
        /// </summary>
        private string m_Name = string.Empty;

        /// <summary>
        /// 短期基準許容引張耐力(N)
        /// </summary>
        private float m_TShort = 0f;

        /// <summary>
        /// 終局強度補正係数
        /// </summary>
        private float m_UltimateCoef = 1f;

        /// <summary>
        /// 引数あり専用のコンストラクタ
        /// </summary>
        /// <param name="name"></param>
        /// <param name="tShort"></param>
        /// <param name="ultimateCoef"></param>
        public KHardware(string name, float tShort, float ultimateCoef) {
            // There is no parameterless constructor, so every instance needs a name, capacity and
            // coefficient. No range check is made, and zero or negative values are stored as
            // given.
            m_Name = name;
            m_TShort = tShort;
            // TUltimate is recalculated on every read as UltimateCoef × TShort. For example, 1.5 ×
            // 10000 N gives 15000 N.
            m_UltimateCoef = ultimateCoef;
        }

        /// <summary>
        /// 金物名プロパティ
        /// </summary>
        public string Name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// 短期基準許容引張耐力プロパティ(N)
        /// </summary>
        public float TShort { get { return m_TShort; } set { m_TShort = value; } }

        /// <summary>
        /// 終局強度補正係数プロパティ
        /// </summary>
        public float UltimateCoef { get { return m_UltimateCoef; } set { m_UltimateCoef = value; } }

        /// <summary>
        /// 終局引張耐力プロパティ
        /// </summary>
        public float TUltimate { get { return m_UltimateCoef * m_TShort; } }
    }
}
