using System;
using System.Collections.Generic;

namespace SYRALIO
{
    /// <summary>
    /// 基礎のベース筋 (1本分) の3次元形状。
    /// 梁は +Y 方向に置いたものとして、断面 (XZ 面、Y = 基準点の Y) に X 方向へ描きます。
    /// 基準点は梁中心線上のベース筋の高さ、A は長さ。形は Footing の断面図 (GetLinearBar_Y) と同じです。
    /// </summary>
    public class BaseBarGLX
    {
        private string m_ClassName = "BaseBarGLX";
        private RebarShapeEnum m_Shape = RebarShapeEnum.Y;      // 形状
        private float m_Diameter = 0f;                          // 鉄筋径
        private Point3D m_Point = Point3D.Null;                 // 基準点 (中心)
        private bool m_HasHook = false;                         // フックの有無
        private float m_A = 0f;                                 // 長さ
        private const float m_BendR = 20f;                      // 曲げ半径
        private const float m_HookLength = 40f;                 // フック余長

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="shape">形状 (Y)</param>
        /// <param name="diameter">鉄筋径 ("D13" など)</param>
        /// <param name="point">基準点 (梁中心線上)</param>
        /// <param name="hasHook">両端の半円フックの有無</param>
        public BaseBarGLX(RebarShapeEnum shape, string diameter, Point3D point, bool hasHook)
        {
            m_Shape = shape;
            m_Diameter = float.Parse(diameter.Replace("D", ""));
            m_Point = point;
            m_HasHook = hasHook;
        }
        #endregion

        /// <summary>
        /// 長さ
        /// </summary>
        public float A
        {
            get { return m_A; }
            set { m_A = value; }
        }

        /// <summary>
        /// 頂点配列を返します。側面は四角形、端部の蓋は三角形で lstEnd に追加します。Y 形以外は空です。
        /// </summary>
        /// <param name="lstEnd">端部の蓋の頂点を追加するリスト</param>
        /// <param name="isVbo">VBO 情報 (頂点＋法線) なら true、座標のみなら false</param>
        /// <param name="m">中心からのずれ (X 方向)</param>
        /// <returns>側面の頂点配列</returns>
        public List<float> GetVertices(List<float> lstEnd, bool isVbo, float m)
        {
            try
            {
                List<float> list = new List<float>();
                if (m_Shape != RebarShapeEnum.Y) return list;

                float z = m_Point.Z;
                float left = m - m_A / 2f;
                float right = m + m_A / 2f;
                float r = m_BendR;
                if (!m_HasHook)
                {
                    StirrupGLX.AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, left, z, right, z, true, true);
                    return list;
                }

                // 両端を半円で折り返し、上に余長40
                StirrupGLX.AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, left + r, z, right - r, z, false, false);
                StirrupGLX.AddArc(list, isVbo, m_Point, 1f, m_Diameter, r, left + r, z + r, 90f, 270f);
                StirrupGLX.AddArc(list, isVbo, m_Point, 1f, m_Diameter, r, right - r, z + r, 270f, 90f);
                StirrupGLX.AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, left + r, z + 2f * r, left + r + m_HookLength, z + 2f * r, false, true);
                StirrupGLX.AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, right - r - m_HookLength, z + 2f * r, right - r, z + 2f * r, true, false);
                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetVertices)"); }
        }
    }
}
