/*
 * Represents one slab area polygon for footing design and, through the Fd-only constructor, the
 * whole-building slab used for the overturning check. Reinforcement, thickness and bar positions
 * are read from the polygon's Info dictionary each time they are asked for, and fall back to
 * static settings shared by every instance. The caller fills Footings, FloorAreas and Blocks and
 * stores results such as wl, atH, atV and the pitches; the sum properties and Trace strings
 * recompute weights and loads from those lists. GetSlabShape and GetDsLoad turn each slab block
 * into the distributed load it puts on one footing beam, using 45° tributary areas over the
 * block's bounding rectangle.
 */
using SYRALIO;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;

namespace FootingDesigner
{
    /// <summary>
    /// 床版（スラブ）クラス
    /// 1つのスラブエリア（SlabArea レイヤのポリゴン）を表す。配筋・厚さ・かぶりはポリゴンの Info から読み、
    /// 荷重は CalcSlab が登録する基礎梁・床エリアから集計する。Slab(Fd) は転倒検討用の建物全体のスラブ。
    /// </summary>
    public class Slab : IDisposable
    {
        /// <summary>
        /// Appended to exception messages so a rethrown error shows which class and method it came
        /// from.
        /// </summary>
        private string m_ClassName = "Slab";

        #region 共有設定（Parameter.xml と物件情報）

        /// <summary>
        /// These settings are static, so a value set once applies to every Slab instance, including
        /// ones that already exist.
        /// </summary>
        private static float m_StandardThickness = 150;
        private static float m_StandardLevel = 50;
        private static float m_MinPitch = 100;
        private static float m_MaxPitch = 300;
        private static float m_PitchRound = 25;
        private static float m_UpperBarCenter = 60;
        private static float m_LowerBarCenter = 80;
        private static float m_DoubleUpperBarCenter = 50;
        private static float m_DoubleLowerBarCenter = 80;
        private static float m_EndLength = 0;
        private static float m_TriangleRatio = 1;
        private static string m_MinBar = "D10";
        private static string m_MaxBar = "D16";
        private static bool m_UseBarCenter = true;

        /// <summary>標準スラブ厚(mm)：Info に "t" の無いスラブの厚さ</summary>
        public static float StandardThickness { get { return m_StandardThickness; } set { m_StandardThickness = value; } }
        /// <summary>標準スラブ天端(GL+mm)</summary>
        public static float StandardLevel { get { return m_StandardLevel; } set { m_StandardLevel = value; } }
        /// <summary>スラブ筋の最小ピッチ(mm)</summary>
        public static float MinPitch { get { return m_MinPitch; } set { m_MinPitch = value; } }
        /// <summary>スラブ筋の最大ピッチ(mm)</summary>
        public static float MaxPitch { get { return m_MaxPitch; } set { m_MaxPitch = value; } }
        /// <summary>スラブ筋ピッチの丸め単位(mm)</summary>
        public static float PitchRound { get { return m_PitchRound; } set { m_PitchRound = value; } }
        /// <summary>シングル配筋の上面～上端筋中心(mm)（UseBarCenter が false のときはかぶり厚）</summary>
        public static float UpperBarCenter { get { return m_UpperBarCenter; } set { m_UpperBarCenter = value; } }
        /// <summary>シングル配筋の下面～下端筋中心(mm)（UseBarCenter が false のときはかぶり厚）</summary>
        public static float LowerBarCenter { get { return m_LowerBarCenter; } set { m_LowerBarCenter = value; } }
        /// <summary>ダブル配筋の上面～上端筋中心(mm)</summary>
        public static float DoubleUpperBarCenter { get { return m_DoubleUpperBarCenter; } set { m_DoubleUpperBarCenter = value; } }
        /// <summary>ダブル配筋の下面～下端筋中心(mm)</summary>
        public static float DoubleLowerBarCenter { get { return m_DoubleLowerBarCenter; } set { m_DoubleLowerBarCenter = value; } }
        /// <summary>スラブ筋端部の長さ(mm)</summary>
        public static float EndLength { get { return m_EndLength; } set { m_EndLength = value; } }
        /// <summary>三角形荷重の割増率（1 のとき割増なし）</summary>
        public static float TriangleRatio { get { return m_TriangleRatio; } set { m_TriangleRatio = value; } }
        /// <summary>最小スラブ筋径</summary>
        public static string MinBar { get { return m_MinBar; } set { m_MinBar = value; } }
        /// <summary>最大スラブ筋径</summary>
        public static string MaxBar { get { return m_MaxBar; } set { m_MaxBar = value; } }
        /// <summary>true:かぶり設定値を筋芯までの距離とする</summary>
        public static bool UseBarCenter { get { return m_UseBarCenter; } set { m_UseBarCenter = value; } }

