/*
 * Builds vertex data for one column tie as a chain of straight pipe pieces and torus arcs, in
 * rectangular or circular form. Whichever constructor runs sets m_IsCircleColumn, and GetVertices
 * and GetVbo branch on it. The rectangular tie starts with a diagonal hook at corner 2, bends
 * around corners 1, 0 and 3, and returns to corner 2 with a second hook. The last stretch is
 * lifted one bar diameter in Z, so the two hooks sit one above the other. The circular tie is one
 * torus ring, or two arcs split at the hook angle. GetEndVbo always builds from the corner array.
 */
using System;
using System.Collections.Generic;

namespace SYRALIO
{
    #region HoopGLX 類別
    /// <summary>
    /// 柱箍三維結構
    /// </summary>
    public class HoopGLX
    {
        private string m_ClassName = "HoopGLX";
        /// <summary>
        /// Only the circular constructor sets this to true; it decides which builder GetVertices
        /// and GetVbo call.
        /// </summary>
        private bool m_IsCircleColumn = false;	// 是否為圓柱
        /// <summary>
        /// Read at indexes 0 to 3, so at least four points are needed. From the side offsets,
        /// corner 2 lies at +X/+Y, 1 at +X/-Y, 0 at -X/-Y and 3 at -X/+Y. Each corner is a bend
        /// centre, and the straight sides run one bend radius outside it.
        /// </summary>
        private Point3D[] m_Corner = null;						// 矩型柱四個角落點座標(矩型柱)
        private Point3D m_Center = Point3D.Null;				// 圓柱圖心(圓柱)
        private float m_R = 0;									// 圓柱半徑(圓柱)
        private float m_Diameter = 0;							// 柱箍鋼筋尺寸(矩型柱/圓柱)
        private float m_BendR = 0;								// 彎曲半徑(矩型柱)
        /// <summary>
        /// Zero gives a closed ring; any other value splits the ring into two arcs at that angle.
        /// </summary>
        private float m_HookAngle = 0;                          // 彎鉤角度(圓柱)
        private float m_HookLength = 0;							// 彎勾長度
        private string m_Shape = string.Empty;					// 箍筋形狀O型/S型(矩型柱)
        private string m_HookPos = string.Empty;				// 彎勾位置右上/右下/左上/左下(矩型柱之S型箍筋)
        private System.Drawing.Color m_Color = System.Drawing.Color.Black;	// 顏色

        #region ■■■■■ CONSTRUCTOR ■■■■■

        /// <summary>
        /// 建構子-矩型柱
        /// </summary>
        /// <param name="corner">矩型柱四個角落點座標</param>
        /// <param name="d">柱箍鋼筋尺寸</param>
        /// <param name="bendR">彎曲半徑</param>
        public HoopGLX(Point3D[] corner, float d, float bendR, System.Drawing.Color color, float hookRatio = 6, string shape = "O型", string hookPos = "右上")
        {
            // The corner array is kept by reference, so changes the caller makes to it afterwards
            // show up in every later build.
            m_Corner = corner;
            m_Diameter = d;
            m_BendR = bendR;
            m_Color = color;
            // The hook length is fixed here as ratio times size, e.g. the default ratio 6 with d =
            // 13 gives 78.
            m_HookLength = hookRatio * d;
            m_Shape = shape;
            m_HookPos = hookPos;
        }

        /// <summary>
        /// 建構子-圓柱
        /// </summary>
        /// <param name="center">圓柱圖心</param>
        /// <param name="r">圓柱半徑</param>
        /// <param name="d">柱箍鋼筋尺寸</param>
        /// <param name="bendR">彎曲半徑</param>
        public HoopGLX(Point3D center, float r, float d, float bendR, System.Drawing.Color color, float hookAngle, float hookRatio = 6, string shape = "O型")
        {
            // Corners and hook position are not set here, so m_Corner stays null for a circular
            // tie.
            m_IsCircleColumn = true;
            m_Center = center;
            m_R = r;
            m_Diameter = d;
            m_BendR = bendR;
            m_Color = color;
            m_HookAngle = hookAngle;
            m_HookLength = hookRatio * d;
            m_Shape = shape;
        }

        #endregion

