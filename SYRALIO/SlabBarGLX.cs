using System;
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// スラブ鉄筋 (1本分) の3次元形状。始点から終点までの直線の鉄筋で、両端を蓋で閉じます。
    /// 末端形状は ｽﾄﾚｰﾄ (3D ビューが渡す唯一の形状) として描き、末端長さは使いません。
    /// </summary>
    public class SlabBarGLX
    {
        private string m_ClassName = "SlabBarGLX";
        private Point3D m_Start = Point3D.Null;                 // 始点
        private Point3D m_End = Point3D.Null;                   // 終点
        private float m_Diameter = 0f;                          // 鉄筋径

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="start">始点</param>
        /// <param name="end">終点</param>
        /// <param name="diameter">鉄筋径 ("D10" など)</param>
        /// <param name="startShape">始点の末端形状 ("ｽﾄﾚｰﾄ")</param>
        /// <param name="endShape">終点の末端形状 ("ｽﾄﾚｰﾄ")</param>
        /// <param name="startLength">始点の末端長さ</param>
        /// <param name="endLength">終点の末端長さ</param>
        public SlabBarGLX(Point3D start, Point3D end, string diameter, string startShape, string endShape, float startLength, float endLength)
        {
            m_Start = start;
            m_End = end;
            m_Diameter = float.Parse(diameter.Replace("D", ""));
        }
        #endregion

        /// <summary>
        /// 頂点配列を返します。側面は四角形、両端の蓋は三角形で lstEnd に追加します。
        /// </summary>
        /// <param name="lstEnd">端部の蓋の頂点を追加するリスト</param>
        /// <param name="isVbo">VBO 情報 (頂点＋法線) なら true、座標のみなら false</param>
        /// <returns>側面の頂点配列</returns>
        public List<float> GetVertices(List<float> lstEnd, bool isVbo)
        {
            try
            {
                PipeGLX pipe = new PipeGLX(m_Start, m_End, m_Diameter, true, true, 24);
                lstEnd.AddRange(isVbo ? pipe.GetEndVbo() : pipe.GetEndVertices());
                return isVbo ? pipe.GetVbo() : pipe.GetVertices();
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetVertices)"); }
        }
    }
}
