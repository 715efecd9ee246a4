/*
 * Describes the load patch that a slab block passes to one side of a foundation beam. It holds the
 * polygon, the side it bears on, its shape, the design soil reaction and the peak tributary width,
 * all fixed at construction. SlabSize, Flag, IsVirtual and the four cantilever flags are set
 * afterwards. GetLoadWidth reads SlabSize and the flags, so they must be set before it is called.
 * The per-side cantilever flags are write-only and are read only through IsXCanti and IsYCanti.
 */
using SYRALIO;
using System.Drawing;

namespace FootingDesigner
{
    /// <summary>
    /// 分布荷重クラス
    /// スラブブロックから基礎梁の1辺（BaseSide）にかかる荷重範囲（Area）と地反力度（SigmaL）。Slab.GetDsLoad が作る。
    /// </summary>
    public class DistributedLoad
    {
        private PolygonObject m_Area = null;
        private LineObject m_BaseSide = null;
        private LoadAreaShapeEnum m_Shape = LoadAreaShapeEnum.Default;
        private float m_SigmaL = 0;
        private float m_h = 0;
        private SizeF m_SlabSize = SizeF.Empty;
        private bool m_Flag = false;
        private bool m_IsVirtual = false;
        private bool m_IsLeftCanti = false;
        private bool m_IsRightCanti = false;
        private bool m_IsTopCanti = false;
        private bool m_IsBottomCanti = false;

        /// <param name="area">荷重範囲</param>
        /// <param name="baseSide">基礎梁に接するスラブの辺</param>
        /// <param name="shape">荷重範囲の形状</param>
        /// <param name="sigmaL">設計用地反力度(kN/m²)</param>
        /// <param name="h">荷重範囲の最大負担幅(m)</param>
        public DistributedLoad(PolygonObject area, LineObject baseSide, LoadAreaShapeEnum shape, float sigmaL, float h)
        {
            m_Area = area;
            m_BaseSide = baseSide;
            m_Shape = shape;
            m_SigmaL = sigmaL;
            m_h = h;
        }

        /// <summary>荷重範囲</summary>
        public PolygonObject Area { get { return m_Area; } }
        /// <summary>基礎梁に接するスラブの辺</summary>
        public LineObject BaseSide { get { return m_BaseSide; } }
        public LoadAreaShapeEnum Shape { get { return m_Shape; } }
        /// <summary>設計用地反力度(kN/m²)</summary>
        public float SigmaL { get { return m_SigmaL; } }
        /// <summary>最大負担幅(m)：Peak の荷重は SigmaL x h</summary>
        public float h { get { return m_h; } }
        /// <summary>スラブ（ブロック）の寸法(mm)</summary>
        public SizeF SlabSize { get { return m_SlabSize; } set { m_SlabSize = value; } }
        /// <summary>重複除外用のフラグ</summary>
        public bool Flag { get { return m_Flag; } set { m_Flag = value; } }
        /// <summary>仮想矩形から求めた荷重かどうか</summary>
        public bool IsVirtual { get { return m_IsVirtual; } set { m_IsVirtual = value; } }
        public bool IsLeftCanti { set { m_IsLeftCanti = value; } }
        public bool IsRightCanti { set { m_IsRightCanti = value; } }
        public bool IsTopCanti { set { m_IsTopCanti = value; } }
        public bool IsBottomCanti { set { m_IsBottomCanti = value; } }
        /// <summary>X方向（左右）に片持ちのスラブか</summary>
        public bool IsXCanti { get { return m_IsLeftCanti || m_IsRightCanti; } }
        /// <summary>Y方向（上下）に片持ちのスラブか</summary>
        public bool IsYCanti { get { return m_IsTopCanti || m_IsBottomCanti; } }

        /// <summary>
        /// 平均荷重の負担幅(m) = 荷重範囲の面積 / 辺の長さ。三角形は TriangleRatio 倍。
        /// 片持ちの支持辺ではスラブの幅（X）または高さ（Y）。Footing.TraceW と同じ式。
        /// </summary>
        public float GetLoadWidth()
        {
            // On the supporting side of a cantilevered slab, the whole slab dimension is the load
            // width, with no triangle factor. For example, a slab width of 1820 mm on a vertical
            // side gives 1.82 m.
            if (IsXCanti && m_BaseSide.IsVertical) return m_SlabSize.Width / 1000;
            if (IsYCanti && m_BaseSide.IsHorizontal) return m_SlabSize.Height / 1000;
            // Area divided by side length gives mm, and /1000 gives m. For example, 1,820,000 mm²
            // on a 910 mm side gives 2.0 m. A zero-length side gives a float infinity or NaN here,
            // not an exception.
            float width = m_Area.GetArea() / m_BaseSide.GetLength() / 1000;
            if (m_Shape == LoadAreaShapeEnum.Triangle) width *= Slab.TriangleRatio;
            return width;
        }
    }
}