        #region def GetVertices() : 取得頂點資料陣列
        /// <summary>
        /// 取得頂點資料陣列(將彎勾長度平分成兩份，分別置於兩邊)
        /// </summary>
        /// <returns></returns>
        public List<float> GetVertices()
        {
            // Any failure, including the ApplicationException a builder throws, is wrapped again
            // with only its message, so the text stays the same but the original stack trace is
            // not carried along.
            try
            {
                if (m_IsCircleColumn == false)		// 矩型柱
                    return GetRectangleBandVertices();
                else								// 圓柱
                    return GetCircleBandVertices();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region 內部函數
        #region GetRectangleBandVertices() : 取得矩形箍筋頂點資料陣列
        /// <summary>
        /// 取得矩形箍筋頂點資料陣列
        /// </summary>
        /// <returns></returns>
        private List<float> GetRectangleBandVertices()
        {
            try
            {
                List<float> list = new List<float>();
                // 0.707 is close to cos 45° and sin 45° (both about 0.7071), so scaling a length
                // by (±v, ±h) gives a point that far along a 45° diagonal.
                float v = 0.707f;												// -------------------------------個人認可的有理化斜率y/x
                float h = 0.707f;												// -------------------------------個人認可的有理化斜率(x分母)

                //##########################################################
                // 起端彎勾部分--------------右至左方向
                //##########################################################
                Point3D point3 = new Point3D(m_Corner[2].X - m_BendR * v, m_Corner[2].Y + m_BendR * h, m_Corner[2].Z);	// 起點1，與第一條線接合的中心點

                // The hook's inner end point3 sits on the corner 2 bend circle, offset (-0.707R,
                // +0.707R), which is 135°, the same 135 passed to taurus1 below; the tip point2 is
                // HookLength further along the down-left diagonal. Example: R = 20 and hook 60 put
                // point3 at (-14.1, +14.1) from the corner, and the tip a further (-42.4, -42.4)
                // away.
                Point3D point2 = new Point3D(point3.X - m_HookLength * h, point3.Y - m_HookLength * v, point3.Z);	// 起點2
                // The pipe runs from the free tip to the bend, so its start is the tip.
                PipeGLX pipe = new PipeGLX(point2, point3, m_Diameter, m_Color, false, false, 24);
                // Set before GetVertices and GetEndVertices are called, so both calls see it.
                pipe.CloseStart = true;
                list.AddRange(pipe.GetVertices());
                // Only the two hook pipes add end vertices; the sides and arcs add their plain
                // vertices alone.
                list.AddRange(pipe.GetEndVertices());

                // Arc around corner 2 at the bend radius, given the values 0 to 135, joining the
                // start hook to side 1.
                TaurusGLX taurus1 = new TaurusGLX(m_Corner[2], m_BendR, m_Diameter, m_Color, 0, 0, 0, 0, 135, false, false, 24, 24);
                list.AddRange(taurus1.GetVertices());

                // 1
                point3 = new Point3D(m_Corner[1].X + m_BendR, m_Corner[1].Y, m_Corner[1].Z);			// 增彎曲半徑
                // Side 1 links corners 1 and 2, shifted +X by the bend radius so it meets the bend
                // circles at their rim rather than at their centres.
                point2 = new Point3D(m_Corner[2].X + m_BendR, m_Corner[2].Y, m_Corner[2].Z);		// 增彎曲半徑
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                list.AddRange(pipe.GetVertices());

                // Bend at corner 1 over 270 to 360, a quarter turn, leading from side 1 into side
                // 2.
                TaurusGLX taurus2 = new TaurusGLX(m_Corner[1], m_BendR, m_Diameter, m_Color, 0, 0, 0, 270, 360, false, false, 24, 24);
                list.AddRange(taurus2.GetVertices());

                // 2
                point3 = new Point3D(m_Corner[0].X, m_Corner[0].Y - m_BendR, m_Corner[0].Z);
                // Side 2 links corners 0 and 1, shifted -Y by the bend radius.
                point2 = new Point3D(m_Corner[1].X, m_Corner[1].Y - m_BendR, m_Corner[1].Z);
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                list.AddRange(pipe.GetVertices());

                // Bend at corner 0 over 180 to 270, leading from side 2 into side 3.
                TaurusGLX taurus3 = new TaurusGLX(m_Corner[0], m_BendR, m_Diameter, m_Color, 0, 0, 0, 180, 270, false, false, 24, 24);
                list.AddRange(taurus3.GetVertices());

                // 計算大箍筋與水平線夾角(因為角落是用方型十字緊密綁紮，所以箍筋會垂直偏移一個d直徑)
                float folkLineLength = m_Corner[3].Y - m_Corner[0].Y;							//　直角三角形其中一邊
                // Since dH = cos(atan(d / L)), L / dH equals √(L² + d²), the slanted length of a
                // side that rises d over a run of L. Example: L = 500 and d = 10 give dH ≈ 0.9998
                // and L / dH ≈ 500.1.
                float angle =(float)Math.Atan(m_Diameter / folkLineLength);
                float dH = (float)Math.Cos(angle);

                // 3
                point3 = new Point3D(m_Corner[0].X - m_BendR, m_Corner[0].Y, m_Corner[0].Z);
                // Dividing the side length by dH stretches this end slightly, because dH is just below 1. Adding
                // Z + d raises the rest of the tie so the two overlapping hooks do not intersect.
                point2 = new Point3D(m_Corner[3].X - m_BendR, m_Corner[0].Y + folkLineLength / dH, m_Corner[3].Z + m_Diameter);		// Z值加大箍直徑
                // Side 3 runs from corner 0 toward corner 3, shifted -X. It is the one piece whose
                // two ends differ in Z, climbing by one diameter.
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                list.AddRange(pipe.GetVertices());

                // From here on every centre and point carries Z + d, keeping the remaining pieces
                // on the raised level reached at the end of side 3.
                TaurusGLX taurus4 = new TaurusGLX(new Point3D(m_Corner[3].X, m_Corner[3].Y, m_Corner[3].Z + m_Diameter), m_BendR, m_Diameter, m_Color, 0, 0, 0, 90, 180, false, false, 24, 24);
                list.AddRange(taurus4.GetVertices());

                // 4
                point3 = new Point3D(m_Corner[3].X, m_Corner[3].Y + m_BendR, m_Corner[3].Z + m_Diameter);
                // Side 4 links corners 3 and 2, shifted +Y, on the raised level.
                point2 = new Point3D(m_Corner[2].X, m_Corner[2].Y + m_BendR, m_Corner[2].Z + m_Diameter);
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                list.AddRange(pipe.GetVertices());

                // The last bend at corner 2 spans -45 to 90, the same 135 width as taurus1, but
                // one diameter higher, so it passes above the start hook.
                TaurusGLX taurus5 = new TaurusGLX(new Point3D(m_Corner[2].X, m_Corner[2].Y, m_Corner[2].Z + m_Diameter), m_BendR, m_Diameter, m_Color, 0, 0, 0, -45, 90, false, false, 24, 24);
                list.AddRange(taurus5.GetVertices());

                // 5
                point3 = new Point3D(m_Corner[2].X + m_BendR * v, m_Corner[2].Y - m_BendR * h, m_Corner[2].Z + m_Diameter);
                // The closing hook's inner end sits on the raised corner 2 circle, offset
                // (+0.707R, -0.707R). Its tip goes HookLength along the same down-left diagonal as
                // the start hook and keeps the raised Z.
                point2 = new Point3D(point3.X - m_HookLength * h, point3.Y - m_HookLength * v, point3.Z);
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                // Here the free tip is the pipe's end, which is why CloseEnd is used instead of
                // CloseStart.
                pipe.CloseEnd = true;
                list.AddRange(pipe.GetVertices());
                list.AddRange(pipe.GetEndVertices());

                // The list holds each piece's data joined in build order: the start hook, then an
                // arc, a side and an arc around each corner, and finally the closing hook.
                return list;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #region GetCircleBandVertices() : 取得圓形箍筋頂點資料陣列
        /// <summary>
        /// 取得圓形箍筋頂點資料陣列
        /// </summary>
        /// <returns></returns>
        private List<float> GetCircleBandVertices()
        {
            try
            {
                List<float> list = new List<float>();
                // An exact float comparison: only a hook angle of exactly zero gives the single
                // full ring.
                if (m_HookAngle == 0)		//	圓型箍
                {
                    TaurusGLX taurus = new TaurusGLX(m_Center, m_R, m_Diameter, m_Color, 0, 0, 0, 0, 360, false, false, 18, 36);
                    list.AddRange(taurus.GetVertices());
                }
                else					// 有彎勾位置
                {
                    // The two arcs cover 0 to the hook angle and the hook angle to 360, so
                    // together they still close the ring, split where the hook angle falls.
                    TaurusGLX taurus = new TaurusGLX(m_Center, m_R, m_Diameter, m_Color, 0, 0, 0, 0, m_HookAngle, false, false, 36, 18);
                    list.AddRange(taurus.GetVertices());

                    taurus = new TaurusGLX(m_Center, m_R, m_Diameter, m_Color, 0, 0, 0, m_HookAngle, 360, false, false, 36, 18);
                    list.AddRange(taurus.GetVertices());
                }

                return list;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion

        #endregion

        #region VBO

        #region def GetVbo() : 取得頂點資料陣列
        /// <summary>
        /// 取得頂點資料陣列
        /// </summary>
        /// <returns></returns>
        public List<float> GetVbo()
        {
            try
            {
                // Same dispatch as GetVertices. The VBO builders add no hook end data; GetEndVbo
                // supplies it separately, so a caller needs both calls for the full tie.
                if (m_IsCircleColumn == false)		// 矩型柱
                    return GetRectangleBandVbo();
                else								// 圓柱
                    return GetCircleBandVbo();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// Whatever the tie type, only the rectangular hook builder runs, and it indexes m_Corner.
        /// With the circular constructor that field is null, so the resulting
        /// NullReferenceException surfaces as an ApplicationException.
        /// </summary>
        public List<float> GetEndVbo()
        {
            try
            {
                return GetRectangleBandEndVbo();
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion

        #region GetRectangleBandVbo() : 取得矩形箍筋頂點資料陣列

        /// <summary>
        /// 取得矩形箍筋頂點資料陣列
        /// </summary>
        /// <returns></returns>
        private List<float> GetRectangleBandVbo()
        {
            try
            {
                // Builds the same pieces, in the same order and with the same coordinates, as
                // GetRectangleBandVertices, but takes each piece's VBO data and no hook end data.
                List<float> coordinates = new List<float>();
                float v = 0.707f;												// -------------------------------個人認可的有理化斜率y/x
                float h = 0.707f;												// -------------------------------個人認可的有理化斜率(x分母)

                //##########################################################
                // 起端彎勾部分--------------右至左方向
                //##########################################################
                Point3D point3 = new Point3D(m_Corner[2].X - m_BendR * v, m_Corner[2].Y + m_BendR * h, m_Corner[2].Z);	// 起點1，與第一條線接合的中心點

                Point3D point2 = new Point3D(point3.X - m_HookLength * h, point3.Y - m_HookLength * v, point3.Z);	// 起點2
                PipeGLX pipe = new PipeGLX(point2, point3, m_Diameter, m_Color, false, false, 24);
                pipe.CloseStart = true;
                coordinates.AddRange(pipe.GetVbo());

                TaurusGLX taurus1 = new TaurusGLX(m_Corner[2], m_BendR, m_Diameter, m_Color, 0, 0, 0, 0, 135, false, false, 24, 24);
                coordinates.AddRange(taurus1.GetVbo());

                // 1
                point3 = new Point3D(m_Corner[1].X + m_BendR, m_Corner[1].Y, m_Corner[1].Z);			// 增彎曲半徑
                point2 = new Point3D(m_Corner[2].X + m_BendR, m_Corner[2].Y, m_Corner[2].Z);		// 增彎曲半徑
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                coordinates.AddRange(pipe.GetVbo());

                TaurusGLX taurus2 = new TaurusGLX(m_Corner[1], m_BendR, m_Diameter, m_Color, 0, 0, 0, 270, 360, false, false, 24, 24);
                coordinates.AddRange(taurus2.GetVbo());

                // 2
                point3 = new Point3D(m_Corner[0].X, m_Corner[0].Y - m_BendR, m_Corner[0].Z);
                point2 = new Point3D(m_Corner[1].X, m_Corner[1].Y - m_BendR, m_Corner[1].Z);
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                coordinates.AddRange(pipe.GetVbo());

                TaurusGLX taurus3 = new TaurusGLX(m_Corner[0], m_BendR, m_Diameter, m_Color, 0, 0, 0, 180, 270, false, false, 24, 24);
                coordinates.AddRange(taurus3.GetVbo());

                // 計算大箍筋與水平線夾角(因為角落是用方型十字緊密綁紮，所以箍筋會垂直偏移一個d直徑)
                float folkLineLength = m_Corner[3].Y - m_Corner[0].Y;							//　直角三角形其中一邊
                float angle = (float)Math.Atan(m_Diameter / folkLineLength);
                float dH = (float)Math.Cos(angle);

                // 3
                point3 = new Point3D(m_Corner[0].X - m_BendR, m_Corner[0].Y, m_Corner[0].Z);
                point2 = new Point3D(m_Corner[3].X - m_BendR, m_Corner[0].Y + folkLineLength / dH, m_Corner[3].Z + m_Diameter);		// Z值加大箍直徑
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                coordinates.AddRange(pipe.GetVbo());

                TaurusGLX taurus4 = new TaurusGLX(new Point3D(m_Corner[3].X, m_Corner[3].Y, m_Corner[3].Z + m_Diameter), m_BendR, m_Diameter, m_Color, 0, 0, 0, 90, 180, false, false, 24, 24);
                coordinates.AddRange(taurus4.GetVbo());

                // 4
                point3 = new Point3D(m_Corner[3].X, m_Corner[3].Y + m_BendR, m_Corner[3].Z + m_Diameter);
                point2 = new Point3D(m_Corner[2].X, m_Corner[2].Y + m_BendR, m_Corner[2].Z + m_Diameter);
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                coordinates.AddRange(pipe.GetVbo());

                TaurusGLX taurus5 = new TaurusGLX(new Point3D(m_Corner[2].X, m_Corner[2].Y, m_Corner[2].Z + m_Diameter), m_BendR, m_Diameter, m_Color, 0, 0, 0, -45, 90, false, false, 24, 24);
                coordinates.AddRange(taurus5.GetVbo());

                // 5
                point3 = new Point3D(m_Corner[2].X + m_BendR * v, m_Corner[2].Y - m_BendR * h, m_Corner[2].Z + m_Diameter);
                point2 = new Point3D(point3.X - m_HookLength * h, point3.Y - m_HookLength * v, point3.Z);
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                pipe.CloseEnd = true;
                coordinates.AddRange(pipe.GetVbo());

                return coordinates;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        /// <summary>
        /// 取得矩形箍筋包覆頂點資料陣列
        /// </summary>
        /// <returns></returns>
        private List<float> GetRectangleBandEndVbo()
        {
            try
            {
                // Rebuilds only the two hook pipes, start hook first and closing hook second, from
                // exactly the same points as the full builders.
                List<float> coordinates = new List<float>();
                float v = 0.707f;												// -------------------------------個人認可的有理化斜率y/x
                float h = 0.707f;												// -------------------------------個人認可的有理化斜率(x分母)

                //##########################################################
                // 起端彎勾部分--------------右至左方向
                //##########################################################
                Point3D point3 = new Point3D(m_Corner[2].X - m_BendR * v, m_Corner[2].Y + m_BendR * h, m_Corner[2].Z);	// 起點1，與第一條線接合的中心點

                Point3D point2 = new Point3D(point3.X - m_HookLength * h, point3.Y - m_HookLength * v, point3.Z);	// 起點2
                PipeGLX pipe = new PipeGLX(point2, point3, m_Diameter, m_Color, false, false, 24);
                pipe.CloseStart = true;
                // Only each hook pipe's end data is taken here; the pipe's main data comes from
                // GetRectangleBandVbo.
                coordinates.AddRange(pipe.GetEndVbo());


                // 5
                point3 = new Point3D(m_Corner[2].X + m_BendR * v, m_Corner[2].Y - m_BendR * h, m_Corner[2].Z + m_Diameter);
                point2 = new Point3D(point3.X - m_HookLength * h, point3.Y - m_HookLength * v, point3.Z);
                pipe = new PipeGLX(point3, point2, m_Diameter, m_Color, false, false, 24);
                pipe.CloseEnd = true;
                coordinates.AddRange(pipe.GetEndVbo());

                return coordinates;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }

        #endregion

        #region GetCircleBandVbo() : 取得圓形箍筋頂點資料陣列
        /// <summary>
        /// 取得圓形箍筋頂點資料陣列
        /// </summary>
        /// <returns></returns>
        private List<float> GetCircleBandVbo()
        {
            try
            {
                List<float> coordinates = new List<float>();
                // Same ring or two-arc split as GetCircleBandVertices, appending VBO data instead
                // of vertices.
                if (m_HookAngle == 0)		//	圓型箍
                {
                    TaurusGLX taurus = new TaurusGLX(m_Center, m_R, m_Diameter, m_Color, 0, 0, 0, 0, 360, false, false, 18, 36);
                    coordinates.AddRange(taurus.GetVbo());
                }
                else					// 有彎勾位置
                {
                    TaurusGLX taurus = new TaurusGLX(m_Center, m_R, m_Diameter, m_Color, 0, 0, 0, 0, m_HookAngle, false, false, 36, 18);
                    coordinates.AddRange(taurus.GetVbo());

                    taurus = new TaurusGLX(m_Center, m_R, m_Diameter, m_Color, 0, 0, 0, m_HookAngle, 360, false, false, 36, 18);
                    coordinates.AddRange(taurus.GetVbo());
                }

                return coordinates;
            }
            catch (Exception ex)
            {
                throw new ApplicationException(ex.Message);
            }
        }
        #endregion
        #endregion
    }
    #endregion
}
