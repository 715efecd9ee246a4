/*
 * Wraps a plan line as a wall: the constructor puts the endpoints in a fixed order and takes the
 * wall type from the line's Tag, while axial forces, midpoint and length are read live from the
 * line on every access. Mh turns the two end short-term forces and the length into a bending
 * moment for the footing beams. The elevation part takes floor level and wall height from the
 * shared Fd settings, and Origin must be set before DrawElevation because every drawn coordinate
 * is offset by it.
 */
using SYRALIO;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace FootingDesigner
{
    /// <summary>
    /// 壁クラス
    /// Wall1 レイヤのラインから作る。種別はラインの Tag（WallTypeEnum の名前）、軸力は Info から読む。
    /// </summary>
    public class Wall
    {
        /// <summary>
        /// Read on every Bottom/Height access, so later changes to floor level or wall height show
        /// up without rebuilding the wall.
        /// </summary>
        private Fd m_Fd = null;
        /// <summary>
        /// Source line; Info, MidPoint and GetLength are taken from it each time, never cached.
        /// </summary>
        private LineObject m_Object = null;
        private WallTypeEnum m_Type = WallTypeEnum.Other;
        private PointF m_Start = PointF.Empty;
        private PointF m_End = PointF.Empty;
        /// <summary>
        /// Stays (0,0) until Origin is assigned, so drawing before that places the wall at raw plan
        /// and level values.
        /// </summary>
        private PointF m_Origin = PointF.Empty;

        /// <summary>
        /// Enum.IsDefined with a string is case-sensitive, so a Tag that matches a member name only
        /// when case is ignored leaves the type as Other.
        /// </summary>
        public Wall(Fd fd, DrawingPanel dp, LineObject wall)
        {
            m_Fd = fd;
            m_Object = wall;
            // The order does not depend on the direction the line was drawn in, so Start/End and
            // Sx..Ey always name the same physical ends.
            m_Start = wall.IsVertical ? wall.Bottom : wall.Left;
            m_End = wall.IsVertical ? wall.Top : wall.Right;
            // Tag は列挙名そのもの。空や不明な名前は Other
            if (!string.IsNullOrEmpty(wall.Tag) && Enum.IsDefined(typeof(WallTypeEnum), wall.Tag))
                m_Type = (WallTypeEnum)Enum.Parse(typeof(WallTypeEnum), wall.Tag);
        }

        #region 形状

        public WallTypeEnum Type { get { return m_Type; } }
        /// <summary>始点（左端、縦のときは下端）</summary>
        public PointF Start { get { return m_Start; } }
        /// <summary>終点（右端、縦のときは上端）</summary>
        public PointF End { get { return m_End; } }
        /// <summary>
        /// Taken from the line itself, not from the reordered Start/End; WallSortComparer sorts on
        /// it.
        /// </summary>
        public PointF MidPoint { get { return m_Object.MidPoint; } }
        public float Sx { get { return m_Start.X; } }
        public float Sy { get { return m_Start.Y; } }
        public float Ex { get { return m_End.X; } }
        public float Ey { get { return m_End.Y; } }
        /// <summary>長さ(mm)</summary>
        public float Length { get { return m_Object.GetLength(); } }

        #endregion

        #region 軸力(kN)

        /// <summary>長期軸力</summary>
        public float NL { get { return GetInfo("NL"); } }
        /// <summary>長期軸力（枠付き耐力壁の左端）</summary>
        public float NLLeft { get { return GetInfo("NLLeft"); } }
        /// <summary>長期軸力（枠付き耐力壁の右端）</summary>
        public float NLRight { get { return GetInfo("NLRight"); } }
        /// <summary>短期軸力（左端）</summary>
        public float NSLeft { get { return GetInfo("NSLeft"); } }
        /// <summary>短期軸力（右端）</summary>
        public float NSRight { get { return GetInfo("NSRight"); } }
        /// <summary>正方向加力時の左端の短期軸力（無ければ引抜き：-|NSLeft|）</summary>
        public float NSLeftPlus { get { return GetInfo("NSLeftPlus", -Math.Abs(NSLeft)); } }
        /// <summary>負方向加力時の左端の短期軸力（無ければ圧縮：|NSLeft|）</summary>
        public float NSLeftMinus { get { return GetInfo("NSLeftMinus", Math.Abs(NSLeft)); } }
        /// <summary>正方向加力時の右端の短期軸力（無ければ圧縮：|NSRight|）</summary>
        public float NSRightPlus { get { return GetInfo("NSRightPlus", Math.Abs(NSRight)); } }
        /// <summary>負方向加力時の右端の短期軸力（無ければ引抜き：-|NSRight|）</summary>
        public float NSRightMinus { get { return GetInfo("NSRightMinus", -Math.Abs(NSRight)); } }
        /// <summary>軸力（異種基礎等）</summary>
        public float NC { get { return GetInfo("NC"); } }

        /// <summary>
        /// 水平荷重時に壁から基礎梁へ入る曲げモーメント(kN･m)
        /// 壁の転倒モーメントは端部の短期軸力の偶力 N x L で、壁の両側の梁がその半分ずつを負担する。
        /// </summary>
        public float Mh
        {
            // Absolute values make the signs of tension and compression irrelevant. Example:
            // NSLeft -20, NSRight 30, Length 910 mm gives (20+30)/2 = 25 kN, times 0.91 m = 22.75,
            // halved to 11.375 kN·m.
            get { return (Math.Abs(NSLeft) + Math.Abs(NSRight)) / 2f * (Length / 1000f) / 2f; }
        }

        #endregion

        #region 立面

        /// <summary>壁の下端の高さ(mm)：1階床高</summary>
        public float Bottom { get { return m_Fd.FloorLevel; } }
        /// <summary>壁の高さ(mm)：壁高さ（未設定なら1階階高）</summary>
        public float Height
        {
            get
            {
                // With WallHeight 0 and no FloorHeight entries this returns 0, so Top equals
                // Bottom and the elevation is a flat line.
                if (m_Fd.WallHeight == 0 && m_Fd.FloorHeight != null && m_Fd.FloorHeight.Length > 0) return m_Fd.FloorHeight[0];
                return m_Fd.WallHeight;
            }
        }
        /// <summary>壁の上端の高さ(mm)</summary>
        public float Top { get { return Bottom + Height; } }
        /// <summary>立面図の原点（基準高さ）</summary>
        public PointF Origin { set { m_Origin = value; } }

        /// <summary>
        /// 立面図に壁を描く。耐力壁には筋かい状の対角線を入れる。
        /// </summary>
        /// <param name="dp">描画先</param>
        /// <param name="direction">立面の方向（南・東はそのまま、北・西は反転）</param>
        /// <param name="drawAxForce">長期軸力を書くかどうか</param>
        public void DrawElevation(DrawingPanel dp, DirectionEnum direction, bool drawAxForce)
        {
            string layer = LayerEnum.Wall1.ToString();
            Color color = Fd.ColorWall;
            // North and west views negate the plan coordinate, so x1 can be greater than x2; the
            // rectangle does not care, but the label uses the smaller of the two.
            float x1 = GetElevationX(m_Start, direction);
            float x2 = GetElevationX(m_End, direction);
            // Levels in mm are added straight to the origin's Y, so the panel works in the same
            // millimetre units as the plan.
            PointF lb = new PointF(x1, m_Origin.Y + Bottom);
            PointF rb = new PointF(x2, m_Origin.Y + Bottom);
            PointF rt = new PointF(x2, m_Origin.Y + Top);
            PointF lt = new PointF(x1, m_Origin.Y + Top);
            // The four edges run lb→rb→rt→lt and back to lb, closing the outline.
            dp.Lines.Add(lb, rb, string.Empty, color, 1, DashStyle.Solid, layer);
            dp.Lines.Add(rb, rt, string.Empty, color, 1, DashStyle.Solid, layer);
            dp.Lines.Add(rt, lt, string.Empty, color, 1, DashStyle.Solid, layer);
            dp.Lines.Add(lt, lb, string.Empty, color, 1, DashStyle.Solid, layer);
            // The match is a case-sensitive substring test, so any type whose enum name contains
            // "Bearing" gets the dotted diagonals.
            if (m_Type.ToString().IndexOf("Bearing") != -1)
            {
                dp.Lines.Add(lb, rt, string.Empty, color, 1, DashStyle.Dot, layer);
                dp.Lines.Add(rb, lt, string.Empty, color, 1, DashStyle.Dot, layer);
            }
            // An NL key that is missing or not numeric reads as 0, so such walls get no label even
            // when labels are requested.
            if (drawAxForce && NL != 0)
            {
                // Placed at the top corner that is leftmost on the elevation, whichever way the
                // view is flipped.
                PointF p = new PointF(Math.Min(x1, x2), m_Origin.Y + Top);
                // Formatted to one decimal, e.g. 12.34 is written as "12.3".
                dp.Strings.Add(new StringObject(NL.ToString("0.0"), p, 0f, new Font("ＭＳ ゴシック", 8f), color, layer));
            }
        }

        #endregion

        /// <summary>立面図上の横位置（南：X、北：-X、東：Y、西：-Y）</summary>
        private float GetElevationX(PointF p, DirectionEnum direction)
        {
            // Example with origin X 1000 and point (3000, 500): south gives 4000, north -2000,
            // east 1500, west 500.
            if (direction == DirectionEnum.South) return m_Origin.X + p.X;
            if (direction == DirectionEnum.North) return m_Origin.X - p.X;
            if (direction == DirectionEnum.East) return m_Origin.X + p.Y;
            // Every direction other than the three above ends up here, not only West.
            return m_Origin.X - p.Y;
        }

        /// <summary>
        /// Returns the stored value only when the key exists and its text is numeric; otherwise the
        /// default, which the Plus/Minus properties use to supply a signed value.
        /// </summary>
        private float GetInfo(string key, float defaultValue = 0f)
        {
            if (m_Object.Info.ContainsKey(key) && Microsoft.VisualBasic.Information.IsNumeric(m_Object.Info[key]))
                return Convert.ToSingle(m_Object.Info[key]);
            return defaultValue;
        }
    }
}
