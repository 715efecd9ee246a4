/*
 * Holds one section of a foundation beam's moment diagram under horizontal load: two end points,
 * each with its moment, with values in between taken as a straight line. The fields are set only
 * by the constructor. Range builds a new LineObject on each call, and Opening.FindStress uses it
 * to find the section that contains a point.
 */
using SYRALIO;
using System.Drawing;

namespace FootingDesigner
{
    /// <summary>
    /// 水平荷重時の基礎梁の応力（1区間の曲げモーメント）
    /// 区間の始点と終点の値を直線で結ぶ。壁構造では左端が負、右端が正。
    /// </summary>
    public class BeamStress
    {
        /// <summary>
        /// Each field is overwritten by the only constructor, so the Empty and 0 defaults never
        /// last.
        /// </summary>
        private PointF m_Start = PointF.Empty;
        private PointF m_End = PointF.Empty;
        private float m_StartValue = 0;
        private float m_EndValue = 0;

        /// <param name="start">始点</param>
        /// <param name="startValue">始点の曲げモーメント(kN･m)</param>
        /// <param name="end">終点</param>
        /// <param name="endValue">終点の曲げモーメント(kN･m)</param>
        public BeamStress(PointF start, float startValue, PointF end, float endValue)
        {
            m_Start = start;
            m_StartValue = startValue;
            m_End = end;
            m_EndValue = endValue;
        }

        public PointF Start { get { return m_Start; } }
        public PointF End { get { return m_End; } }
        public float StartValue { get { return m_StartValue; } }
        public float EndValue { get { return m_EndValue; } }
        /// <summary>区間（始点から終点）</summary>
        public LineObject Range { get { return new LineObject(m_Start, m_End); } }
    }
}
