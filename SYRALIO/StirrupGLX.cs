/*
 * Builds the 3D pipe geometry of one foundation-beam stirrup from straight pipes and torus arcs
 * laid in the XZ plane at the reference point's Y. GetVertices chooses the path by shape: H draws
 * a closed loop with two 45° hooks, and the other shapes draw an optional top hook, a leg at u =
 * −r, and a lower end that is a diagonal (R), a horizontal run (L) or a hook or plain end (I).
 * AddLine and AddArc turn each piece into PipeGLX or TaurusGLX vertices, putting side vertices in
 * the returned list and cap vertices in the caller's lstEnd. A, H and D start at 0 and are read
 * only in GetVertices, so they must be set before calling it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 基礎梁のあばら筋 (1本分) の3次元形状。
    /// 梁は +Y 方向に置いたものとして、断面 (XZ 面、Y = 基準点の Y) に描きます。
    /// 基準点は梁中心線上のあばら筋上端、H は上端から下端までの高さ、A は突出し (H 形は幅)、D は梁形状のﾀﾞｳﾝ。
    /// 形は Footing の断面図 (GetLinearBar_I / R / H) と同じく、曲げ半径 20 で主筋を包みます。
    /// </summary>
    public class StirrupGLX
    {
        /// <summary>
        /// Used only to tag the message of the rethrown exception.
        /// </summary>
        private string m_ClassName = "StirrupGLX";
        private RebarShapeEnum m_Shape = RebarShapeEnum.I;      // 形状
        private float m_Diameter = 0f;                          // 鉄筋径
        private Point3D m_Point = Point3D.Null;                 // 基準点 (上端中心)
        private bool m_HasHook = true;                          // フックの有無
        private float m_A = 0f;                                 // 突出し (H 形は幅)
        private float m_H = 0f;                                 // 高さ
        private float m_D = 0f;                                 // 梁形状のﾀﾞｳﾝ
        /// <summary>
        /// Straight runs sit r away from the arc centers, so their ends meet the arcs end to end.
        /// </summary>
        private const float m_BendR = 20f;                      // 曲げ半径
        /// <summary>
        /// Tail length after a hook; each H-shape hook is also 40 long (k√2).
        /// </summary>
        private const float m_HookLength = 40f;                 // フック余長

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="shape">形状 (I, R, L, H)</param>
        /// <param name="diameter">鉄筋径 ("D10" など)</param>
        /// <param name="point">基準点 (梁中心線上の上端)</param>
        /// <param name="hasHook">上下端のフックの有無 (H 形は常にフック付き)</param>
        public StirrupGLX(RebarShapeEnum shape, string diameter, Point3D point, bool hasHook)
        {
            m_Shape = shape;
            // Removes every "D" and parses the rest, so "D10" gives 10; text that does not parse
            // throws here, outside the try in GetVertices.
            m_Diameter = float.Parse(diameter.Replace("D", ""));
            m_Point = point;
            m_HasHook = hasHook;
        }
        #endregion

        /// <summary>
        /// 突出し (中心線から先端まで)。H 形は幅。
        /// </summary>
        public float A
        {
            get { return m_A; }
            set { m_A = value; }
        }

        /// <summary>
        /// 上端から下端までの高さ
        /// </summary>
        public float H
        {
            get { return m_H; }
            set { m_H = value; }
        }

        /// <summary>
        /// 梁形状のﾀﾞｳﾝ (R 形の斜め端の高さ)
        /// </summary>
        public float D
        {
            get { return m_D; }
            set { m_D = value; }
        }

        /// <summary>
        /// 頂点配列を返します。側面は四角形、端部の蓋は三角形で lstEnd に追加します。
        /// </summary>
        /// <param name="lstEnd">端部の蓋の頂点を追加するリスト</param>
        /// <param name="isVbo">VBO 情報 (頂点＋法線) なら true、座標のみなら false</param>
        /// <param name="isBottomOuter">地界線側が外側か。R, L 形の斜め端・水平部を -X 側に向けます。</param>
        /// <returns>側面の頂点配列</returns>
        public List<float> GetVertices(List<float> lstEnd, bool isVbo, bool isBottomOuter)
        {
            // Any failure while building is rethrown as ApplicationException with
            // "(StirrupGLX.GetVertices)" appended to the message.
            try
            {
                List<float> list = new List<float>();
                // s = −1 mirrors every u to −X, so the R diagonal, the L run and the top hook tail
                // point to −X; the H shape always passes 1 and ignores this.
                float s = isBottomOuter ? -1f : 1f;                 // 向き
                float top = m_Point.Z;
                // The reference point is the top, and bottom is H lower in Z; for example, Z =
                // 1000 and H = 600 give bottom 400.
                float bottom = m_Point.Z - m_H;
                float r = m_BendR;

                if (m_Shape == RebarShapeEnum.H)
                {
                    // 閉じた四角形、右上に135°フック2本
                    float w = m_A / 2f;
                    // For r = 20, t ≈ 8.28 and k ≈ 28.28; each hook runs at 45° into its attach
                    // point with length k√2 = 40, its free start capped and its end left open
                    // against the loop.
                    float t = r * (float)Math.Tan(22.5d / 180d * Math.PI);
                    float k = m_HookLength / (float)Math.Sqrt(2d);
                    // Vertical sides sit r outside the arc centers at ±w and horizontal sides r
                    // beyond top and bottom, so the loop's centerline is A + 2r wide and H + 2r
                    // tall.
                    AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, -w - r, bottom, -w - r, top, false, false);
                    AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, w + r, bottom, w + r, top, false, false);
                    AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, -w, bottom - r, w, bottom - r, false, false);
                    AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, -w, top + r, w, top + r, false, false);
                    AddArc(list, isVbo, m_Point, 1f, m_Diameter, r, -w, bottom, 180f, 270f);
                    AddArc(list, isVbo, m_Point, 1f, m_Diameter, r, -w, top, 90f, 180f);
                    AddArc(list, isVbo, m_Point, 1f, m_Diameter, r, w, bottom, 270f, 360f);
                    AddArc(list, isVbo, m_Point, 1f, m_Diameter, r, w, top, 0f, 90f);
                    // The first hook attaches t left of (w, top + r), where the top-right arc
                    // starts; the second attaches t below (w + r, top), where that arc ends.
                    AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, w - t - k, top + r - k, w - t, top + r, true, false);
                    AddLine(list, lstEnd, isVbo, m_Point, 1f, m_Diameter, w + r - k, top - t - k, w + r, top - t, true, false);
                    return list;
                }

                // 上端 : フック付きは主筋を半円で包んで余長40、なしは半径分延ばして終わる
                float legTop = top + r;
                // Without a hook the leg instead rises r above top (legTop = top + r), and its
                // upper end is capped.
                if (m_HasHook)
                {
                    legTop = top;
                    // A half circle over the top main bar runs from u = r to u = −r, then a
                    // 40-long tail goes down along u = r with its lower free end capped.
                    AddArc(list, isVbo, m_Point, s, m_Diameter, r, 0f, top, 0f, 180f);
                    AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, r, top - m_HookLength, r, top, true, false);
                }

                if (m_Shape == RebarShapeEnum.R)
                {
                    // 下端 : 135°曲げて45°の斜め端を梁形状のﾀﾞｳﾝ (D) の高さまで
                    float q = r / (float)Math.Sqrt(2d);
                    // The 180°→315° arc ends at (q, bottom − q); the 45° run of length l√2 then
                    // ends at Z = bottom − q + D + q = bottom + D. Example: D = 100 gives l ≈
                    // 114.14.
                    float l = m_D + q;
                    // The leg's upper end is capped only when there is no top hook, since
                    // otherwise it joins the top arc.
                    AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, -r, bottom, -r, legTop, false, !m_HasHook);
                    AddArc(list, isVbo, m_Point, s, m_Diameter, r, 0f, bottom, 180f, 315f);
                    AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, q, bottom - q, q + l, bottom - q + l, false, true);
                }
                else if (m_Shape == RebarShapeEnum.L)
                {
                    // 下端 : 90°曲げて水平に突出し (A) まで
                    AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, -r, bottom, -r, legTop, false, !m_HasHook);
                    AddArc(list, isVbo, m_Point, s, m_Diameter, r, 0f, bottom, 180f, 270f);
                    // The quarter arc ends at (0, bottom − r) and the run goes to u = A, so A is
                    // measured from the centerline; the far end is capped.
                    AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, 0f, bottom - r, m_A, bottom - r, false, true);
                }
                else
                {
                    // I 形 : 下端も上端と同じ
                    if (m_HasHook)
                    {
                        // The bottom matches the top: leg, half circle under the bottom bar, and a
                        // 40-long tail rising along u = r, capped at its free end.
                        AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, -r, bottom, -r, legTop, false, false);
                        AddArc(list, isVbo, m_Point, s, m_Diameter, r, 0f, bottom, 180f, 360f);
                        AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, r, bottom, r, bottom + m_HookLength, false, true);
                    }
                    else
                    {
                        // With no hooks the stirrup is one straight pipe from r below the bottom
                        // to r above the top, capped at both ends.
                        AddLine(list, lstEnd, isVbo, m_Point, s, m_Diameter, -r, bottom - r, -r, legTop, true, true);
                    }
                }
                return list;
            }
            catch (Exception ex) { throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetVertices)"); }
        }

        /// <summary>
        /// 断面上の直線部を追加します。(u, v) は基準点からの X 方向距離 (向き s を掛ける) と Z 座標。
        /// </summary>
        internal static void AddLine(List<float> list, List<float> lstEnd, bool isVbo, Point3D origin, float s, float diameter,
            float u1, float v1, float u2, float v2, bool closeStart, bool closeEnd)
        {
            // Only X is mirrored by s; Y stays at the reference point, so every piece lies in the
            // same XZ section.
            Point3D p1 = new Point3D(origin.X + s * u1, origin.Y, v1, false);
            Point3D p2 = new Point3D(origin.X + s * u2, origin.Y, v2, false);
            PipeGLX pipe = new PipeGLX(p1, p2, diameter, closeStart, closeEnd, 24);
            list.AddRange(isVbo ? pipe.GetVbo() : pipe.GetVertices());
            // Caps go to lstEnd only when one is requested; a pipe joined at both ends adds
            // nothing there.
            if (closeStart || closeEnd) lstEnd.AddRange(isVbo ? pipe.GetEndVbo() : pipe.GetEndVertices());
        }

        /// <summary>
        /// 断面上の円弧部 (中心 (cu, cv)、半径 r、断面上で反時計回りに startAngle → endAngle 度) を追加します。
        /// </summary>
        internal static void AddArc(List<float> list, bool isVbo, Point3D origin, float s, float diameter, float r,
            float cu, float cv, float startAngle, float endAngle)
        {
            // 向きを反転すると角度 a は 180 - a になり、回る向きも逆になる
            if (s < 0f)
            {
                // Example: the R arc 180°→315° with s = −1 gives start −135° and end 0°, which the
                // shift below turns into 225°→360°.
                float a = 180f - endAngle;
                endAngle = 180f - startAngle;
                startAngle = a;
                // Adding 360° to both keeps the span unchanged while making the start
                // non-negative.
                if (startAngle < 0f) { startAngle += 360f; endAngle += 360f; }
            }
            // RotateX -90 で円環の XY 面を断面 (XZ 面) に倒す
            Point3D center = new Point3D(origin.X + s * cu, origin.Y, cv, false);
            TaurusGLX taurus = new TaurusGLX(center, r, diameter, Color.Black, -90f, 0f, 0f, startAngle, endAngle, false, false, 24, 24);
            list.AddRange(isVbo ? taurus.GetVbo() : taurus.GetVertices());
        }
    }
}