        #endregion

        #region メンバ変数

        private Fd m_Fd = null;
        private PolygonObject m_Object = null;
        private string m_Location = string.Empty;
        private string m_SpanTableLocation = string.Empty;
        private float m_Area = 0;
        private List<Footing> m_Footings = new List<Footing>();
        private List<PolygonObject> m_FloorAreas = new List<PolygonObject>();
        private List<SlabBlock> m_Blocks = new List<SlabBlock>();
        private StringBuilder m_Result = new StringBuilder();
        /// <summary>
        /// Four empty slots matching the four span-table results documented on Parameter, so the
        /// array can be read before any result is stored.
        /// </summary>
        private string[] m_Parameter = new string[] { "", "", "", "" };
        private float m_wl = 0;
        private float m_atH = 0;
        private float m_atV = 0;
        private float m_HPitch = 0;
        private float m_VPitch = 0;

        // 転倒検討用（建物全体）
        private float m_wSlab = 0;
        private float m_wFooting = 0;
        private float m_wNl = 0;
        private float m_wFloor = 0;
        private PolygonObject m_Outline = null;
        private float m_Ls = 0;
        private string m_ShortDirection = string.Empty;
        private float m_MtQuake = 0;
        private float m_MtWind = 0;
        private float m_Mt = 0;
        private float m_e = 0;
        private float m_el = 0;
        private float m_Alpha = 1;
        private float m_ws = 0;

        #endregion

        #region コンストラクター

        /// <summary>
        /// 設計画面の作業用スラブ（ポリゴンを持たない）
        /// </summary>
        public Slab()
        {
        }

        /// <summary>
        /// 転倒検討用の建物全体のスラブ（値は CalcOverturning が設定する）
        /// </summary>
        public Slab(Fd fd)
        {
            m_Fd = fd;
        }

        /// <summary>
        /// スラブエリア1つ分のスラブ
        /// </summary>
        public Slab(Fd fd, DrawingPanel dp, PolygonObject slabArea)
        {
            m_Fd = fd;
            m_Object = slabArea;
            // 面積は mm² で返るので m² にする
            m_Area = m_Object.GetArea() / 1000000f;
            m_Location = Fd.GetPolygonLocation(dp, m_Object);
            // The span-table location is only looked up when the span table is in use, and
            // otherwise stays empty.
            if (m_Fd.UseSpanTable) m_SpanTableLocation = m_Fd.GetSlabLocation(dp, m_Object);
        }

        public void Dispose()
        {
            m_Footings = null;
            m_FloorAreas = null;
            m_Blocks = null;
        }

        #endregion

        #region 形状

