/*
 * Builds, for one slab-block polygon on a drawing panel, a complete slab design record, and does
 * all of it inside the constructor. GetSlabFixed trims each of the block's four edges by the sides
 * of every other slab block to decide which edges are fully shared. GetSlabOuter turns those four
 * flags and the slab's cantilever flags into a support case. The constructor then derives spans,
 * the load split, moments, effective depths, lever arms and required steel areas from that case.
 * Results live in fields read through properties, and the Trace properties rebuild formula text
 * from the stored numbers. Nothing is recomputed later, so the setters on Object, Slab, IsXCanti
 * and IsYCanti leave every derived value as it was.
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
    /// スラブブロッククラス
    /// </summary>
    public class SlabBlock
    {
        private string m_ClassName = "SlabBlock"; // クラス名
        #region メンバ変数

        /// <summary>
        /// The drawn block outline. Its bounds give the spans and its sides are matched against
        /// neighbouring slab blocks.
        /// </summary>
        private PolygonObject m_Object = null;
        /// <summary>
        /// Source of loads, thickness, covers and bar data. It is read during construction and
        /// again by the Trace properties, so replacing it through the Slab setter changes the
        /// inputs shown in trace text but not the stored results.
        /// </summary>
        private Slab m_Slab = null;
        private string m_Name = string.Empty;
        private string m_Location = string.Empty;
        /// <summary>
        /// Four edge flags in bottom, top, left, right order. True means the edge is entirely
        /// covered by sides of other slab blocks.
        /// </summary>
        private bool[] m_Fixed = null;
        private string m_OuterString = string.Empty;
        /// <summary>
        /// Support case chosen by GetSlabOuter. It selects which moment divisors the constructor
        /// and the Trace properties use.
        /// </summary>
        private SlabOuterEnum m_Outer = SlabOuterEnum.Default;
        /// <summary>
        /// True when the X extent is at least the Y extent, squares included. It decides which
        /// extent becomes Lx and how the x and y steel areas map to atV and atH.
        /// </summary>
        private bool m_IsLandscape = true;
        private bool m_IsXCanti = false;
        private bool m_IsYCanti = false;
        /// <summary>
        /// Lx always holds the shorter (or equal) extent and Ly the longer one, both divided by
        /// 1000.
        /// </summary>
        private float m_Lx = 0f;
        private float m_Ly = 0f;
        /// <summary>
        /// SigmaL is the net load per area. SigmaS is the part of it assigned to the Lx direction.
        /// </summary>
        private float m_SigmaL = 0f;
        private float m_SigmaS = 0f;
        private float m_Mx1 = 0f;
        private float m_Mx2 = 0f;
        private float m_My1 = 0f;
        private float m_My2 = 0f;
        private float m_dx1 = 0f;
        private float m_dx2 = 0f;
        private float m_dy1 = 0f;
        private float m_dy2 = 0f;
        private float m_jx1 = 0f;
        private float m_jx2 = 0f;
        private float m_jy1 = 0f;
        private float m_jy2 = 0f;
        /// <summary>
        /// Required steel areas from each moment. atH and atV keep the larger of each pair, mapped
        /// by orientation.
        /// </summary>
        private float m_atx1 = 0f;
        private float m_atx2 = 0f;
        private float m_aty1 = 0f;
        private float m_aty2 = 0f;
        private float m_atH = 0f;
        private float m_atV = 0f;
        private float m_HPitch = 0f;
        private float m_VPitch = 0f;
        #endregion

        #region コンストラクター

        /// <summary>
        /// Precondition: slab, slabBlock and dp must be non-null, and the block needs at least one
        /// side classed as each of left, bottom, right and top, because GetSlabFixed indexes the
        /// sides with whatever it found for each location. Each step feeds the next: edge flags,
        /// support case, spans, loads, moments, depths, lever arms, then steel areas.
        /// </summary>
        public SlabBlock(DrawingPanel dp, Slab slab, PolygonObject slabBlock)
        {
            m_Slab = slab;
            m_Object = slabBlock;
            m_Name = m_Object.Name;
            // The cantilever flags are copied before GetSlabOuter runs, because GetSlabOuter reads
            // these fields rather than the slab.
            m_IsXCanti = slab.IsXCanti;
            m_IsYCanti = slab.IsYCanti;
            // Each edge's grid-line label has 通り removed, and the four labels are joined as
            // left-right間, bottom-top間. Labels L, R, B and T give "L-R間, B-T間".
            string leftButtom = Fd.GetLineLocation(dp, slabBlock.LeftSide, false).Replace("通り", string.Empty);
            string rightButtom = Fd.GetLineLocation(dp, slabBlock.RightSide, false).Replace("通り", string.Empty);
            string bottomLeft = Fd.GetLineLocation(dp, slabBlock.BottomSide, false).Replace("通り", string.Empty);
            string topLeft = Fd.GetLineLocation(dp, slabBlock.TopSide, false).Replace("通り", string.Empty);
            m_Location = leftButtom + "-" + rightButtom + "間, " + bottomLeft + "-" + topLeft + "間";
            // Must run before the edge text below and before GetSlabOuter, since both read
            // m_Fixed.
            m_Fixed = GetSlabFixed(dp);
            StringBuilder builder = new StringBuilder();
            // The edge text reads m_Fixed positions 0 to 3 as bottom, top, left, right, the order
            // GetSlabFixed fills them in.
            if (!m_IsXCanti && !m_IsYCanti)
            {
                // Without cantilever flags each edge is written as 固定 when its flag is true and ピン
                // otherwise, joined by ／ with no separator after the last entry.
                if (m_Fixed[0]) builder.Append("下端:固定／");
                else builder.Append("下端:ピン／");
                if (m_Fixed[1]) builder.Append("上端:固定／");
                else builder.Append("上端:ピン／");
                if (m_Fixed[2]) builder.Append("左端:固定／");
                else builder.Append("左端:ピン／");
                if (m_Fixed[3]) builder.Append("右端:固定");
                else builder.Append("右端:ピン");
            }
            else
            {
                // With cantilever flags, only the left flag decides the X text and only the bottom
                // flag decides the Y text. A fixed left edge puts 片持ち on the right end; otherwise
                // the left end gets it.
                if (m_IsXCanti)
                {
                    if (m_Fixed[2])
                        builder.Append("左端:固定／右端:片持ち");
                    else 
                        builder.Append("左端:片持ち／右端:固定");
                }
                if (m_IsYCanti)
                {
                    // The separator is written only when X text is already present, so a Y-only
                    // cantilever gives a single pair of entries.
                    if (builder.Length > 0)
                        builder.Append("／");
                    if (m_Fixed[0]) builder.Append("下端:固定／上端:片持ち");
                    else builder.Append("下端:片持ち／上端:固定");
                }
            }
            m_OuterString = builder.ToString();
            // A square block counts as landscape because the comparison uses >=.
            m_IsLandscape = m_Object.Xmax - m_Object.Xmin >= m_Object.Ymax - m_Object.Ymin;
            if (m_IsLandscape)
            {
                // Both branches make Lx the shorter extent. A block 6000 wide and 3000 tall is
                // landscape and gets Lx = 3 and Ly = 6; the same block turned upright gets the
                // same spans.
                m_Outer = GetSlabOuter(true, m_Fixed);
                m_Lx = (m_Object.Ymax - m_Object.Ymin) / 1000f;
                m_Ly = (m_Object.Xmax - m_Object.Xmin) / 1000f;
            }
            else
            {
                m_Outer = GetSlabOuter(false, m_Fixed);
                m_Lx = (m_Object.Xmax - m_Object.Xmin) / 1000f;
                m_Ly = (m_Object.Ymax - m_Object.Ymin) / 1000f;
            }
            // Net load per area: wl less the slab Weight plus WySum spread over Area. For example,
            // wl 10, Weight 20, WySum 4 and Area 12 give 10 − 24 / 12 = 8.
            m_SigmaL = m_Slab.wl - (m_Slab.Weight + m_Slab.WySum) / m_Slab.Area;
            // The Lx share of the load is Ly⁴ / (Lx⁴ + Ly⁴) times SigmaL, and since Lx ≤ Ly the
            // factor lies between 0.5 and 1. Lx = 3 and Ly = 6 give 1296 / 1377 ≈ 0.941, so SigmaL
            // 8 gives SigmaS ≈ 7.53. A zero-size block gives 0 / 0, which is NaN.
            m_SigmaS = (float)(Math.Pow(m_Ly, 4.0) / (Math.Pow(m_Lx, 4.0) + Math.Pow(m_Ly, 4.0))) * m_SigmaL;
            // Each support case picks divisors for the four moments. The x moments use SigmaS, the
            // y moments use SigmaL, and both use the short span Lx squared. For AllFixed with
            // SigmaS 7.5, SigmaL 8 and Lx 3: Mx1 = 7.5 × 9 / 12 = 5.625, Mx2 = 3.75, My1 = 8 × 9 /
            // 24 = 3, My2 = 2.
            if (m_Outer == SlabOuterEnum.AllFixed)
            {
                m_Mx1 = m_SigmaS * m_Lx * m_Lx / 12f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 18f;
                m_My1 = m_SigmaL * m_Lx * m_Lx / 24f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 36f;
            }
            else if (m_Outer == SlabOuterEnum.Short1Pin)
            {
                // Short1Pin raises Mx1 to a divisor of 9 and My1 to a divisor of 14 compared with
                // AllFixed, keeping the 18 and 36 divisors.
                m_Mx1 = m_SigmaS * m_Lx * m_Lx / 9f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 18f;
                m_My1 = m_SigmaL * m_Lx * m_Lx / 14f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 36f;
            }
            else if (m_Outer == SlabOuterEnum.Long1Pin)
            {
                // Long1Pin uses the same divisors as AllFixed.
                m_Mx1 = m_SigmaS * m_Lx * m_Lx / 12f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 18f;
                m_My1 = m_SigmaL * m_Lx * m_Lx / 24f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 36f;
            }
            else if (m_Outer == SlabOuterEnum.LongShortPin)
            {
                // LongShortPin gives the largest end values among the non-cantilever cases, with
                // divisors 8 and 12.
                m_Mx1 = m_SigmaS * m_Lx * m_Lx / 8f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 18f;
                m_My1 = m_SigmaL * m_Lx * m_Lx / 12f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 36f;
            }
            else if (m_Outer == SlabOuterEnum.Short2Pin)
            {
                // Short2Pin sets Mx1 to zero. The same holds for Mx1 in Long1Fixed and AllPin, and
                // for My1 in Long2Pin, Short1Fixed and AllPin. In those cases TraceMx1 or TraceMy1
                // prints only the number.
                m_Mx1 = 0f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 8f;
                m_My1 = m_SigmaL * m_Lx * m_Lx / 14f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 36f;
            }
            else if (m_Outer == SlabOuterEnum.Long2Pin)
            {
                m_Mx1 = m_SigmaS * m_Lx * m_Lx / 12f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 18f;
                m_My1 = 0f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 27f;
            }
            else if (m_Outer == SlabOuterEnum.Short1Fixed)
            {
                m_Mx1 = m_SigmaS * m_Lx * m_Lx / 8f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 8f;
                m_My1 = 0f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 27f;
            }
            else if (m_Outer == SlabOuterEnum.Long1Fixed)
            {
                m_Mx1 = 0f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 8f;
                m_My1 = m_SigmaL * m_Lx * m_Lx / 12f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 27f;
            }
            else if (m_Outer == SlabOuterEnum.AllPin)
            {
                m_Mx1 = 0f;
                m_Mx2 = m_SigmaS * m_Lx * m_Lx / 8f;
                m_My1 = 0f;
                m_My2 = m_SigmaL * m_Lx * m_Lx / 27f;
            }
            else if (m_Outer == SlabOuterEnum.XCanti)
            {
                // XCanti always uses the X extent as its length: Ly with SigmaL in landscape, Lx
                // with SigmaS otherwise. The second moment is half the first and the other pair is
                // zero. Landscape XCanti with SigmaL 8 and Ly 2 gives My1 = 16 and My2 = 8.
                if (m_IsLandscape)
                {
                    m_Mx1 = 0f;
                    m_Mx2 = 0f;
                    m_My1 = m_SigmaL * m_Ly * m_Ly / 2f;
                    m_My2 = m_My1 / 2f;
                }
                else
                {
                    m_Mx1 = m_SigmaS * m_Lx * m_Lx / 2f;
                    m_Mx2 = m_Mx1 / 2f;
                    m_My1 = 0f;
                    m_My2 = 0f;
                }
            }
            else if (m_Outer == SlabOuterEnum.YCanti)
            {
                // YCanti mirrors XCanti with the Y extent: Lx with SigmaS in landscape, Ly with
                // SigmaL otherwise, and the unused pair is zero.
                if (m_IsLandscape)
                {
                    m_Mx1 = m_SigmaS * m_Lx * m_Lx / 2f;
                    m_Mx2 = m_Mx1 / 2f;
                    m_My1 = 0f;
                    m_My2 = 0f;
                }
                else
                {
                    m_Mx1 = 0f;
                    m_Mx2 = 0f;
                    m_My1 = m_SigmaL * m_Ly * m_Ly / 2f;
                    m_My2 = m_My1 / 2f;
                }
            }
            else if (m_Outer == SlabOuterEnum.BothCanti)
            {
                // For both-way cantilevers the load is split by fifth powers of the spans: wx = ½
                // × SigmaS × Ly / (1 + Ly⁵ / Lx⁵) and wy = ½ × SigmaL × Lx / (1 + Lx⁵ / Ly⁵).
                // Equal spans of 2 give wx = ½ × SigmaS and wy = ½ × SigmaL. Both orientation
                // branches below compute the same values.
                float lx5 = m_Lx * m_Lx * m_Lx * m_Lx * m_Lx;
                float ly5 = m_Ly * m_Ly * m_Ly * m_Ly * m_Ly;
                float wx = 0.5f * m_SigmaS * m_Ly / (1f + ly5 / lx5);
                float wy = 0.5f * m_SigmaL * m_Lx / (1f + lx5 / ly5);
                if (m_IsLandscape)
                {
                    m_Mx1 = wx * m_Lx * m_Lx / 2f;
                    m_Mx2 = m_Mx1 / 2f;
                    m_My1 = wy * m_Ly * m_Ly / 2f;
                    m_My2 = m_My1 / 2f;
                }
                else
                {
                    m_Mx1 = wx * m_Lx * m_Lx / 2f;
                    m_Mx2 = m_Mx1 / 2f;
                    m_My1 = wy * m_Ly * m_Ly / 2f;
                    m_My2 = m_My1 / 2f;
                }
            }
            // Effective depths are in the same units as Thickness. For a single layer, Thickness
            // 150, cl1 40 and cu1 30 give dx1 110, dx2 40, dy1 30 and dy2 120.
            if (!m_Slab.IsDouble)
            {
                m_dx1 = m_Slab.Thickness - m_Slab.cl1;
                m_dy1 = m_Slab.cu1;
                m_dx2 = m_Slab.cl1;
                m_dy2 = m_Slab.Thickness - m_Slab.cu1;
            }
            else
            {
                // For two layers the y depths sit one bar allowance further in than the x depths.
                // barD is the larger of 10 and MaxD, plus 1 below 16 or plus 2 from 16 up: MaxD 13
                // gives 14, MaxD 19 gives 21, and MaxD 0 gives 11. With Thickness 180 and cl2 40,
                // MaxD 13 gives dx1 140 and dy1 126.
                float barD = 10f;
                if (m_Slab.MaxD > barD) barD = m_Slab.MaxD;
                if (barD < 16f) barD += 1f; else barD += 2f;
                m_dx1 = m_Slab.Thickness - m_Slab.cl2;
                m_dy1 = m_Slab.Thickness - m_Slab.cl2 - barD;
                m_dx2 = m_Slab.Thickness - m_Slab.cu2;
                m_dy2 = m_Slab.Thickness - m_Slab.cu2 - barD;
            }
            // Lever arms are 7/8 of each depth, so d 110 gives j 96.25.
            m_jx1 = 0.875f * m_dx1;
            m_jx2 = 0.875f * m_dx2;
            m_jy1 = 0.875f * m_dy1;
            m_jy2 = 0.875f * m_dy2;
            // The 1e6 factor turns kN･m moments into N･mm, so dividing by ftlSmall times j in mm
            // gives mm², as the Trace text shows. Mx1 5.625 with j 96.25 gives 5.625e6 / (ftlSmall
            // × 96.25). A zero depth makes j zero, and the float division then yields infinity or
            // NaN instead of throwing.
            m_atx1 = 1e6f * m_Mx1 / (Footing.ftlSmall * m_jx1);
            m_atx2 = 1e6f * m_Mx2 / (Footing.ftlSmall * m_jx2);
            m_aty1 = 1e6f * m_My1 / (Footing.ftlSmall * m_jy1);
            m_aty2 = 1e6f * m_My2 / (Footing.ftlSmall * m_jy2);
            // In landscape the x direction (Lx, the vertical extent) feeds atV and the y direction
            // feeds atH; otherwise the mapping flips. Each takes the larger of its pair, and on a
            // tie it takes the second, which has the same value.
            if (m_IsLandscape)
            {
                if (m_atx1 > m_atx2)
                    m_atV = m_atx1;
                else
                    m_atV = m_atx2;
                if (m_aty1 > m_aty2)
                    m_atH = m_aty1;
                else
                    m_atH = m_aty2;
            }
            else
            {
                if (m_atx1 > m_atx2)
                    m_atH = m_atx1;
                else
                    m_atH = m_atx2;
                if (m_aty1 > m_aty2)
                    m_atV = m_aty1;
                else
                    m_atV = m_aty2;
            }
        }
        #endregion


        #region パブリック プロパティ

        /// <summary>
        /// ブロックオブジェクト
        /// </summary>
        public PolygonObject Object
        {
            get
            {
                return m_Object;
            }
            // Replacing the polygon changes Points, Center and the corner properties at once, but
            // Name, Location, the edge flags, the spans and all results stay those of the block
            // given to the constructor.
            set
            {
                m_Object = value;
            }
        }

        /// <summary>
        /// ブロックのポイント
        /// </summary>
        public PointF[] Points
        {
            get
            {
                return m_Object.Points;
            }
        }

        /// <summary>
        /// スラブブロックの重心
        /// </summary>
        public PointF Center
        {
            get
            {
                return m_Object.GravityCenter;
            }
        }

        /// <summary>
        /// スラブブロックの左下座標
        /// </summary>
        public PointF LeftBottom
        {
            get
            {
                return m_Object.LeftBottom;
            }
        }

        /// <summary>
        /// スラブブロックの左上座標
        /// </summary>
        public PointF LeftTop
        {
            get
            {
                return m_Object.LeftTop;
            }
        }

        /// <summary>
        /// スラブブロックの右下座標
        /// </summary>
        public PointF RightBottom
        {
            get
            {
                return m_Object.RightBottom;
            }
        }

        /// <summary>
        /// スラブブロックの右上座標
        /// </summary>
        public PointF RightTop
        {
            get
            {
                return m_Object.RightTop;
            }
        }

        /// <summary>
        /// スラブオブジェクト
        /// </summary>
        public Slab Slab
        {
            get
            {
                return m_Slab;
            }
            // The Trace properties read the slab directly, so after a swap their input numbers
            // come from the new slab while each result after = remains the stored one.
            set
            {
                m_Slab = value;
            }
        }

        /// <summary>
        /// スラブブロックの名前
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
        }
        public string Location
        {
            get
            {
                return m_Location;
            }
        }

        /// <summary>
        /// スラブの固定状態
        /// </summary>
        public bool[] Fixed
        {
            // Returns the stored array, not a copy. A caller that writes into it changes what
            // later readers see, without changing Outer, OuterString or any moment.
            get
            {
                return m_Fixed;
            }
        }

        /// <summary>
        /// スラブの外周状態
        /// </summary>
        public string OuterString
        {
            get
            {
                return m_OuterString;
            }
        }

        public SlabOuterEnum Outer
        {
            get
            {
                return m_Outer;
            }
        }

        public bool IsLandscape
        {
            get
            {
                return m_IsLandscape;
            }
        }

        public bool IsXCanti
        {
            get
            {
                return m_IsXCanti;
            }
            // Setting this does not reclassify Outer or recompute moments; those were fixed at
            // construction.
            set
            {
                m_IsXCanti = value;
            }
        }

        public bool IsYCanti
        {
            get
            {
                return m_IsYCanti;
            }
            // Like IsXCanti, this only stores the flag and leaves every derived value unchanged.
            set
            {
                m_IsYCanti = value;
            }
        }

        /// <summary>
        /// Always the shorter extent divided by 1000, whatever the orientation.
        /// </summary>
        public float Lx
        {
            get
            {
                return m_Lx;
            }
        }

        public float Ly
        {
            get
            {
                return m_Ly;
            }
        }

        public float SigmaL
        {
            get
            {
                return m_SigmaL;
            }
        }

        public float SigmaS
        {
            get
            {
                return m_SigmaS;
            }
        }

        public float Mx1
        {
            get
            {
                return m_Mx1;
            }
        }

        public float Mx2
        {
            get
            {
                return m_Mx2;
            }
        }

        public float My1
        {
            get
            {
                return m_My1;
            }
        }

        public float My2
        {
            get
            {
                return m_My2;
            }
        }

        public float dx1
        {
            get
            {
                return m_dx1;
            }
        }

        public float dx2
        {
            get
            {
                return m_dx2;
            }
        }

        public float dy1
        {
            get
            {
                return m_dy1;
            }
        }
        public float dy2
        {
            get
            {
                return m_dy2;
            }
        }

        public float jx1
        {
            get
            {
                return m_jx1;
            }
        }

        public float jx2
        {
            get
            {
                return m_jx2;
            }
        }

        public float jy1
        {
            get
            {
                return m_jy1;
            }
        }

        public float jy2
        {
            get
            {
                return m_jy2;
            }
        }

        public float atx1
        {
            get
            {
                return m_atx1;
            }
        }

        public float atx2
        {
            get
            {
                return m_atx2;
            }
        }

        public float aty1
        {
            get
            {
                return m_aty1;
            }
        }

        public float aty2
        {
            get
            {
                return m_aty2;
            }
        }
        public float atH
        {
            get
            {
                return m_atH;
            }
            // Overrides the stored value while atx and aty stay as computed, so the two can differ
            // afterwards.
            set
            {
                m_atH = value;
            }
        }
        public float atV
        {
            get
            {
                return m_atV;
            }
            // Same as atH: only the stored maximum changes.
            set
            {
                m_atV = value;
            }
        }
        public float HPitch
        {
            get
            {
                return m_HPitch;
            }
        }

        public float VHPitch
        {
            get
            {
                return m_VPitch;
            }
        }
        public string TraceSigmaL
        {
            get
            {
                // Inputs are read from the slab at call time and printed to three decimals,
                // followed by the stored SigmaL.
                StringBuilder builder = new StringBuilder();
                builder.Append("σ - (Ws + Wy) / As = ");
                builder.Append(m_Slab.wl.ToString("0.000") + " - (");
                builder.Append(m_Slab.Weight.ToString("0.000") + " + ");
                builder.Append(m_Slab.WySum.ToString("0.000") + ") / ");
                builder.Append(m_Slab.Area.ToString("0.000") + " = ");
                builder.Append(m_SigmaL.ToString("0.000 (kN/m²)"));
                return builder.ToString();
            }
        }
        public string TraceSigmaS
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Prints SigmaL and both spans to three decimals, then the stored SigmaS.
                builder.Append("σ' x Ly⁴ / (Lx⁴ + Ly⁴) = ");
                builder.Append(m_SigmaL.ToString("0.000") + " x ");
                builder.Append(m_Ly.ToString("0.000") + "⁴ / (");
                builder.Append(m_Lx.ToString("0.000") + "⁴ + ");
                builder.Append(m_Ly.ToString("0.000") + "⁴) = ");
                builder.Append(m_SigmaS.ToString("0.000 (kN/m²)"));
                return builder.ToString();
            }
        }
        public string TraceMx1
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Each case prints the divisor the constructor used for Mx1 in that case. Lx is
                // printed with default float formatting, so 3 shows as "3", not "3.000". The final
                // else arm is reached for BothCanti, because GetSlabOuter returns no other value
                // not listed above.
                if (m_Outer == SlabOuterEnum.AllFixed)
                {
                    return "σex x Lx² / 12 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 12 = " + m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short1Pin)
                {
                    return "σex x Lx² /  9 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² /  9 = " + m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long1Pin)
                {
                    return "σex x Lx² / 12 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 12 = " + m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.LongShortPin)
                {
                    return "σex x Lx² /  8 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² /  8 = " + m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short2Pin)
                {
                    return m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long2Pin)
                {
                    return "σex x Lx² / 12 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 12 = " + m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short1Fixed)
                {
                    return "σex x Lx² /  8 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² /  8 = " + m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long1Fixed)
                {
                    return m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.AllPin)
                {
                    return m_Mx1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.XCanti)
                {
                    if (m_IsLandscape)
                        return m_Mx1.ToString("0.000 (kN･m)");
                    else
                    {
                        return "σex x Lx² / 2 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 2 = " + m_Mx1.ToString("0.000 (kN･m)");
                    }
                }
                else if (m_Outer == SlabOuterEnum.YCanti)
                {
                    if (m_IsLandscape)
                    {
                        return "σex x Lx² / 2 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 2 = " + m_Mx1.ToString("0.000 (kN･m)");
                    }
                    else
                        return m_Mx1.ToString("0.000 (kN･m)");
                }
                else
                {
                    return "1 / 2 x σex x Ly² / (1 + Ly⁵ / Lx⁵) x Lx² / 2 = 1 / 2 x " + m_SigmaS.ToString("0.000") + " x " + m_Ly.ToString() + "² / (1 + " + m_Ly.ToString() + "⁵ / " + m_Lx.ToString() + "⁵) x " + m_Lx.ToString() + "² / 2 = " + m_Mx1.ToString("0.000 (kN･m)");
                }
            }
        }

        public string TraceMx2
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Cases with a zero Mx2 (landscape XCanti, portrait YCanti) print only the value.
                // The cantilever text shows Mx2 as half of the Mx1 formula.
                if (m_Outer == SlabOuterEnum.AllFixed)
                {
                    return "σex x Lx² / 18 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 18 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short1Pin)
                {
                    return "σex x Lx² / 18 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 18 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long1Pin)
                {
                    return "σex x Lx² / 18 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 18 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.LongShortPin)
                {
                    return "σex x Lx² / 18 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 18 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short2Pin)
                {
                    return "σex x Lx² /  8 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² /  8 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long2Pin)
                {
                    return "σex x Lx² / 18 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 18 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short1Fixed)
                {
                    return "σex x Lx² /  8 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² /  8 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long1Fixed)
                {
                    return "σex x Lx² /  8 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² /  8 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.AllPin)
                {
                    return "σex x Lx² /  8 = " + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² /  8 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.XCanti)
                {
                    if (m_IsLandscape)
                        return m_Mx2.ToString("0.000 (kN･m)");
                    else
                    {
                        return "(σex x Lx² / 2) / 2 = (" + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 2) / 2 = " + m_Mx2.ToString("0.000 (kN･m)");
                    }
                }
                else if (m_Outer == SlabOuterEnum.YCanti)
                {
                    if (m_IsLandscape)
                    {
                        return "(σex x Lx² / 2) / 2 = (" + m_SigmaS.ToString("0.000") + " x " + m_Lx.ToString() + "² / 2) / 2 = " + m_Mx2.ToString("0.000 (kN･m)");
                    }
                    else
                        return m_Mx2.ToString("0.000 (kN･m)");
                }
                else
                {
                    return "(1 / 2 x σex x Ly² / (1 + Ly⁵ / Lx⁵) x Lx² / 2) / 2 = (1 / 2 x " + m_SigmaS.ToString("0.000") + " x " + m_Ly.ToString() + "² / (1 + " + m_Ly.ToString() + "⁵ / " + m_Lx.ToString() + "⁵) x " + m_Lx.ToString() + "² / 2) / 2 = " + m_Mx2.ToString("0.000 (kN･m)");
                }
            }
        }

        public string TraceMy1
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Mirrors the constructor's My1 divisors. The cantilever cases print Ly instead of
                // Lx, matching the moment that used the longer extent.
                if (m_Outer == SlabOuterEnum.AllFixed)
                {
                    return "σ' x Lx² / 24 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 24 = " + m_My1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short1Pin)
                {
                    return "σ' x Lx² / 14 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 14 = " + m_My1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long1Pin)
                {
                    return "σ' x Lx² / 24 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 24 = " + m_My1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.LongShortPin)
                {
                    return "σ' x Lx² / 12 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 12 = " + m_My1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short2Pin)
                {
                    return "σ' x Lx² / 14 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 14 = " + m_My1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long2Pin)
                    return m_My1.ToString("0.000 (kN･m)");
                else if (m_Outer == SlabOuterEnum.Short1Fixed)
                    return m_My1.ToString("0.000 (kN･m)");
                else if (m_Outer == SlabOuterEnum.Long1Fixed)
                {
                    return "σ’x Lx² / 12 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 12 = " + m_My1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.AllPin)
                    return m_My1.ToString("0.000 (kN･m)");
                else if (m_Outer == SlabOuterEnum.XCanti)
                {
                    if (m_IsLandscape)
                    {
                        return "σ' x Ly² / 2 = " + m_SigmaL.ToString("0.000") + " x " + m_Ly.ToString() + "² / 2 = " + m_My1.ToString("0.000 (kN･m)");
                    }
                    else
                        return m_My1.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.YCanti)
                {
                    if (m_IsLandscape)
                        return m_My1.ToString("0.000 (kN･m)");
                    else
                    {
                        return "σ' x Ly² / 2 = " + m_SigmaL.ToString("0.000") + " x " + m_Ly.ToString() + "² / 2 = " + m_My1.ToString("0.000 (kN･m)");
                    }
                }
                else
                {
                    return "1 / 2 x σ' x Lx² / (1 + Lx⁵ / Ly⁵) x Ly² / 2 = 1 / 2 x " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / (1 + " + m_Lx.ToString() + "⁵ / " + m_Ly.ToString() + "⁵) x " + m_Ly.ToString() + "² / 2 = " + m_My1.ToString("0.000 (kN･m)");
                }
            }
        }

        public string TraceMy2
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Long2Pin, Short1Fixed, Long1Fixed and AllPin print the divisor 27, and the other
                // continuous cases print 36, as the constructor used.
                if (m_Outer == SlabOuterEnum.AllFixed)
                {
                    return "σ’ x Lx² / 36 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 36 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short1Pin)
                {
                    return "σ’ x Lx² / 36 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 36 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long1Pin)
                {
                    return "σ’ x Lx² / 36 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 36 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.LongShortPin)
                {
                    return "σ’ x Lx² / 36 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 36 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short2Pin)
                {
                    return "σ’ x Lx² / 36 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 36 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long2Pin)
                {
                    return "σ’ x Lx² / 27 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 27 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Short1Fixed)
                {
                    return "σ’ x Lx² / 27 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 27 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.Long1Fixed)
                {
                    return "σ’ x Lx² / 27 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 27 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.AllPin)
                {
                    return "σ’ x Lx² / 27 = " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / 27 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.XCanti)
                {
                    if (m_IsLandscape)
                        return "(σ' x Ly² / 2) / 2 = (" + m_SigmaL.ToString("0.000") + " x " + m_Ly.ToString() + "² / 2) / 2 = " + m_My2.ToString("0.000 (kN･m)");
                    else
                        return m_My2.ToString("0.000 (kN･m)");
                }
                else if (m_Outer == SlabOuterEnum.YCanti)
                {
                    if (m_IsLandscape)
                        return m_My2.ToString("0.000 (kN･m)");
                    else
                        return "(σ' x Ly² / 2) / 2 = (" + m_SigmaL.ToString("0.000") + " x " + m_Ly.ToString() + "² / 2) / 2 = " + m_My2.ToString("0.000 (kN･m)");
                }
                else
                {
                    return "(1 / 2 x σ' x Lx² / (1 + Lx⁵ / Ly⁵) x Ly² / 2) / 2 = (1 / 2 x " + m_SigmaL.ToString("0.000") + " x " + m_Lx.ToString() + "² / (1 + " + m_Lx.ToString() + "⁵ / " + m_Ly.ToString() + "⁵) x " + m_Ly.ToString() + "² / 2) / 2 = " + m_My2.ToString("0.000 (kN･m)");
                }
            }
        }
        public string TraceDx1
        {
            get
            {
                StringBuilder builder = new StringBuilder();

                // Under UseBarCenter the text shows Thickness minus cl1 for one layer or cl2 for
                // two, the same terms the constructor used. Otherwise the text is built from ku
                // and a bar diameter, and the number after = is still the stored dx1.
                if (Footing.UseBarCenter)
                {
                    if (!m_Slab.IsDouble)
                    {
                        builder.Append("t - cl = ");
                        builder.Append(m_Slab.Thickness.ToString() + " - ");
                        builder.Append(m_Slab.cl1.ToString() + " = ");
                    }
                    else
                    {
                        builder.Append("t - cl = ");
                        builder.Append(m_Slab.Thickness.ToString() + " - ");
                        builder.Append(m_Slab.cl2.ToString() + " = ");
                    }
                }
                else
                {
                    // The diameter defaults to 13 and is replaced by the second and third
                    // characters of HBar when the name is longer than two characters, so
                    // characters 16 there give 16. Convert.ToSingle throws FormatException when
                    // those two characters are not a number.
                    float d = 13f;
                    if (m_Slab.HBar.Length > 2)
                        d = Convert.ToSingle(m_Slab.HBar.Substring(1, 2));
                    builder.Append("ku + d + d / 2 = ");
                    builder.Append(m_Slab.ku.ToString() + " + ");
                    builder.Append(d.ToString() + " + ");
                    builder.Append(d.ToString() + " / 2 = ");
                }
                builder.Append(m_dx1.ToString("0.0 (mm)"));
                return builder.ToString();
            }
        }
        public string TraceDx2
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // A single layer under UseBarCenter prints only "cl = " and the value, since dx2
                // equals cl1.
                if (Footing.UseBarCenter)
                {
                    if (!m_Slab.IsDouble)
                    {
                        builder.Append("cl = ");
                    }
                    else
                    {
                        builder.Append("t - cu = ");
                        builder.Append(m_Slab.Thickness.ToString() + " - ");
                        builder.Append(m_Slab.cu2.ToString() + " = ");
                    }
                }
                else
                {
                    // Outside UseBarCenter the diameter comes from HBar for one layer and from
                    // HLowerBar for two, with the same default of 13 and the same character
                    // parsing as TraceDx1.
                    float d = 13f;
                    if (!m_Slab.IsDouble)
                    {
                        if (m_Slab.HBar.Length > 2)
                            d = Convert.ToSingle(m_Slab.HBar.Substring(1, 2));
                    }
                    else
                    {
                        if (m_Slab.HLowerBar.Length > 2)
                            d = Convert.ToSingle(m_Slab.HLowerBar.Substring(1, 2));
                    }
                    builder.Append("kl + d / 2 = ");
                    builder.Append(m_Slab.kl.ToString() + " + ");
                    builder.Append(d.ToString() + " / 2 = ");
                }
                builder.Append(m_dx2.ToString("0.0 (mm)"));
                return builder.ToString();
            }
        }
        public string TraceDy1
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // A single layer under UseBarCenter prints "cu = " and the value, since dy1 equals
                // cu1.
                if (Footing.UseBarCenter)
                {
                    if (!m_Slab.IsDouble)
                    {
                        builder.Append("cu = ");
                    }
                    else
                    {
                        // D is MaxD plus 1 below 16 or plus 2 from 16 up, so MaxD 13 prints 14 and
                        // MaxD 22 prints 24.
                        float d = m_Slab.MaxD;
                        if (d < 16f)
                            d++;
                        else
                            d += 2f;
                        builder.Append("t - cl - D = ");
                        builder.Append(m_Slab.Thickness.ToString() + " - ");
                        builder.Append(m_Slab.cl2.ToString() + " - ");
                        builder.Append(d.ToString() + " = ");
                    }
                }
                else
                {
                    // The diameter comes from VBar, defaults to 13 and is parsed from the second
                    // and third characters when the name is longer than two.
                    float d = 13f;
                    if (m_Slab.VBar.Length > 2)
                        d = Convert.ToSingle(m_Slab.VBar.Substring(1, 2));
                    builder.Append("ku + d / 2 = ");
                    builder.Append(m_Slab.ku.ToString() + " + ");
                    builder.Append(d.ToString() + " / 2 = ");
                }
                builder.Append(m_dy1.ToString("0.0 (mm)"));
                return builder.ToString();
            }
        }
        public string TraceDy2
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // The single-layer text prints Thickness minus cu1; the double-layer text also
                // subtracts the bar allowance D.
                if (Footing.UseBarCenter)
                {
                    if (!m_Slab.IsDouble)
                    {
                        builder.Append("t - cu = ");
                        builder.Append(m_Slab.Thickness.ToString() + " - ");
                        builder.Append(m_Slab.cu1.ToString() + " = ");
                    }
                    else
                    {
                        // D is derived from MaxD as in TraceDy1, adding 1 below 16 and 2
                        // otherwise.
                        float d = m_Slab.MaxD;
                        if (d < 16f)
                            d++;
                        else
                            d += 2f;
                        builder.Append("t - cu - D = ");
                        builder.Append(m_Slab.Thickness.ToString() + " - ");
                        builder.Append(m_Slab.cu2.ToString() + " - ");
                        builder.Append(d.ToString() + " = ");
                    }
                }
                else
                {
                    // Outside UseBarCenter the diameter comes from VBar for one layer and from
                    // VLowerBar for two, defaulting to 13.
                    float d = 13f;
                    if (!m_Slab.IsDouble)
                    {
                        if (m_Slab.VBar.Length > 2)
                            d = Convert.ToSingle(m_Slab.VBar.Substring(1, 2));
                    }
                    else
                    {
                        if (m_Slab.VLowerBar.Length > 2)
                            d = Convert.ToSingle(m_Slab.VLowerBar.Substring(1, 2));
                    }
                    builder.Append("kl + d + d / 2 = ");
                    builder.Append(m_Slab.kl.ToString() + " + ");
                    builder.Append(d.ToString() + " + ");
                    builder.Append(d.ToString() + " / 2 = ");
                }
                builder.Append(m_dy2.ToString("0.0 (mm)"));
                return builder.ToString();
            }
        }
        public string TraceJx1
        {
            get
            {
                // The depth is printed with default formatting, so dx1 110 gives "7 / 8 x 110 =
                // 96.250 (mm)".
                return "7 / 8 x " + m_dx1.ToString() + " = " + m_jx1.ToString("0.000 (mm)");
            }
        }

        public string TraceJx2
        {
            get
            {
                return "7 / 8 x " + m_dx2.ToString() + " = " + m_jx2.ToString("0.000 (mm)");
            }
        }

        public string TraceJy1
        {
            get
            {
                return "7 / 8 x " + m_dy1.ToString() + " = " + m_jy1.ToString("0.000 (mm)");
            }
        }

        public string TraceJy2
        {
            get
            {
                return "7 / 8 x " + m_dy2.ToString() + " = " + m_jy2.ToString("0.000 (mm)");
            }
        }

        public string TraceAtx1
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Shows the moment to three decimals with the 10^6 factor, ftlSmall with default
                // formatting and j to three decimals, then the stored area in mm².
                builder.Append("M / (ft x j) = ");
                builder.Append(m_Mx1.ToString("0.000") + " x 10^6 / (");
                builder.Append(Footing.ftlSmall.ToString() + " x ");
                builder.Append(m_jx1.ToString("0.000") + ") = ");
                builder.Append(m_atx1.ToString("0.000 (mm²)"));
                return builder.ToString();
            }
        }

        public string TraceAtx2
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Same layout as TraceAtx1, for Mx2, jx2 and atx2.
                builder.Append("M / (ft x j) = ");
                builder.Append(m_Mx2.ToString("0.000") + " x 10^6 / (");
                builder.Append(Footing.ftlSmall.ToString() + " x ");
                builder.Append(m_jx2.ToString("0.000") + ") = ");
                builder.Append(m_atx2.ToString("0.000 (mm²)"));
                return builder.ToString();
            }
        }

        public string TraceAty1
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Same layout as TraceAtx1, for My1, jy1 and aty1.
                builder.Append("M / (ft x j) = ");
                builder.Append(m_My1.ToString("0.000") + " x 10^6 / (");
                builder.Append(Footing.ftlSmall.ToString() + " x ");
                builder.Append(m_jy1.ToString("0.000") + ") = ");
                builder.Append(m_aty1.ToString("0.000 (mm²)"));
                return builder.ToString();
            }
        }

        public string TraceAty2
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                // Same layout as TraceAtx1, for My2, jy2 and aty2.
                builder.Append("M / (ft x j) = ");
                builder.Append(m_My2.ToString("0.000") + " x 10^6 / (");
                builder.Append(Footing.ftlSmall.ToString() + " x ");
                builder.Append(m_jy2.ToString("0.000") + ") = ");
                builder.Append(m_aty2.ToString("0.000 (mm²)"));
                return builder.ToString();
            }
        }
        /// <summary>
        /// スラブブロックの固定状況を回答する。
        /// </summary>
        /// <param name="dp">対象となるドローイングパネル</param>
        private bool[] GetSlabFixed(DrawingPanel dp)
        {
            // The result positions are filled as bottom, top, left, right, as the edge text and
            // GetSlabOuter read them. A value of true means that edge is fully shared with other
            // slab blocks.
            bool[] result = new bool[4];
            // Starting at float.MinValue lets the first side of each location win. Later sides
            // replace it only when strictly longer, so among equal-length sides the earliest is
            // kept.
            float minDistanLeft = float.MinValue;
            float minDistanBottom = float.MinValue;
            float minDistanRight = float.MinValue;
            float minDistanTop = float.MinValue; // スラブブロックの辺の最大長さ
            // An index left at -1 means no side was classed at that location, and the Side lookups
            // below would then use -1 as the index.
            int jLeft = -1;
            int jBottom = -1;
            int jRight = -1;
            int jTop = -1; // 最大長さの辺のインデックス
            List<PolygonObject> list ; // 他のスラブブロックのリスト
            Lines left;
            Lines bottom;
            Lines right;
            Lines top; // スラブブロックの辺を他のスラブブロックの辺で切り取ったラインリスト
            LineObject line1;
            LineObject line2;
            LineObject line3;
            LineObject line4; // スラブブロックの辺
            // スラブブロックの辺の最大長さとインデックスを取得する。
            for (int i = 0; i < m_Object.Side.Length; i++)
            {
                LineObject lineObject = m_Object.Side[i];
                float length = lineObject.GetLength();
                // Sides whose location is none of the four handled values are skipped.
                PolygonLocationEnum polygonLocation = m_Object.GetLocation(lineObject);
                if (polygonLocation == PolygonLocationEnum.Left)
                {
                    if (length > minDistanLeft)
                    {
                        minDistanLeft = length;
                        jLeft = i;
                    }
                }
                else if (polygonLocation == PolygonLocationEnum.Bottom)
                {
                    if (length > minDistanBottom)
                    {
                        minDistanBottom = length;
                        jBottom = i;
                    }
                }
                else if (polygonLocation == PolygonLocationEnum.Right)
                {
                    if (length > minDistanRight)
                    {
                        minDistanRight = length;
                        jRight = i;
                    }
                }
                else if (polygonLocation == PolygonLocationEnum.Top)
                {
                    if (length > minDistanTop)
                    {
                        minDistanTop = length;
                        jTop = i;
                    }
                }                    
            }
            // 他のスラブブロックのリストを作成する。
            list = new List<PolygonObject>();
            // Rectangles are turned into polygons so their sides can be compared in the same way
            // as the polygons' sides.
            for (int i = 0; i < dp.Rectangles.Count; i++)
            {
                if (dp.Rectangles[i].Layer == LayerEnum.SlabBlock.ToString())
                {
                    // SequenceEqual compares the point arrays element by element in order. Any
                    // block with the same points in the same order is treated as this block and
                    // left out.
                    if (!(m_Object.Points.SequenceEqual(dp.Rectangles[i].Points)))
                        list.Add(dp.Rectangles[i].ToPolygonObject());
                }
            }
            for (int i = 0; i < dp.Polygons.Count; i++)
            {
                if (dp.Polygons[i].Layer == LayerEnum.SlabBlock.ToString())
                {
                    if (!(m_Object.Points.SequenceEqual(dp.Polygons[i].Points)))
                        list.Add(dp.Polygons[i]);
                }
            }
            // スラブブロックの辺を取得する。
            left = new Lines();
            bottom = new Lines();
            right = new Lines();
            top = new Lines();
            // Only the longest side at each location is tested, so an edge made of several sides
            // is judged by its longest piece.
            line1 = m_Object.Side[jLeft];
            line2 = m_Object.Side[jBottom];
            line3 = m_Object.Side[jRight];
            line4 = m_Object.Side[jTop];
            left.Add(line1);
            bottom.Add(line2);
            right.Add(line3);
            top.Add(line4);
            // Each side of each other block is tried against all four edge lists. In each list,
            // the first piece that IsDuplicate reports against the side is replaced by the Lines
            // that GetSubtracted returns. The break stops the scan because the list has just
            // changed, so one side trims at most one piece per list.
            for (int i = 0; i < list.Count; i++)
            {
                for (int j = 0; j < list[i].Side.Length; j++)
                {
                    LineObject line = list[i].Side[j];
                    for (int k = 0; k < left.Count; k++)
                    {
                        if (left[k].IsDuplicate(line))
                        {
                            Lines lines = left[k].GetSubtracted(line);
                            left.Remove(k);
                            left.AddLines(lines);
                            break;
                        }
                    }
                    for (int k = 0; k < bottom.Count; k++)
                    {
                        if (bottom[k].IsDuplicate(line))
                        {
                            Lines c = bottom[k].GetSubtracted(line);
                            bottom.Remove(k);
                            bottom.AddLines(c);
                            break;
                        }
                    }
                    for (int k = 0; k < right.Count; k++)
                    {
                        if (right[k].IsDuplicate(line))
                        {
                            Lines c = right[k].GetSubtracted(line);
                            right.Remove(k);
                            right.AddLines(c);
                            break;
                        }
                    }
                    for (int k = 0; k < top.Count; k++)
                    {
                        if (top[k].IsDuplicate(line))
                        {
                            Lines c = top[k].GetSubtracted(line);
                            top.Remove(k);
                            top.AddLines(c);
                            break;
                        }
                    }
                }
            }
            // An edge counts as fixed only when no piece remains; any leftover piece, however
            // short, leaves it unfixed.
            result[0] = bottom.Count == 0;
            result[1] = top.Count == 0;
            result[2] = left.Count == 0;
            result[3] = right.Count == 0;
            return result;
        }

        /// <summary>
        /// 設計のために、スラブの周辺状況を抽出して、回答する。
        /// </summary>
        private SlabOuterEnum GetSlabOuter(bool isLlandscape, bool[] slabEnd)
        {
            // The cantilever fields outrank the edge flags, and both set gives BothCanti whatever
            // the edges are. After that, all four fixed gives AllFixed and none gives AllPin, so
            // the branches below only ever see one to three fixed edges.
            if (m_IsXCanti && m_IsYCanti)
                return SlabOuterEnum.BothCanti;
            else if (m_IsXCanti)
                return SlabOuterEnum.XCanti;
            else if (m_IsYCanti)
                return SlabOuterEnum.YCanti;
            else if (slabEnd[0] && slabEnd[1] && slabEnd[2] && slabEnd[3])
                return SlabOuterEnum.AllFixed;
            else if (!slabEnd[0] && !slabEnd[1] && !slabEnd[2] && !slabEnd[3])
                return SlabOuterEnum.AllPin;
            else if (isLlandscape)
            {
                // In landscape the left and right edges span the Y extent, which is Lx. The first
                // test reads left, right and bottom fixed, or left, right and top fixed: both of
                // those edges plus one other. Because the four-fixed case has already returned,
                // exactly three edges are fixed here.
                if (!(!slabEnd[2] || !slabEnd[3] || !slabEnd[0]) || (slabEnd[2] && slabEnd[3] && slabEnd[1]))
                {
                    return SlabOuterEnum.Short1Pin;
                }
                else if (!(!slabEnd[0] || !slabEnd[1] || !slabEnd[2]) || (slabEnd[0] && slabEnd[1] && slabEnd[3]))
                {
                    // The remaining three-fixed patterns have bottom and top plus left or right,
                    // so these two tests cover every three-fixed combination.
                    return SlabOuterEnum.Long1Pin;
                }
                else if ((slabEnd[0] && slabEnd[2]) || (slabEnd[0] && slabEnd[3]) || (slabEnd[1] && slabEnd[2]) || (slabEnd[1] && slabEnd[3]))
                {
                    // Two fixed edges that meet at a corner give LongShortPin. For example, bottom
                    // and left fixed with top and right free lands here.
                    return SlabOuterEnum.LongShortPin;
                }
                else if (slabEnd[2] && slabEnd[3])
                {
                    // Two opposite fixed edges: left and right give Short2Pin, and bottom and top
                    // give Long2Pin.
                    return SlabOuterEnum.Short2Pin;
                }
                else if (slabEnd[0] && slabEnd[1])
                {
                    return SlabOuterEnum.Long2Pin;
                }
                else if (slabEnd[0] || slabEnd[1])
                {
                    // Exactly one fixed edge remains. Bottom or top gives Short1Fixed, and left or
                    // right falls through to Long1Fixed.
                    return SlabOuterEnum.Short1Fixed;
                }
                else
                {
                    return SlabOuterEnum.Long1Fixed;
                }
            }
            else
            {
                // In portrait, bottom and top span the X extent, which is now Lx, so the tests
                // mirror the landscape branch with edge pairs 0/1 and 2/3 exchanged.
                if (!(!slabEnd[0] || !slabEnd[1] || !slabEnd[2]) || (slabEnd[0] && slabEnd[1] && slabEnd[3]))
                {
                    return SlabOuterEnum.Short1Pin;
                }
                else if (!(!slabEnd[2] || !slabEnd[3] || !slabEnd[0]) || (slabEnd[2] && slabEnd[3] && slabEnd[1]))
                {
                    return SlabOuterEnum.Long1Pin;
                }
                else if ((slabEnd[0] && slabEnd[2]) || (slabEnd[0] && slabEnd[3]) || (slabEnd[1] && slabEnd[2]) || (slabEnd[1] && slabEnd[3]))
                {
                    return SlabOuterEnum.LongShortPin;
                }
                else if (slabEnd[0] && slabEnd[1])
                {
                    return SlabOuterEnum.Short2Pin;
                }
                else if (slabEnd[2] && slabEnd[3])
                {
                    return SlabOuterEnum.Long2Pin;
                }
                else if (slabEnd[2] || slabEnd[3])
                {
                    // A single fixed left or right edge gives Short1Fixed here, and a single fixed
                    // bottom or top edge falls through to Long1Fixed.
                    return SlabOuterEnum.Short1Fixed;
                }
                else
                {
                    return SlabOuterEnum.Long1Fixed;
                }
            }
        }
        #endregion

    }
}
