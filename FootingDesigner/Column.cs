/*
 * Wraps a point object as a column and reads its plan position from it. Axial forces come from the
 * point's Info dictionary. The column's height runs from Fd's floor level to the wall top. NSPlus
 * and NSMinus fall back to "NS", and NSMinus negates it. A missing or non-numeric key falls back
 * to 0, so a point with no data gives zero forces. DrawElevation needs Origin to be set first. It
 * places the column by its X or Y relative to that origin, draws a fixed-width rectangle, and can
 * also print the long-term axial force.
 */
using SYRALIO;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FootingDesigner
{
    /// <summary>
    /// 柱クラス
    /// Column1 レイヤのポイント（または枠付き耐力壁の端部に置いた仮のポイント）から作る。軸力は Info から読む。
    /// </summary>
    public class Column
    {
        private Fd m_Fd = null;
        private PointObject m_Object = null;
        private PointF m_Origin = PointF.Empty;

        /// <summary>立面図に描く柱の幅(mm)</summary>
        private const float m_Width = 90f;

        public Column(Fd fd, DrawingPanel dp, PointObject column)
        {
            m_Fd = fd;
            m_Object = column;
        }

        public PointF Point { get { return m_Object.Point; } }
        public float X { get { return m_Object.Point.X; } }
        public float Y { get { return m_Object.Point.Y; } }

        /// <summary>長期軸力(kN)</summary>
        public float NL { get { return GetInfo("NL", 0f); } }
        /// <summary>正方向加力時の短期軸力(kN)（無ければ "NS"）</summary>
        public float NSPlus { get { return GetInfo("NSPlus", GetInfo("NS", 0f)); } }
        /// <summary>負方向加力時の短期軸力(kN)（無ければ "NS" の符号を反転）</summary>
        public float NSMinus { get { return GetInfo("NSMinus", -GetInfo("NS", 0f)); } }

        /// <summary>柱の下端の高さ(mm)：1階床高</summary>
        public float Bottom { get { return m_Fd.FloorLevel; } }
        /// <summary>柱の上端の高さ(mm)：壁の上端と同じ</summary>
        public float Top
        {
            get
            {
                float height = m_Fd.WallHeight;
                // When WallHeight is 0, the first FloorHeight entry is used instead. If there are
                // no floor heights either, the height stays 0 and Top equals Bottom.
                if (height == 0 && m_Fd.FloorHeight != null && m_Fd.FloorHeight.Length > 0) height = m_Fd.FloorHeight[0];
                return Bottom + height;
            }
        }
        /// <summary>立面図の原点（基準高さ）</summary>
        public PointF Origin { set { m_Origin = value; } }

        /// <summary>
        /// 立面図に柱を描く
        /// </summary>
        /// <param name="dp">描画先</param>
        /// <param name="direction">立面の方向（南・東はそのまま、北・西は反転）</param>
        /// <param name="drawAxForce">長期軸力を書くかどうか</param>
        public void DrawElevation(DrawingPanel dp, DirectionEnum direction, bool drawAxForce)
        {
            string layer = LayerEnum.Column1.ToString();
            Color color = Fd.ColorColumn;
            // Any direction other than South, East or West keeps this mirrored X. For example,
            // origin X 1000 and column X 300 give x 700. South would give 1300.
            float x = m_Origin.X - X;
            if (direction == DirectionEnum.South) x = m_Origin.X + X;
            else if (direction == DirectionEnum.East) x = m_Origin.X + Y;
            else if (direction == DirectionEnum.West) x = m_Origin.X - Y;
            // The rectangle is centred on x. Its bottom is at the floor level and its top at Top,
            // both offset by the origin's Y.
            PointF lb = new PointF(x - m_Width / 2, m_Origin.Y + Bottom);
            PointF rb = new PointF(x + m_Width / 2, m_Origin.Y + Bottom);
            PointF rt = new PointF(x + m_Width / 2, m_Origin.Y + Top);
            PointF lt = new PointF(x - m_Width / 2, m_Origin.Y + Top);
            dp.Lines.Add(lb, rb, string.Empty, color, 1, DashStyle.Solid, layer);
            dp.Lines.Add(rb, rt, string.Empty, color, 1, DashStyle.Solid, layer);
            dp.Lines.Add(rt, lt, string.Empty, color, 1, DashStyle.Solid, layer);
            dp.Lines.Add(lt, lb, string.Empty, color, 1, DashStyle.Solid, layer);
            // The label goes at the top-left corner. It is skipped when NL is 0, which also covers
            // a missing key.
            if (drawAxForce && NL != 0)
                dp.Strings.Add(new StringObject(NL.ToString("0.0"), lt, 0f, new Font("ＭＳ ゴシック", 8f), color, layer));
        }

        /// <summary>
        /// A value is used only when the key exists and Visual Basic's IsNumeric accepts it.
        /// Otherwise the default is returned. For example, NS 12 with no NSMinus key gives NSMinus
        /// −12.
        /// </summary>
        private float GetInfo(string key, float defaultValue)
        {
            if (m_Object.Info.ContainsKey(key) && Microsoft.VisualBasic.Information.IsNumeric(m_Object.Info[key]))
                return Convert.ToSingle(m_Object.Info[key]);
            return defaultValue;
        }
    }
}