        /// <summary>スラブエリアのポリゴン</summary>
        public PolygonObject Object { get { return m_Object; } }
        public PointF[] Points { get { return m_Object.Points; } }
        /// <summary>外接寸法</summary>
        public SizeF Size { get { return m_Object.MaxSize; } }
        public PointF Center { get { return m_Object.GravityCenter; } }
        public PointF LeftBottom { get { return m_Object.LeftBottom; } }
        public PointF LeftTop { get { return m_Object.LeftTop; } }
        public PointF RightBottom { get { return m_Object.RightBottom; } }
        public PointF RightTop { get { return m_Object.RightTop; } }
        /// <summary>面積(m²)</summary>
        public float Area { get { return m_Area; } set { m_Area = value; } }
        /// <summary>横長（正方形を含む）かどうか</summary>
        public bool IsLandscape { get { return Size.Width >= Size.Height; } }
        /// <summary>
        /// Only the presence of the key matters, and its value is ignored; the same holds for
        /// IsYCanti and IsDouble.
        /// </summary>
        public bool IsXCanti { get { return m_Object.Info.ContainsKey("IsXCanti"); } }
        public bool IsYCanti { get { return m_Object.Info.ContainsKey("IsYCanti"); } }
        /// <summary>位置（"X1-X3間, Y1-Y2間"）</summary>
        public string Location { get { return m_Location; } }
        public string SizeString { get { return Size.Width.ToString("0") + " x " + Size.Height.ToString("0") + " (mm)"; } }
        /// <summary>スパン表の部位（"２階部" / "平屋部"）</summary>
        public string SpanTableLocation { get { return m_SpanTableLocation; } }

        #endregion

        #region 配筋（ポリゴンの Info）

        /// <summary>
        /// The getters return an empty string when there is no polygon or the key is missing, and
        /// GetAt and MaxD treat an empty bar as zero.
        /// </summary>
        public string HBar { get { return GetInfo("HBar"); } set { m_Object.Info.Set("HBar", value); } }
        public string VBar { get { return GetInfo("VBar"); } set { m_Object.Info.Set("VBar", value); } }
        public string HLowerBar { get { return GetInfo("HLowerBar"); } set { m_Object.Info.Set("HLowerBar", value); } }
        public string VLowerBar { get { return GetInfo("VLowerBar"); } set { m_Object.Info.Set("VLowerBar", value); } }
        /// <summary>ダブル配筋かどうか</summary>
        public bool IsDouble { get { return m_Object.Info.ContainsKey("IsDouble"); } }
        /// <summary>スラブ厚(mm)</summary>
        public float Thickness { get { return GetInfo("t", m_StandardThickness); } }
        public float HPitch { get { return m_HPitch; } set { m_HPitch = value; } }
        public float VPitch { get { return m_VPitch; } set { m_VPitch = value; } }
        /// <summary>横筋の必要鉄筋量(mm²)：スラブブロックの最大値</summary>
        public float atH { get { return m_atH; } set { m_atH = value; } }
        /// <summary>縦筋の必要鉄筋量(mm²)：スラブブロックの最大値</summary>
        public float atV { get { return m_atV; } set { m_atV = value; } }
        /// <summary>シングル配筋のスラブ下面～下端筋中心(mm)</summary>
        public float cl1 { get { return GetCenter("cl1", m_LowerBarCenter); } }
        /// <summary>シングル配筋のスラブ上面～上端筋中心(mm)</summary>
        public float cu1 { get { return GetCenter("cu1", m_UpperBarCenter); } }
        /// <summary>ダブル配筋のスラブ下面～下端筋中心(mm)</summary>
        public float cl2 { get { return GetCenter("cl2", m_DoubleLowerBarCenter); } }
        /// <summary>ダブル配筋のスラブ上面～上端筋中心(mm)</summary>
        public float cu2 { get { return GetCenter("cu2", m_DoubleUpperBarCenter); } }
        /// <summary>下端かぶり厚(mm) = 筋芯 - d / 2</summary>
        public float kl { get { return (IsDouble ? cl2 : cl1) - MaxD / 2f; } }
        /// <summary>上端かぶり厚(mm) = 筋芯 - d / 2</summary>
        public float ku { get { return (IsDouble ? cu2 : cu1) - MaxD / 2f; } }
        /// <summary>使用しているスラブ筋の最大径（D13 なら 13）</summary>
        public float MaxD
        {
            get
            {
                List<string> bars = new List<string> { HBar, VBar };
                // The lower bars count only for double reinforcement, so a single slab's lower-bar
                // entries never change MaxD.
                if (IsDouble) { bars.Add(HLowerBar); bars.Add(VLowerBar); }
                float max = 0;
                foreach (string bar in bars)
                {
                    // "D10D13@200" のような径混も各径を見る
                    string s = bar.Split('@')[0];
                    // For "D10D13@200" the part before '@' is "D10D13", which splits into "", "10"
                    // and "13", so the result is 13; the empty piece fails to parse and is
                    // skipped.
                    foreach (string d in s.Split('D'))
                    {
                        float f;
                        if (float.TryParse(d, out f) && f > max) max = f;
                    }
                }
                // Returns 0 when no bar string holds a number.
                return max;
            }
        }
        /// <summary>スパン表の結果 [短辺方向必要配筋, 長辺方向必要配筋, 短辺長さ, 底盤厚さ]</summary>
        public string[] Parameter { get { return m_Parameter; } set { m_Parameter = value; } }

