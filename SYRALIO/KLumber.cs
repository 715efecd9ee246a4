/*
 * Holds one lumber grade's reference strengths and Young's moduli, plus a flag for laminated
 * versus ordinary timber, and renders them as a one-line summary. Values come in through the full
 * constructor or the settable properties; nothing is computed or checked here.
 */
namespace SYRALIO {
    public class KLumber {
        private string m_Name = string.Empty;
        private float m_Fc = 0f;
        private float m_Ft = 0f;
        private float m_Fbs = 0f;
        private float m_Fbh = 0f;
        private float m_Fss = 0f;
        private float m_Fsh = 0f;
        private float m_Fcv = 0f;
        private float m_Es = 0f;
        private float m_Eh = 0f;
        private bool m_IsLaminated = false;

        /// <summary>
        /// Leaves every value at 0, the name empty and the flag false, so the caller must set the
        /// properties before the values mean anything.
        /// </summary>
        public KLumber() {
        }

        /// <summary>
        /// All nine numbers are positional floats in field order, so swapping two of them compiles
        /// without error; isLaminated may be omitted and then means ordinary timber.
        /// </summary>
        public KLumber(string name, float fc, float ft, float fbs, float fbh, float fss, float fsh, float fcv, float es, float eh, bool isLaminated = false) {
            m_Name = name;
            m_Fc = fc;
            m_Ft = ft;
            m_Fbs = fbs;
            m_Fbh = fbh;
            m_Fss = fss;
            m_Fsh = fsh;
            m_Fcv = fcv;
            m_Es = es;
            m_Eh = eh;
            m_IsLaminated = isLaminated;
        }
        /// <summary>
        /// 木材名称
        /// </summary>
        public string Name { get { return m_Name; } set { m_Name = value; } }

        /// <summary>
        /// 圧縮側基準強度
        /// </summary>
        public float Fc { get { return m_Fc; } set { m_Fc = value; } }

        /// <summary>
        /// 引張側基準強度
        /// </summary>
        public float Ft { get { return m_Ft; } set { m_Ft = value; } }

        /// <summary>
        /// 曲げ基準強度Long
        /// </summary>
        public float Fbs { get { return m_Fbs; } set { m_Fbs = value; } }

        /// <summary>
        /// 曲げ基準強度Short
        /// </summary>
        public float Fbh { get { return m_Fbh; } set { m_Fbh = value; } }

        /// <summary>
        /// せん断基準強度Long
        /// </summary>
        public float Fss { get { return m_Fss; } set { m_Fss = value; } }

        /// <summary>
        /// せん断基準強度Short
        /// </summary>
        public float Fsh { get { return m_Fsh; } set { m_Fsh = value; } }

        /// <summary>
        /// 圧縮・垂直方向基準強度
        /// </summary>
        public float Fcv { get { return m_Fcv; } set { m_Fcv = value; } }

        /// <summary>
        /// ヤング係数Long
        /// </summary>
        public float Es { get { return m_Es; } set { m_Es = value; } }

        /// <summary>
        /// ヤング係数Short
        /// </summary>
        public float Eh { get { return m_Eh; } set { m_Eh = value; } }

        /// <summary>
        /// 集成材か否か
        /// </summary>
        public bool IsLaminated { get { return m_IsLaminated; } set { m_IsLaminated = value; } }

        /// <summary>
        /// 設定内容を文字列化する
        /// </summary>
        /// <returns></returns>
        public new string ToString() {
            // Because this method hides object.ToString with new instead of overriding it, only
            // calls made through a KLumber-typed reference reach it; string formatting,
            // concatenation or an object-typed variable get the default type name.
            var sb = new System.Text.StringBuilder();
            sb.Append("<" + m_Name + "> ");
            // float.ToString uses the current culture, so the decimal separator can vary, e.g. fc
            // 20.5 may appear as "20,5".
            sb.Append("fc=" + m_Fc.ToString());
            sb.Append(", ft=" + m_Ft.ToString());
            sb.Append(", fbs=" + m_Fbs.ToString());
            sb.Append(", fbh=" + m_Fbh.ToString());
            sb.Append(", fss=" + m_Fss.ToString());
            sb.Append(", fsh=" + m_Fsh.ToString());
            sb.Append(", fcv=" + m_Fcv.ToString());
            sb.Append(", Es=" + m_Es.ToString());
            sb.Append(", Eh=" + m_Eh.ToString());
            // The final label has no space after its comma, e.g. "..., Eh=7000,一般材".
            if (!m_IsLaminated) sb.Append(",一般材"); else sb.Append(",集成材");
            return sb.ToString();
        }
    }
}