        #endregion

        #region 荷重

        /// <summary>スラブエリア内の基礎梁</summary>
        public List<Footing> Footings { get { return m_Footings; } }
        /// <summary>スラブエリアにかかる1階床エリア</summary>
        public List<PolygonObject> FloorAreas { get { return m_FloorAreas; } }
        /// <summary>スラブブロック</summary>
        public List<SlabBlock> Blocks { get { return m_Blocks; } }
        /// <summary>NG のメッセージ</summary>
        public StringBuilder Result { get { return m_Result; } }
        /// <summary>長期接地圧(kN/m²)</summary>
        public float wl { get { return m_wl; } set { m_wl = value; } }

        /// <summary>スラブ重量 Ws(kN) = RC単位体積重量 x As x t</summary>
        public float Weight { get { return Footing.SgRc * m_Area * Thickness / 1000f; } }

        /// <summary>基礎自重の合計 ΣWf(kN)：負担割合を掛ける（Footing.TraceWf と同じ）</summary>
        public float WfSum
        {
            get
            {
                float sum = 0;
                // Length is divided by 1000, so a footing with Weight 3, both ratios 1 and Length
                // 4000 adds 12.
                foreach (Footing f in m_Footings) sum += f.WeightRatio * f.Weight * f.LengthRatio * f.Length / 1000f;
                return sum;
            }
        }

        /// <summary>長期軸力の合計 ΣNl(kN)</summary>
        public float NlSum
        {
            get
            {
                float sum = 0;
                foreach (Footing f in m_Footings) sum += f.NlSum;
                return sum;
            }
        }

        /// <summary>1階床荷重の合計 ΣWy(kN)</summary>
        public float WySum
        {
            get
            {
                float sum = 0;
                // Each floor adds its load per area times the area it puts on this slab, as worked
                // out by GetFloorLoad and GetFloorArea.
                foreach (PolygonObject floor in m_FloorAreas) sum += GetFloorLoad(floor) * GetFloorArea(floor);
                return sum;
            }
        }

        public string TraceWs
        {
            get { return Footing.SgRc.ToString() + " x " + m_Area.ToString("0.000") + " x " + (Thickness / 1000f).ToString() + " = " + Weight.ToString("0.000 (kN)"); }
        }

        public string TraceWy
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (PolygonObject floor in m_FloorAreas)
                {
                    if (sb.Length > 0) sb.Append(" + ");
                    sb.Append(GetFloorLoad(floor).ToString("0.000") + " x " + GetFloorArea(floor).ToString("0.000"));
                }
                // The " = " is written only when at least one floor term came before it, so a slab
                // with no floor areas shows just "0.000 (kN)".
                if (sb.Length > 0) sb.Append(" = ");
                sb.Append(WySum.ToString("0.000 (kN)"));
                return sb.ToString();
            }
        }

        public string TraceWl
        {
            get
            {
                // The four terms are recomputed from the current lists, but the result on the
                // right is the stored wl, so it only matches them if the caller has set wl from
                // the same data.
                return "(Ws + ΣWf + ΣNl + ΣWy) / As = (" + Weight.ToString("0.000") + " + " + WfSum.ToString("0.000") + " + " +
                    NlSum.ToString("0.000") + " + " + WySum.ToString("0.000") + ") / " + m_Area.ToString("0.000") + " = " + m_wl.ToString("0.000 (kN/m²)");
            }
        }

        #endregion

        #region 転倒検討用（建物全体）

        public float wSlab { get { return m_wSlab; } set { m_wSlab = value; } }
        public float wFooting { get { return m_wFooting; } set { m_wFooting = value; } }
        public float wNl { get { return m_wNl; } set { m_wNl = value; } }
        public float wFloor { get { return m_wFloor; } set { m_wFloor = value; } }
        /// <summary>建物全体の重量 W(kN)</summary>
        public float wTotal { get { return m_wSlab + m_wFooting + m_wNl + m_wFloor; } }
        public PolygonObject Outline { get { return m_Outline; } set { m_Outline = value; } }
        /// <summary>建物の短手方向の長さ(m)</summary>
        public float Ls { get { return m_Ls; } set { m_Ls = value; } }
        /// <summary>"X" または "Y"</summary>
        public string ShortDirection { get { return m_ShortDirection; } set { m_ShortDirection = value; } }
        public float MtQuake { get { return m_MtQuake; } set { m_MtQuake = value; } }
        public float MtWind { get { return m_MtWind; } set { m_MtWind = value; } }
        public float Mt { get { return m_Mt; } set { m_Mt = value; } }
        public float e { get { return m_e; } set { m_e = value; } }
        public float el { get { return m_el; } set { m_el = value; } }
        public float Alpha { get { return m_Alpha; } set { m_Alpha = value; } }
        public float ws { get { return m_ws; } set { m_ws = value; } }

        #endregion

        #region メソッド

        /// <summary>
        /// 配筋の鉄筋量(mm²/m)：上端筋と下端筋（"D13@200" 形式、空文字は 0）の合計
        /// </summary>
        public static float GetAt(string bar, string lowerBar)
        {
            return Footing.GetSlabAt(bar) + Footing.GetSlabAt(lowerBar);
        }

        /// <summary>
        /// スラブブロックの形状：直交する4点なら矩形、6点で外接矩形の角が1つ欠けていればその欠け角、それ以外は Unavailable
        /// </summary>
        public static SlabShapeEnum GetSlabShape(PolygonObject polygon)
        {
            // Repeated points such as a closing point equal to the first are removed, so the
            // counts 4 and 6 below are counts of distinct corners.
            List<PointF> pts = polygon.Points.Distinct().ToList();
            for (int i = 0; i < pts.Count; i++)
            {
                PointF p = pts[i];
                PointF q = pts[(i + 1) % pts.Count];
                // Any edge that is not horizontal or vertical, including the edge from the last
                // point back to the first, makes the shape unusable.
                if (p.X != q.X && p.Y != q.Y) return SlabShapeEnum.Unavailable;
            }
            // Each flag tells whether one corner of the bounding rectangle is itself a polygon
            // vertex.
            bool lb = pts.Contains(new PointF(polygon.Xmin, polygon.Ymin));
            bool lt = pts.Contains(new PointF(polygon.Xmin, polygon.Ymax));
            bool rb = pts.Contains(new PointF(polygon.Xmax, polygon.Ymin));
            bool rt = pts.Contains(new PointF(polygon.Xmax, polygon.Ymax));
            if (pts.Count == 4 && lb && lt && rb && rt) return SlabShapeEnum.Rectangle;
            // An L shape has six corners with one bounding corner absent; for example (0,0),
            // (6000,0), (6000,3000), (2000,3000), (2000,1500), (0,1500) lacks (0,3000) and gives
            // LeftTopLost.
            if (pts.Count == 6)
            {
                if (!lt && lb && rb && rt) return SlabShapeEnum.LeftTopLost;
                if (!lb && lt && rb && rt) return SlabShapeEnum.LeftBottomLost;
                if (!rt && lb && lt && rb) return SlabShapeEnum.RightTopLost;
                if (!rb && lb && lt && rt) return SlabShapeEnum.RightBottomLost;
            }
            return SlabShapeEnum.Unavailable;
        }

        /// <summary>
        /// 矩形でないスラブブロックの仮想矩形（欠け角を補った外接矩形）
        /// </summary>
        public RectangleObject GetVirtualRectangle(PolygonObject slabBlock)
        {
            return slabBlock.ToRectangleObject();
        }

        /// <summary>
        /// スラブブロックから基礎梁にかかる分布荷重を求める。
        /// 荷重範囲は亀甲分割（隅角から45°）で、長辺側は台形、短辺側は三角形。
        /// 片持ちスラブでは支持辺にブロック全体がかかる。矩形でないブロックは仮想矩形で求める。
        /// </summary>
        public DistributedLoad GetDsLoad(DrawingPanel dp, Footing footing, SlabBlock slabBlock)
        {
            try
            {
                PolygonObject block = slabBlock.Object;
                PointF[] r = GetBoundingPoints(block); // 左下, 右下, 右上, 左上
                float w = block.Xmax - block.Xmin;
                float h = block.Ymax - block.Ymin;

                // 基礎梁に重なるブロックの辺と、仮想矩形でそれに当たる辺
                LineObject side = block.Side.FirstOrDefault(s => s.IsDuplicate(footing.LObject));
                // When no block edge overlaps the footing beam's line, the longest edge of the
                // block is used instead.
                if (side == null) side = block.Side.OrderByDescending(s => s.GetLength()).First();
                int k; // 0:下 1:右 2:上 3:左
                // The chosen edge is mapped to the nearer side of the bounding rectangle, so an
                // inner edge of an L shape is treated as the outer side it lies closest to.
                if (side.IsHorizontal) k = (side.Sy - block.Ymin <= block.Ymax - side.Sy) ? 0 : 2;
                else k = (side.Sx - block.Xmin <= block.Xmax - side.Sx) ? 3 : 1;
                PointF a = r[k];
                PointF b = r[(k + 1) % 4];
                // A rectangular block keeps its real edge as the loaded base; any other shape uses
                // the full bounding-rectangle side from a to b.
                LineObject baseSide = (GetSlabShape(block) == SlabShapeEnum.Rectangle) ? side : new LineObject(a, b);

                float length = (k % 2 == 0) ? w : h;      // 基底辺の長さ
                float depth = (k % 2 == 0) ? h : w;       // 基底辺に直交する寸法
                // 基底辺から内側への単位ベクトル
                PointF n = k == 0 ? new PointF(0, 1) : k == 1 ? new PointF(-1, 0) : k == 2 ? new PointF(0, -1) : new PointF(1, 0);
                // This is the unit vector along the base from a to b, used to step in from each
                // end of the base.
                PointF u = new PointF((b.X - a.X) / length, (b.Y - a.Y) / length);

                PointF[] area;
                LoadAreaShapeEnum shape;
                float peak;
                // A cantilever in X loads only the left or right sides, and a cantilever in Y only
                // the bottom or top, with the whole bounding rectangle as a uniform load as deep
                // as the block.
                if ((IsXCanti && k % 2 == 1) || (IsYCanti && k % 2 == 0))
                {
                    area = new PointF[] { a, b, r[(k + 2) % 4], r[(k + 3) % 4] };
                    shape = LoadAreaShapeEnum.Rectangle;
                    peak = depth;
                }
                else if (length > depth)
                {
                    peak = depth / 2f;
                    area = new PointF[] { a, b,
                        new PointF(b.X - u.X * peak + n.X * peak, b.Y - u.Y * peak + n.Y * peak),
                        new PointF(a.X + u.X * peak + n.X * peak, a.Y + u.Y * peak + n.Y * peak) };
                    shape = LoadAreaShapeEnum.Trapezoid;
                }
                else
                {
                    // For the same block loaded on the left, a is the top-left corner and u points
                    // down, so peak is 1500 and the apex is (xmin+1500, ymax-1500); a square block
                    // also lands here.
                    peak = length / 2f;
                    area = new PointF[] { a, b,
                        new PointF(a.X + u.X * peak + n.X * peak, a.Y + u.Y * peak + n.Y * peak) };
                    shape = LoadAreaShapeEnum.Triangle;
                }
                // The peak is divided by 1000, so the 1500 of the examples becomes 1.5, and the
                // block's SigmaL is passed as the load intensity.
                return new DistributedLoad(new PolygonObject(area), baseSide, shape, slabBlock.SigmaL, peak / 1000f);
            }
            catch (Exception ex)
            {
                // Every failure comes out as an ApplicationException whose message ends with this
                // class and method name.
                throw new ApplicationException(ex.Message + "(" + m_ClassName + ".GetDsLoad)");
            }
        }

        /// <summary>外接矩形の4隅（左下, 右下, 右上, 左上）</summary>
        private static PointF[] GetBoundingPoints(PolygonObject polygon)
        {
            return new PointF[] {
                new PointF(polygon.Xmin, polygon.Ymin), new PointF(polygon.Xmax, polygon.Ymin),
                new PointF(polygon.Xmax, polygon.Ymax), new PointF(polygon.Xmin, polygon.Ymax) };
        }

        private string GetInfo(string key)
        {
            // Returns an empty string when there is no polygon, the key is missing or its value is
            // null.
            if (m_Object != null && m_Object.Info.ContainsKey(key) && m_Object.Info[key] != null) return m_Object.Info[key].ToString();
            return string.Empty;
        }

        private float GetInfo(string key, float defaultValue)
        {
            string s = GetInfo(key);
            // An empty or non-numeric value, for example text left in the Info, gives the default.
            if (s != string.Empty && Microsoft.VisualBasic.Information.IsNumeric(s)) return Convert.ToSingle(s);
            return defaultValue;
        }

        /// <summary>
        /// 筋芯までの距離：Info の値、無ければ共有設定（UseBarCenter が false なら設定値はかぶり厚なので d / 2 を足す）
        /// </summary>
        private float GetCenter(string key, float parameter)
        {
            // A value stored in the Info is always taken as a bar-centre distance; for example,
            // with UseBarCenter false, a setting of 80 and D13 bars, the default becomes 86.5.
            return GetInfo(key, m_UseBarCenter ? parameter : parameter + MaxD / 2f);
        }

        /// <summary>床エリアの荷重(kN/m²) = (固定 + 積載(架構用) + 積雪) / 1000</summary>
        private float GetFloorLoad(PolygonObject floor)
        {
            float load = 0;
            // Each load type counts only when its key is present, and snow always uses the
            // project-wide value from Fd.
            if (floor.Info.ContainsKey("DeadLoadName")) load += m_Fd.GetDeadLoad(floor.Info["DeadLoadName"].ToString());
            if (floor.Info.ContainsKey("LiveLoadName")) load += m_Fd.GetLiveLoad(floor.Info["LiveLoadName"].ToString(), LiveLoadTypeEnum.Structure);
            if (floor.Info.ContainsKey("SnowLoadName")) load += m_Fd.SnowLoad;
            return load / 1000f;
        }

        /// <summary>床エリアのうちスラブにかかる面積(m²)：床がスラブ内ならその面積、床がスラブを含むならスラブ面積</summary>
        private float GetFloorArea(PolygonObject floor)
        {
            // A floor that is not wholly inside or on the slab boundary counts with the whole slab
            // area.
            if (m_Object.IsInsideOrOnline(floor)) return floor.GetArea() / 1000000f;
            return m_Area;
        }

        #endregion
    }
}
