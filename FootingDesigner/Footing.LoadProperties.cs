/*
 * Exposes the weights, loads, section-calculation results, print strings and drawing settings of
 * one strip or mat footing as properties over backing fields, plus static helpers that parse
 * reinforcing-bar text. Most properties only store what other calculation code writes and later
 * reads. The derived ones (Weight, Wf, Wfu, Wd, Af, WySum, NlSum, OuterDistance, the max values
 * and the joined strings) recompute on every read from the current fields, so they reflect
 * whatever dimensions and lists are set at that moment. The restoring-force group (Center, Ixy,
 * Outline, ShortDirection and the Mt values) is static, so one value is shared by every Footing.
 * The bar helpers turn text such as "2-D13+2-D16" or "D13@200" into areas, weights, diameters and
 * colours by way of GetBarArea and GetBarDiameter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;

#pragma warning disable IDE0004, CS8618, IDE1006, CS8073, IDE0300, IDE0301, IDE0270, IDE0044, CA1721, IDE0019, IDE0305

//****************************
// 布基礎(Strip Foundation)
//****************************
namespace FootingDesigner
{
    public partial class Footing : IDisposable
    {
        #region // 単位重量[kN] 合計値は[N]
        /// <summary>
        /// Returns section area times m_SgRc per metre of length. Each branch computes the area in
        /// mm2 and divides by 1,000,000 to get m2. Shapes with no branch below, such as Default and
        /// Hoop, fall to the final else and give 0, which makes Wf 0 for them as well.
        /// </summary>
        public float Weight
        {
            get
            {
                // The six inverted-T and rectangular strip shapes share one formula. The stem
                // height is h1 + h2 less the slab thickness t, so the part where stem and slab
                // overlap is counted only once.
                if (m_Shape == FootingShapeEnum.NunoTi || m_Shape == FootingShapeEnum.NunoTi_W || m_Shape == FootingShapeEnum.NunoTiH || m_Shape == FootingShapeEnum.NunoTiH_W ||
                    m_Shape == FootingShapeEnum.NunoRect || m_Shape == FootingShapeEnum.NunoRect_W)//逆Ｔ型
                {
                    // Section area is the stem b × (h1 + h2 − t) plus the base slab B × t. For
                    // example b=150, h1+h2=900, t=150, B=600 gives 150*750 + 600*150 = 202,500
                    // mm2, which is 0.2025 m2. The rectangular shapes read B as b, giving b × (h1 + h2).
                    float weight = m_SgRc * ( m_b * ( m_h1 + m_h2 - m_t ) + B * m_t ) / 1_000_000.0f;
                    return weight;
                }
                else if (m_Shape == FootingShapeEnum.NunoTn)//跳出し
                {
                    // NunoTn counts only the slab B × t, with no stem. For B=900 and t=200 the
                    // area is 180,000 mm2, or 0.18 m2.
                    float weight = m_SgRc * m_B * m_t / 1_000_000.0f;
                    return weight;
                }
                else if (m_Shape == FootingShapeEnum.NunoL || m_Shape == FootingShapeEnum.NunoL_W)//Ｌ型
                {
                    // The L strip shapes use the same stem-plus-slab area as the inverted T, but
                    // read the field m_B directly rather than the property B.
                    float weight = m_SgRc * ( m_b * ( m_h1 + m_h2 - m_t ) + m_B * m_t ) / 1_000_000.0f;
                    return weight;
                }
                else if (m_Shape == FootingShapeEnum.BetaL || m_Shape == FootingShapeEnum.BetaLn ||  m_Shape == FootingShapeEnum.BetaL_W || m_Shape == FootingShapeEnum.BetaLn_W)//Ｌ型 N=0 or H=t
                {
                    // Mat L shapes: the stem b × (h1 + h2 − h3), plus (2·B1 + B2) × h3 / 2 for the
                    // slab part, less half of b × t. For b=150, h1+h2=600, h3=200, B1=300, B2=500
                    // and t=150 this is 60,000 + 110,000 − 11,250 = 158,750 mm2.
                    float weight = m_SgRc * ( m_b * ( m_h1 + m_h2 - m_h3 ) + ( m_B1 + m_B2 + m_B1 ) * m_h3 / 2 - m_b * m_t / 2 ) / 1_000_000.0f;
                    return weight;
                }
                else if (m_Shape == FootingShapeEnum.BetaI || m_Shape == FootingShapeEnum.BetaId || m_Shape == FootingShapeEnum.BetaIn || 
                         m_Shape == FootingShapeEnum.BetaI_W || m_Shape == FootingShapeEnum.BetaId_W || m_Shape == FootingShapeEnum.BetaIn_W)//Ｉ型
                {
                    float weight = m_SgRc * ( m_b * ( m_h1 + m_h2 - m_h3 ) + ( m_B1 + 2 * m_B2 + m_B1 ) * m_h3 / 2 - m_b * m_t ) / 1_000_000.0f;
                    return weight;
                }
                else if (m_Shape == FootingShapeEnum.BetaLi || m_Shape == FootingShapeEnum.BetaLi_W)//Ｌ型逆勝手
                {
                    // Reverse-handed L: B1 spans the full height h1 + h2, half of B2 × h3 is
                    // added, and half of B1 × t is taken off.
                    float weight = m_SgRc * ( m_B1 * ( m_h1 + m_h2 ) + m_B2 * m_h3 / 2 - m_B1 * m_t / 2 ) / 1_000_000.0f;
                    return weight;
                }
                else if (m_Shape == FootingShapeEnum.BetaIi || m_Shape == FootingShapeEnum.BetaIi_W)//Ｉ型逆勝手
                {
                    float weight = m_SgRc * ( m_B1 * ( m_h1 + m_h2 ) + m_B2 * m_h3 - m_B1 * m_t ) / 1_000_000.0f;
                    return weight;
                }
                else
                {
                    return 0;
                }
            }
        }
        /// <summary>
        /// Per-metre weight of the stem alone: b times the height left after removing both h3 and t
        /// from h1 + h2, scaled by m_SgRc. It does not branch on shape, so it uses the same fields
        /// for every footing type. For b=150, h1+h2=900, h3=100 and t=150 the area is 150 × 650 =
        /// 97,500 mm2, or 0.0975 m2.
        /// </summary>
        public float BeamWeight//梁部分の単位重量[kN] 自重計算用
        {
            get
            {
                float weight = m_SgRc * m_b * ( m_h1 + m_h2 - m_h3 - m_t ) / 1_000_000.0f;
                return weight;
            }
        }
        #endregion
        #region //==== 端部、クロスフーチング、荷重負担幅 ====
        public FootingEndEnum LeftEnd
        {
            get
            {
                return m_LeftEnd;
            }
            set
            {
                m_LeftEnd = value;
            }
        }
        public FootingEndEnum RightEnd
        {
            get
            {
                return m_RightEnd;
            }
            set
            {
                m_RightEnd = value;
            }
        }
        public LinearBarShapeEnum StirrupShape//あばら筋形状
        {
            get
            {
                return m_StirrupShape;
            }
            set
            {
                m_StirrupShape = value;
            }
        }
        public LinearBarShapeEnum BaseBarShape//基礎筋形状
        {
            get
            {
                return m_BaseBarShape;
            }
            set
            {
                m_BaseBarShape = value;
            }
        }
        /// <summary>
        /// Links to the footings crossing at each end. The setter stores the reference itself, so
        /// both footings then point at the same object rather than a copy.
        /// </summary>
        public Footing LeftCrossFooting
        {
            get
            {
                return m_LeftCrossFooting;
            }
            set
            {
                m_LeftCrossFooting = value;
            }
        }
        public Footing RightCrossFooting
        {
            get
            {
                return m_RightCrossFooting;
            }
            set
            {
                m_RightCrossFooting = value;
            }
        }
        /// <summary>
        /// WySum does not read this width; it takes its span from element 3 of each FloorLoad entry
        /// instead.
        /// </summary>
        public float FloorLoadShareWidth//床荷重負担幅
        {
            get
            {
                return m_FloorLoadShareWidth;
            }
            set
            {
                m_FloorLoadShareWidth = value;
            }
        }
        #endregion
        #region //==== 基礎の壁、柱紐づけ ====
        /// <summary>
        /// The list setters store the given list itself and the getters hand it back, so adding to
        /// a returned list changes this footing's data.
        /// </summary>
        public List<Wall> Walls//footingに紐づく壁
        {
            get
            {
                return m_Walls;
            }
            set
            {
                m_Walls = value;
            }
        }
        public List<Column> Columns//footingに紐づく柱
        {
            get
            {
                return m_Columns;
            }
            set
            {
                m_Columns = value;
            }
        }
        /// <summary>
        /// One entry per load received from a wall; NlSum adds them all.
        /// </summary>
        public List<float> Nl//壁から受けるNl
        {
            get
            {
                return m_Nl;
            }
            set
            {
                m_Nl = value;
            }
        }
        /// <summary>
        /// Each entry must hold at least four values, as WySum reads them: three loads in N/m2 at
        /// indices 0 to 2 and a span at index 3 that is divided by 1000. A shorter array throws
        /// IndexOutOfRangeException there.
        /// </summary>
        public List<float[]> FloorLoad//床から受けるWy
        {
            get
            {
                return m_FloorLoad;
            }
            set
            {
                m_FloorLoad = value;
            }
        }

        /// <summary>
        /// LINQ sum over the Nl list; an empty list gives 0.
        /// </summary>
        public float NlSum//壁から受けるNlの合計
        {
            get
            {
                return m_Nl.Sum();
            }
        }
        /// <summary>
        /// For each floor entry, adds the three loads converted to kN/m2, multiplied by the span in
        /// m, then by this footing's length in m. For 2000, 600 and 400 N/m2 over 1820 on a 3640
        /// footing: 3.0 × 1.82 = 5.46 kN/m, and 5.46 × 3.64 is about 19.87 kN. An empty list gives
        /// 0.
        /// </summary>
        public float WySum//床から受けるWyの合計
        {
            get
            {
                float sum = 0;
                for (int i = 0; i < m_FloorLoad.Count; i++)
                {
                    float wf = m_FloorLoad[i][0] / 1000.0f;//[N/m2]→[kN/m2]
                    float wr = m_FloorLoad[i][1] / 1000.0f;//[N/m2]→[kN/m2]
                    float ws = m_FloorLoad[i][2] / 1000.0f;//[N/m2]→[kN/m2]
                    float lx = m_FloorLoad[i][3] / 1000.0f;//[m]
                    float wy = ( wf + wr + ws ) * lx;
                    sum += wy * m_Length / 1000.0f;//[kN/m] * [m]
                }
                return sum;
            }
        }
        #endregion
        #region //==== Af Wf ====
        /// <summary>
        /// Total self weight: the per-metre Weight times m_Length divided by 1000. For a Weight of
        /// 4.86 and a length of 5000 this gives 24.3.
        /// </summary>
        public float Wf //自重[kN]
        {
            get
            {
                float wf = Weight * m_Length / 1000.0f;
                return wf;
            }
        }
        /// <summary>
        /// Unlike Weight, this does not branch on shape. It takes the stem b × (h2 − t) plus the
        /// slab m_B × t, times the length, and divides by 1e9 to turn mm3 into m3 before scaling by
        /// SgRc. For b=150, h2=600, t=150, B=600 and length 4000: (67,500 + 90,000) × 4000 / 1e9 =
        /// 0.63.
        /// </summary>
        public float Wfu //終局用自重
        {
            get
            {
                float wfu = ( m_b * ( m_h2 - m_t ) + m_B * m_t ) * m_Length * SgRc / 1_000_000_000.0f;
                return wfu;
            }
        }
        /// <summary>
        /// Soil resting on the slab beside the stem: width m_B − m_b, height the average of So and
        /// Si, times the length, divided by 1e9 and scaled by SgSoil. For B=600, b=150, So=300,
        /// Si=200 and length 4000: 450 × 250 × 4000 / 1e9 = 0.45. If m_b exceeds m_B, the result
        /// turns negative.
        /// </summary>
        public float Wd //底版上の土の重量[kN]
        {
            get
            {
                float wd = ( m_B - m_b ) * ( ( So + Si ) / 2 ) * m_Length * SgSoil / 1_000_000_000.0f;
                return wd;
            }
        }
        #region //==== 偏心基礎 ====
        /// <summary>
        /// Nullable: null means no eccentric footing is attached, so callers check before use.
        /// </summary>
        public Footing? EccentricFooting
        {
            get
            {
                return m_EccentricFooting;
            }
            set
            {
                m_EccentricFooting = value;
            }
        }
        //偏心基礎
        public float EccLength
        {
            get
            {
                return m_EccLength;
            }
            set
            {
                m_EccLength = value;
            }
        }
        public float EccLength0
        {
            get
            {
                return m_EccLength0;
            }
            set
            {
                m_EccLength0 = value;
            }
        }
        public float EccT
        {
            get
            {
                return m_EccT;
            }
            set
            {
                m_EccT = value;
            }
        }
        public float EccT0
        {
            get
            {
                return m_EccT0;
            }
            set
            {
                m_EccT0 = value;
            }
        }
        public float EccQ
        {
            get
            {
                return m_EccQ;
            }
            set
            {
                m_EccQ = value;
            }
        }
        public float EccQ0
        {
            get
            {
                return m_EccQ0;
            }
            set
            {
                m_EccQ0 = value;
            }
        }
        public float EccRatio
        {
            get
            {
                return m_EccRatio;
            }
            set
            {
                m_EccRatio = value;
            }
        }
        #endregion
        /// <summary>
        /// Plan area of the base: width m_B times length, divided by 1e6 to give m2. For 600 × 4000
        /// that is 2.4.
        /// </summary>
        public float Af //基礎底面積[m2]
        {
            get
            {
                float af = this.m_B * this.m_Length / 1_000_000.0f;
                return af;
            }
        }
        #endregion
        #region //==== 復元力 ====
        /// <summary>
        /// Static, so every Footing reads and writes the same point, and setting it for one footing
        /// changes it for all. OuterDistance measures from it.
        /// </summary>
        public static PointF Center//所属座標 m
        {
            get
            {
                return m_Center;
            }
            set
            {
                m_Center = value;
            }
        }
        /// <summary>
        /// Cx and Cy are read-only views of the shared Center's coordinates.
        /// </summary>
        public static float Cx//X座標 m
        {
            get
            {
                return m_Center.X;
            }
        }
        public static float Cy//Y座標 m
        {
            get
            {
                return m_Center.Y;
            }
        }
        /// <summary>
        /// Static list shared by all footings; IxySum totals it.
        /// </summary>
        public static List<float> Ixy
        {
            get
            {
                return m_Ixy;
            }
            set
            {
                m_Ixy = value;
            }
        }
        /// <summary>
        /// Plain sum of the shared Ixy list; it gives 0 when the list is empty.
        /// </summary>
        public static float IxySum//Ixy合計
        {
            get
            {
                float sum = 0;
                for (int i = 0; i < m_Ixy.Count; i++)
                {
                    sum += m_Ixy[i];
                }
                return sum;
            }
        }
        /// <summary>
        /// Static and nullable: one outline is held for all footings, and it may be unset.
        /// </summary>
        public static SYRALIO.PolygonObject? Outline//概略図形
        {
            get
            {
                return m_Outline;
            }
            set
            {
                m_Outline = value;
            }
        }
        public static string ShortDirection//短辺方向
        {
            get
            {
                return m_ShortDirection;
            }
            set
            {
                m_ShortDirection = value;
            }
        }
        #region //==== 重ねて使用する部分(数値を何度も計算させない) ====
#pragma warning disable IDE0051
        //復元力Wbの計算
        public static float MtQuake//地震Mt
        {
            get
            {
                return m_MtQuake;
            }
            set
            {
                m_MtQuake = value;
            }
        }
        public static float MtWind//風圧Mt
        {
            get
            {
                return m_MtWind;
            }
            set
            {
                m_MtWind = value;
            }
        }
        /// <summary>
        /// MtQuake, MtWind and Mt are static, so each holds one value for every footing.
        /// </summary>
        public static float Mt//Mt
        {
            get
            {
                return m_Mt;
            }
            set
            {
                m_Mt = value;
            }
        }
        public float GpLong//地中梁のスパン長
        {
            get
            {
                return m_GpLong;
            }
            set
            {
                m_GpLong = value;
            }
        }
        public float GpShort
        {
            get
            {
                return m_GpShort;
            }
            set
            {
                m_GpShort = value;
            }
        }
        public float SigmaE
        {
            get
            {
                return m_SigmaE;
            }
            set
            {
                m_SigmaE = value;
            }
        }
        public float SigmaA
        {
            get
            {
                return m_SigmaA;
            }
            set
            {
                m_SigmaA = value;
            }
        }
#pragma warning restore IDE0051
        /// <summary>
        /// Computed on each read from m_LObject's start coordinate and the shared Center. The
        /// setter writes m_OuterDistance, which this getter does not read. For a horizontal footing
        /// the Y coordinates are compared, otherwise X. m_LObject must be set, because the
        /// null-forgiving operator only silences the compiler warning.
        /// </summary>
        public float OuterDistance//基礎外端と重心との水平距離の絶対値
        {
            get
            {
                // The line coordinate is divided by 1000 to match Center's metres. If it lies at
                // or past the centre, the edge is placed half a base width further out; otherwise
                // half a width further in the negative direction. The absolute gap to the centre
                // is then returned. For Sy=3000, Center.Y=1.0 and B=600: |3.0 + 0.3 − 1.0| = 2.3.
                if ( IsHorizontal )
                {
                    if ( m_LObject!.Sy / 1000 >= m_Center.Y ) return Math.Abs( m_LObject!.Sy / 1000 + GetBaseOuterDistance( m_B ) - m_Center.Y );//(正側)
                    else return Math.Abs( m_LObject!.Sy / 1000 - GetBaseOuterDistance( m_B ) - m_Center.Y );//(負側)
                }
                else
                {
                    if ( m_LObject!.Sx / 1000 >= m_Center.X ) return Math.Abs( m_LObject!.Sx / 1000 + GetBaseOuterDistance( m_B ) - m_Center.X );//(正側)
                    else return Math.Abs( m_LObject!.Sx / 1000 - GetBaseOuterDistance( m_B ) - m_Center.X );//(負側)
                }
            }
            set
            {
                m_OuterDistance = value;
            }
        }
        public float Zxy//断面係数
        {
            get
            {
                return m_Zxy;
            }
            set
            {
                m_Zxy = value;
            }
        }
        public float Wh//復元力
        {
            get
            {
                return m_Wh;
            }
            set
            {
                m_Wh = value;
            }
        }
        #endregion
        #endregion
        #region //==== 断面計算 ====
        public List<DistributedLoad> DsLoad//分布荷重
        {
            get
            {
                return m_DsLoad;
            }
            set
            {
                m_DsLoad = value;
            }
        }
        public List<ConcentratedLoad> CnLoad//集中荷重
        {
            get
            {
                return m_CnLoad;
            }
            set
            {
                m_CnLoad = value;
            }
        }
        /// <summary>
        /// Beam stresses on the positive and negative sides are kept in separate lists.
        /// </summary>
        public List<BeamStress> MhPlus//正側のMh
        {
            get
            {
                return m_MhPlus;
            }
            set
            {
                m_MhPlus = value;
            }
        }
        public List<BeamStress> MhMinus//負側のMh
        {
            get
            {
                return m_MhMinus;
            }
            set
            {
                m_MhMinus = value;
            }
        }
        public float wb//梁巾
        {
            get
            {
                return m_wb;
            }
            set
            {
                m_wb = value;
            }
        }
        public float BeamMLupper//長辺方向正側最大曲げモーメント
        {
            get
            {
                return m_BeamMLupper;
            }
            set
            {
                m_BeamMLupper = value;
            }
        }
        public float BeamMLlower//長辺方向負側最大曲げモーメント
        {
            get
            {
                return m_BeamMLlower;
            }
            set
            {
                m_BeamMLlower = value;
            }
        }
        public float BeamQL//長辺方向せん断
        {
            get
            {
                return m_BeamQL;
            }
            set
            {
                m_BeamQL = value;
            }
        }
        public float BeamMSupper//短辺方向正側最大曲げモーメント
        {
            get
            {
                return m_BeamMSupper;
            }
            set
            {
                m_BeamMSupper = value;
            }
        }
        public float BeamMSlower//短辺方向負側最大曲げモーメント
        {
            get
            {
                return m_BeamMSlower;
            }
            set
            {
                m_BeamMSlower = value;
            }
        }
        public float BeamQS//短辺方向せん断
        {
            get
            {
                return m_BeamQS;
            }
            set
            {
                m_BeamQS = value;
            }
        }
        public float Mn//長辺方向の曲げに対する終局曲げモーメント
        {
            get
            {
                return m_Mn;
            }
            set
            {
                m_Mn = value;
            }
        }
        public float MaxSpan//最大スパン
        {
            get
            {
                return m_MaxSpan;
            }
            set
            {
                m_MaxSpan = value;
            }
        }
        /// <summary>
        /// Returns the larger of m_BeamMLupper and m_BeamMLlower by signed comparison, not by
        /// magnitude. Equal values return the upper one, and −5 against −3 gives −3.
        /// </summary>
        public float BeamMLmax//長辺方向プラスマイナス最大値
        {
            get
            {
                float val = m_BeamMLupper;
                if ( m_BeamMLlower > val ) val = m_BeamMLlower;
                return val;
            }
        }
        /// <summary>
        /// The same signed comparison, applied to the short-direction moments.
        /// </summary>
        public float BeamMSmax//短辺方向プラスマイナス最大値
        {
            get
            {
                float val = m_BeamMSupper;
                if ( m_BeamMSlower > val ) val = m_BeamMSlower;
                return val;
            }
        }
        public float BeamUpperJ//上端筋重心距離
        {
            get
            {
                return m_BeamUpperJ;
            }
            set
            {
                m_BeamUpperJ = value;
            }
        }
        public float BeamLowerJ//下端筋重心距離
        {
            get
            {
                return m_BeamLowerJ;
            }
            set
            {
                m_BeamLowerJ = value;
            }
        }
        public float BeamUpperAtlOrigin
        {
            get
            {
                return m_BeamUpperAtlOrigin;
            }
            set
            {
                m_BeamUpperAtlOrigin = value;
            }
        }
        public float BeamLowerAtlOrigin
        {
            get
            {
                return m_BeamLowerAtlOrigin;
            }
            set
            {
                m_BeamLowerAtlOrigin = value;
            }
        }
        public float BeamUpperAtl//上端筋必要量[cm2/本]
        {
            get
            {
                return m_BeamUpperAtl;
            }
            set
            {
                m_BeamUpperAtl = value;
            }
        }
        public float BeamUpperAts//上端筋必要量[cm2/本]
        {
            get
            {
                return m_BeamUpperAts;
            }
            set 
            {
                m_BeamUpperAts = value;
            }
        }
        public float BeamLowerAtl//下端筋必要量[cm2/本]
        {
            get
            {
                return m_BeamLowerAtl;
            }
            set
            {
                m_BeamLowerAtl = value;
            }
        }
        public float BeamLowerAts//下端筋必要量[cm2/本]
        {
            get
            {
                return m_BeamLowerAts;
            }
            set
            {
                m_BeamLowerAts = value;
            }
        }
        public float BeamUpperAtMin//上端筋最小[cm2/本]
        {
            get
            {
                return m_BeamUpperAtMin;
            }
            set
            {
                m_BeamUpperAtMin = value;
            }
        }
        public float BeamLowerAtMin//下端筋最小[cm2/本]
        {
            get
            {
                return m_BeamLowerAtMin;
            }
            set
            {
                m_BeamLowerAtMin = value;
            }
        }
        public float Alpha//あばら筋割増係数
        {
            get
            {
                return m_Alpha;
            }
            set
            {
                m_Alpha = value;
            }
        }
        public float bjafsL//長辺方向付着応力度
        {
            get
            {
                return m_bjafsL;
            }
            set
            {
                m_bjafsL = value;
            }
        }
        public float bjafsS//短辺方向付着応力度
        {
            get
            {
                return m_bjafsS;
            }
            set
            {
                m_bjafsS = value;
            }
        }
        public float pwL//長辺方向引張補強筋比
        {
            get
            {
                return m_pwL;
            }
            set
            {
                m_pwL = value;
            }
        }
        public float pwS//短辺方向引張補強筋比
        {
            get
            {
                return m_pwS;
            }
            set
            {
                m_pwS = value;
            }
        }
        public float BeamStirrupAtl//あばら筋必要量[cm2/本]
        {
            get
            {
                return m_BeamStirrupAtl;
            }
            set
            {
                m_BeamStirrupAtl = value;
            }
        }
        public float BeamStirrupAts
        {
            get
            {
                return m_BeamStirrupAts;
            }
            set
            {
                m_BeamStirrupAts = value;
            }
        }
        public float BeamUpperAt//上端筋必要量[cm2/本]
        {
            get
            {
                return m_BeamUpperAt;
            }
            set
            {
                m_BeamUpperAt = value;
            }
        }
        public float BeamLowerAt//下端筋必要量[cm2/本]
        {
            get
            {
                return m_BeamLowerAt;
            }
            set
            {
                m_BeamLowerAt = value;
            }
        }
        public float BeamStirrupAt//あばら筋必要量[cm2/本]
        {
            get
            {
                return m_BeamStirrupAt;
            }
            set
            {
                m_BeamStirrupAt = value;
            }
        }
        #region //==== まよコン版 ====
        public float BaseSigmaL//長辺方向の平均応力度
        {
            get
            {
                return m_BaseSigmaL;
            }
            set
            {
                m_BaseSigmaL = value;
            }
        }
        public float BaseSigmaS//短辺方向の平均応力度
        {
            get
            {
                return m_BaseSigmaS;
            }
            set
            {
                m_BaseSigmaS = value;
            }
        }
        public float BaseML//長辺方向の基礎スラブの片持ち部に生じる曲げモーメント[N*mm]
        {
            get
            {
                return m_BaseML;
            }
            set
            {
                m_BaseML = value;
            }
        }
        public float BaseMS//短辺方向の基礎スラブの片持ち部に生じる曲げモーメント[N*mm]
        {
            get
            {
                return m_BaseMS;
            }
            set
            {
                m_BaseMS = value;
            }
        }
        public float BaseQL//長辺方向の基礎スパンの片持ち部に生じる平均せん断力[N]
        {
            get
            {
                return m_BaseQL;
            }
            set
            {
                m_BaseQL = value;
            }
        }
        public float BaseQS//短辺方向の基礎スパンの片持ち部に生じる平均せん断力[N]
        {
            get
            {
                return m_BaseQS;
            }
            set
            {
                m_BaseQS = value;
            }
        }
        public float BaseJ//梁の応力中心間距離[mm]
        {
            get
            {
                return m_BaseJ;
            }
            set
            {
                m_BaseJ = value;
            }
        }
        public float BaseAtl//長辺方向の鉄筋必要量[mm2/m]
        {
            get
            {
                return m_BaseAtl;
            }
            set
            {
                m_BaseAtl = value;
            }
        }
        public float BaseAts//短辺方向の鉄筋必要量[mm2/m]
        {
            get
            {
                return m_BaseAts;
            }
            set
            {
                m_BaseAts = value;
            }
        }
        public float BaseAt//選定鉄筋の断面積
        {
            get
            {
                return m_BaseAt;
            }
            set
            {
                m_BaseAt = value;
            }
        }
        public float BaseCll//長辺方向端部に対するファインスラブ上端筋の長さ[mm]
        {
            get
            {
                return m_BaseCll;
            }
            set
            {
                m_BaseCll = value;
            }
        }
        public float BaseCls//短辺方向端部に対するファインスラブ上端筋の長さ[mm]
        {
            get
            {
                return m_BaseCls;
            }
            set
            {
                m_BaseCls = value;
            }
        }
        public float BaseCl//上部ファインスラブ鉄筋1m当りの所要長さ[mm]
        {
            get
            {
                return m_BaseCl;
            }
            set
            {
                m_BaseCl = value;
            }
        }
        /// <summary>
        /// The two pitches are stored side by side, one derived from the required area and one from
        /// the bar length. The setters keep each value as given.
        /// </summary>
        public float BasePitchByAt//計算値から逆算したピッチ[mm]
        {
            get
            {
                return m_BasePitchByAt;
            }
            set
            {
                m_BasePitchByAt = value;
            }
        }
        public float BasePitchByCl//鉄筋長さから逆算したピッチ[mm]
        {
            get
            {
                return m_BasePitchByCl;
            }
            set
            {
                m_BasePitchByCl = value;
            }
        }
        #endregion
        #endregion
        #region //==== printer出力用 ====
        /// <summary>
        /// The print-output values are stored exactly as set, with no check or conversion.
        /// </summary>
        public float MtotalLeftPlus//総モーメント(プラス側)
        {
            get
            {
                return m_MtotalLeftPlus;
            }
            set
            {
                m_MtotalLeftPlus = value; 
            }
        }
        public float MtotalRightPlus//総モーメント(プラス側)
        {
            get
            {
                return m_MtotalRightPlus;
            }
            set
            {
                m_MtotalRightPlus = value;
            }
        }
        public float MtotalLeftMinus//総モーメント(マイナス側)
        {
            get
            {
                return m_MtotalLeftMinus;
            }
            set
            {
                m_MtotalLeftMinus = value;
            }
        }
        public float MtotalRightMinus//総モーメント(マイナス側)
        {
            get
            {
                return m_MtotalRightMinus;
            }
            set
            {
                m_MtotalRightMinus = value;
            }
        }
        public float TotalLength//総長[m]
        {
            get
            {
                return m_TotalLength;
            }
            set
            {
                m_TotalLength = value;
            }
        }
        public float RleftPlus//左の支点反力[N]
        {
            get
            {
                return m_RleftPlus;
            }
            set
            {
                m_RleftPlus = value;
            }
        }
        public float RrightPlus//右の支点反力[N]
        {
            get
            {
                return m_RrightPlus;
            }
            set
            {
                m_RrightPlus = value;
            }
        }
        public float RleftMinus//左の支点反力[N]
        {
            get
            {
                return m_RleftMinus;
            }
            set
            {
                m_RleftMinus = value;
            }
        }
        public float RrightMinus//右の支点反力[N]
        {
            get
            {
                return m_RrightMinus;
            }
            set
            {
                m_RrightMinus = value;
            }
        }

        /// <summary>
        /// Strings joined by Pstring. Unlike the Q and M arrays, entries are written out as they
        /// are, with no number formatting.
        /// </summary>
        public string[] Parray//プリント用の配列 Pの文字列を作る
        {
            get
            {
                return m_Parray;
            }
            set
            {
                m_Parray = value;
            }
        }

        public float[] QarrayPlus//プリント用の配列
        {
            get
            {
                return m_QarrayPlus;
            }
            set
            {
                m_QarrayPlus = value;
            }
        }
        public float[] QarrayMinus//プリント用の配列
        {
            get
            {
                return m_QarrayMinus;
            }
            set
            {
                m_QarrayMinus = value;
            }
        }
        public float[] MarrayPlus//プリント用の配列
        {
            get
            {
                return m_MarrayPlus;
            }
            set
            {
                m_MarrayPlus = value;
            }
        }
        public float[] MarrayMinus//プリント用の配列
        {
            get
            {
                return m_MarrayMinus;
            }
            set
            {
                m_MarrayMinus = value;
            }
        }
        /// <summary>
        /// Joins Parray with commas and no trailing separator. An empty array gives an empty
        /// string, and the array must not be null, since its Length is read.
        /// </summary>
        public string Pstring
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_Parray.Length; i++)
                {
                    sb.Append( m_Parray[i] );
                    if ( i < m_Parray.Length - 1 ) sb.Append( "," );
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// Formats each value to three decimals and joins them with commas, so {1.5, −2} gives
        /// "1.500,-2.000". ToString uses the current culture.
        /// </summary>
        public string QstringPlus
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_QarrayPlus.Length; i++)
                {
                    sb.Append( m_QarrayPlus[i].ToString( "0.000" ) );
                    if ( i < m_QarrayPlus.Length - 1 ) sb.Append( "," );
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// The same join and three-decimal format as QstringPlus, applied to QarrayMinus.
        /// </summary>
        public string QstringMinus
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_QarrayMinus.Length; i++)
                {
                    sb.Append( m_QarrayMinus[i].ToString( "0.000" ) );
                    if ( i < m_QarrayMinus.Length - 1 ) sb.Append( "," );
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// The same join and three-decimal format, applied to MarrayPlus.
        /// </summary>
        public string MstringPlus
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_MarrayPlus.Length; i++)
                {
                    sb.Append( m_MarrayPlus[i].ToString( "0.000" ) );
                    if ( i < m_MarrayPlus.Length - 1 ) sb.Append( "," );
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// The same join and three-decimal format, applied to MarrayMinus.
        /// </summary>
        public string MstringMinus
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < m_MarrayMinus.Length; i++)
                {
                    sb.Append( m_MarrayMinus[i].ToString( "0.000" ) );
                    if ( i < m_MarrayMinus.Length - 1 ) sb.Append( "," );
                }
                return sb.ToString();
            }
        }
        #endregion
        #region //==== Drawing ====
        /// <summary>
        /// Nullable: no drawing is attached until one is set.
        /// </summary>
        public SYRALIO.Drawing? Drawing
        {
            get
            {
                return m_Drawing;
            }
            set
            {
                m_Drawing = value;
            }
        }
        public PointF Origin//原点
        {
            get
            {
                return m_Origin;
            }
            set
            {
                m_Origin = value;
            }
        }
        public string Layer
        {
            get
            {
                return m_Layer;
            }
            set
            {
                m_Layer = value;
            }
        }
        public string LineType
        {
            get
            {
                return m_LineType;
            }
            set
            {
                m_LineType = value;
            }
        }
        #endregion
        #region //==== text file, result, output ====
        /// <summary>
        /// The StringBuilder is shared by reference, so text a caller appends lands in this
        /// footing's result.
        /// </summary>
        public StringBuilder Result
        {
            get
            {
                return m_Result;
            }
            set
            {
                m_Result = value;
            }
        }
        public bool Done
        {
            get
            {
                return m_Done;
            }
            set
            {
                m_Done = value;
            }
        }
        #endregion
        #region//ContainsOpenings
        /// <summary>
        /// The expression-bodied accessors behave like the other list properties: they store and
        /// return the list reference itself.
        /// </summary>
        public List<VentHole> VentHoles
        {
            get => m_VentHoles; set => m_VentHoles = value;
        }
        public List<Opening> Openings
        {
            get => m_Openings; set => m_Openings = value;
        }
        #endregion
        #region//==== one line method ====
        /// <summary>
        /// Returns the distance from the footing line to its outer edge, in metres. NunoL and
        /// NunoL_W use half the beam width b and every other shape uses half of B. For example,
        /// B = 600 gives 0.3.
        /// </summary>
        public float GetBaseOuterDistance(float B)
        {
            // For non-L shapes the parameter B is used, not the field m_B, so callers choose which
            // width to pass. The L shapes ignore the parameter and use the field m_b.
            if (m_Shape == FootingShapeEnum.NunoL || m_Shape == FootingShapeEnum.NunoL_W) return m_b / 2 / 1000; else return B / 2 / 1000;
        }
        /// <summary>
        /// Maps a footing-type label and a shape label to a shape value. A type matching neither of
        /// the two labels returns Hoop whatever the shape, and an unmatched shape within a known
        /// type returns Default. Matching is exact string equality, so the full-width characters in
        /// the labels must match too.
        /// </summary>
        public static FootingShapeEnum GetShape(string type, string shape)
        {
            if (type == "布基礎")
            {
                if (shape == "逆Ｔ形") return FootingShapeEnum.NunoTi;
                else if (shape == "逆Ｔ形(偏心)") return FootingShapeEnum.NunoTiH;
                else if (shape == "Ｌ形") return FootingShapeEnum.NunoL;
                else if (shape == "矩形") return FootingShapeEnum.NunoRect;
                else if (shape == "逆Ｔ形・ダブル") return FootingShapeEnum.NunoTi_W;
                else if (shape == "逆Ｔ形(偏心)・ダブル") return FootingShapeEnum.NunoTiH_W;
                else if (shape == "Ｌ形・ダブル") return FootingShapeEnum.NunoL_W;
                else if (shape == "矩形・ダブル") return FootingShapeEnum.NunoRect_W;
                else return FootingShapeEnum.Default;
            }
            else if (type == "べた基礎")
            {
                if (shape == "Ｌ形") return FootingShapeEnum.BetaL;
                else if (shape == "Ｉ形") return FootingShapeEnum.BetaI;
                else if (shape == "Ｉ形・段差有") return FootingShapeEnum.BetaId;
                else if (shape == "Ｌ形・立上り無し") return FootingShapeEnum.BetaLn;
                else if (shape == "Ｉ形・立上り無し") return FootingShapeEnum.BetaIn;
                else if (shape == "逆Ｌ形") return FootingShapeEnum.BetaLi;
                else if (shape == "逆Ｉ形") return FootingShapeEnum.BetaIi;
                else if (shape == "Ｌ形・ダブル") return FootingShapeEnum.BetaL_W;
                else if (shape == "Ｉ形・ダブル") return FootingShapeEnum.BetaI_W;
                else if (shape == "Ｉ形・段差有・ダブル") return FootingShapeEnum.BetaId_W;
                else if (shape == "Ｌ形・立上り無し・ダブル") return FootingShapeEnum.BetaLn_W;
                else if (shape == "Ｉ形・立上り無し・ダブル") return FootingShapeEnum.BetaIn_W;
                else if (shape == "逆Ｌ形・ダブル") return FootingShapeEnum.BetaLi_W;
                else if (shape == "逆Ｉ形・ダブル") return FootingShapeEnum.BetaIi_W;
                else return FootingShapeEnum.Default;
            }
            else//杭基礎
            {
                return FootingShapeEnum.Hoop;
            }
        }
        /// <summary>
        /// Reverse of the method above. A shape with no label comes back as an empty string.
        /// </summary>
        public static string GetShape(string type, FootingShapeEnum shape)
        {
            // Any type other than the two labels returns the one fixed label at the end, whatever
            // shape is passed.
            if (type == "布基礎")
            {
                if (shape == FootingShapeEnum.NunoTi) return "逆Ｔ形";
                else if (shape == FootingShapeEnum.NunoTiH) return "逆Ｔ形(偏心)";
                else if (shape == FootingShapeEnum.NunoL) return "Ｌ形";
                else if (shape == FootingShapeEnum.NunoRect) return "矩形";
                else if (shape == FootingShapeEnum.NunoTi_W) return "逆Ｔ形・ダブル";
                else if (shape == FootingShapeEnum.NunoTiH_W) return "逆Ｔ形(偏心)・ダブル";
                else if (shape == FootingShapeEnum.NunoL_W) return "Ｌ形・ダブル";
                else if (shape == FootingShapeEnum.NunoRect_W) return "矩形・ダブル";
                else return string.Empty;
            }
            else if (type == "べた基礎")
            {
                if (shape == FootingShapeEnum.BetaL) return "Ｌ形";
                else if (shape == FootingShapeEnum.BetaI) return "Ｉ形";
                else if (shape == FootingShapeEnum.BetaExt) return "跳出し";
                else if (shape == FootingShapeEnum.BetaLn) return "Ｌ形・立上り無し";
                else if (shape == FootingShapeEnum.BetaIn) return "Ｉ形・立上り無し";
                else if (shape == FootingShapeEnum.BetaId) return "Ｉ形・段差有";
                else if (shape == FootingShapeEnum.BetaLi) return "逆Ｌ形";
                else if (shape == FootingShapeEnum.BetaIi) return "逆Ｉ形";
                else if (shape == FootingShapeEnum.BetaL_W) return "Ｌ形・ダブル";
                else if (shape == FootingShapeEnum.BetaI_W) return "Ｉ形・ダブル";
                else if (shape == FootingShapeEnum.BetaLn_W) return "Ｌ形・立上り無し・ダブル";
                else if (shape == FootingShapeEnum.BetaIn_W) return "Ｉ形・立上り無し・ダブル";
                else if (shape == FootingShapeEnum.BetaId_W) return "Ｉ形・段差有・ダブル";
                else if (shape == FootingShapeEnum.BetaCanti_W) return "跳出し・ダブル";
                else if (shape == FootingShapeEnum.BetaLi_W) return "逆Ｌ形・ダブル";
                else if (shape == FootingShapeEnum.BetaIi_W) return "逆Ｉ形・ダブル";
                else return string.Empty;
            }
            else//杭基礎
            {
                return "かご形";
            }
        }
        public static int GetOrder(Footing fg)
        {
            if (fg.Shape == FootingShapeEnum.BetaL_W) return 0;
            else if (fg.Shape == FootingShapeEnum.BetaLi_W) return 1;
            else if (fg.Shape == FootingShapeEnum.BetaL) return 2;
            else if (fg.Shape == FootingShapeEnum.BetaLn) return 3;
            else if (fg.Shape == FootingShapeEnum.BetaLn_W) return 4;
            else if (fg.Shape == FootingShapeEnum.BetaLi) return 5;
            else if (fg.Shape == FootingShapeEnum.BetaI_W) return 6;
            else if (fg.Shape == FootingShapeEnum.BetaIi_W) return 7;
            else if (fg.Shape == FootingShapeEnum.BetaI) return 8;
            else if (fg.Shape == FootingShapeEnum.BetaIn) return 9;
            else if (fg.Shape == FootingShapeEnum.BetaIn_W) return 10;
            else if (fg.Shape == FootingShapeEnum.BetaId) return 11;
            else if (fg.Shape == FootingShapeEnum.BetaIi) return 12;
            else if (fg.Shape == FootingShapeEnum.NunoL_W) return 13;
            else if (fg.Shape == FootingShapeEnum.NunoTi_W) return 14;
            else if (fg.Shape == FootingShapeEnum.NunoTiH_W) return 15;
            else if (fg.Shape == FootingShapeEnum.NunoL) return 16;
            else if (fg.Shape == FootingShapeEnum.NunoTi) return 17;
            else if (fg.Shape == FootingShapeEnum.NunoTiH) return 18;
            else if (fg.Shape == FootingShapeEnum.NunoTn) return 19;
            else return 99;
        }
        /// <summary>
        /// Builds a new list on each call, so callers may change it freely. The six single sizes
        /// always come first. useMix adds five mixed pairs of neighbouring sizes, matching the
        /// mixed keys that GetBarArea and GetBarWeight recognise.
        /// </summary>
        public static List<string> GetBarList(bool useMix = false)//単径-径混
        {
            List<string> barList = [ "D10", "D13", "D16", "D19", "D22", "D25", ];
            if ( useMix == true )
            {
                barList.Add( "D10D13" );
                barList.Add( "D13D16" );
                barList.Add( "D16D19" );
                barList.Add( "D19D22" );
                barList.Add( "D22D25" );
            }
            return barList;
        }
        /// <summary>
        /// Total area of a bar group, in the units GetBarArea returns. Each part is either
        /// "count-bar", which gives count × area, or a bare bar, which counts once. For
        /// "2-D13+3-D16": 2 × 127 + 3 × 199 = 851. Unknown bar names add 0, and a count that is not
        /// an integer throws FormatException.
        /// </summary>
        public static float GetAt(string bar)//引数は文字列
        {
            float bararea = 0;
            string[] ary = bar.Split( ',' );
            // If both separators appear, the '+' split wins and the commas stay inside the parts.
            if ( bar.IndexOf( "+" ) != -1 ) ary = bar.Split( '+' );
            for (int i = 0; i < ary.Length; i++)
            {
                int m1 = ary[i].IndexOf( "-" );
                if ( m1 != -1 )
                {
                    // The text before the '-' is the count, so "2-D13" gives 2 with the key "D13".
                    int num = Convert.ToInt32( ary[i].Substring( 0, m1 ) );
                    string barKey = ary[i].Substring( m1 + 1 );
                    bararea += num * GetBarArea( barKey );
                }
                else
                {
                    string barKey = ary[i];
                    bararea += GetBarArea( barKey );
                }
            }
            return bararea;
        }
        /// <summary>
        /// Area per 1000 of length for a bar at a pitch: "D13@200" gives 1000 × 127 / 200 = 635.
        /// Without an '@' it returns 0. A pitch of 0 gives infinity from float division, and
        /// non-numeric pitch text throws.
        /// </summary>
        public static float GetSlabAt(string bar)
        {
            float barAt = 0;
            int m1 = bar.IndexOf( "@" );
            if ( m1 != -1 )
            {
                // GetBarArea strips the '@' part itself, so the full string is passed.
                float num = GetBarArea( bar );
                float pitch = Convert.ToSingle( bar.Substring( m1 + 1 ) );
                barAt = 1000 * num / pitch;
            }
            return barAt;
        }
        public static float GetBarArea(string bar)//径，@ピッチ付きの文字列も可
        {
            int m1 = bar.IndexOf( "@" );
            if ( m1 != -1 ) bar = bar.Substring( 0, m1 );
            switch (bar)
            {
                //単径
                case "D10": return 71.3f;
                case "D13": return 127;
                case "D16": return 199;
                case "D19": return 287;
                case "D22": return 387;
                case "D25": return 507;
                //径混
                case "D10D13": return 99.15f;
                // These four are integer expressions. Each pair sums to an even number, so the
                // results 163, 243, 337 and 447 are exact.
                case "D13D16": return ( 127 + 199 ) / 2;
                case "D16D19": return ( 199 + 287 ) / 2;
                case "D19D22": return ( 287 + 387 ) / 2;
                case "D22D25": return ( 387 + 507 ) / 2;
                default: return 0;
            }
        }
        /// <summary>
        /// Weight per unit length of a bar, keyed like GetBarArea. Mixed names average their two
        /// sizes, so D13D16 gives (0.995 + 1.560) / 2 = 1.2775; unknown names give 0.
        /// </summary>
        public static float GetBarWeight(string bar)//径，@ピッチ付きの文字列も可
        {
            int m1 = bar.IndexOf( "@" );
            if ( m1 != -1 ) bar = bar.Substring( 0, m1 );
            switch (bar)
            {
                //単径
                case "D10": return 0.560f;
                case "D13": return 0.995f;
                case "D16": return 1.560f;
                case "D19": return 2.250f;
                case "D22": return 3.040f;
                case "D25": return 3.980f;
                //径混
                case "D10D13": return ( 0.560f + 0.995f ) / 2;
                case "D13D16": return ( 0.995f + 1.560f ) / 2;
                case "D16D19": return ( 1.560f + 2.250f ) / 2;
                case "D19D22": return ( 2.250f + 3.040f ) / 2;
                case "D22D25": return ( 3.040f + 3.980f ) / 2;
                default: return 0;
            }
        }
        public static float GetBarDiameter(string bar)//径違いの文字列に対しては細い方から検定する
        {
            string[] ary = bar.Split( ',' );
            if ( bar.IndexOf( "+" ) != -1 ) ary = bar.Split( '+' );
            // GetSmallBar calls back into this method with single parts that hold no ',' or '+',
            // so the recursion stops after one level.
            if ( ary.Length > 1 ) bar = GetSmallBar( bar );

            int n = bar.IndexOf( "@" );
            if ( n != -1 ) bar = bar.Substring( 0, n );
            n = bar.IndexOf( "-" );
            if ( n != -1 ) bar = bar.Substring( n + 1 );
            // Searching from index 1 skips the leading 'D', so "D13D16" is cut to "D13".
            n = bar.Length > 1 ? bar.IndexOf( "D", 1 ) : -1;
            if ( n != -1 ) bar = bar.Substring( 0, n );
            // "D16" gives 16, "16" gives 16 and the mixed "D13D16" gives 13. A string of one character or less gives 0. Other
            // text throws in Convert.ToSingle.
            if ( bar.Length > 1 )
            {
                if ( bar.Substring( 0, 1 ) == "D" ) return Convert.ToSingle( bar.Substring( 1 ) );
                else return Convert.ToSingle( bar );
            }
            else return 0;
        }
        /// <summary>
        /// Names longer than three characters, such as "D13@200", "4-D16" or "D10D13", are reduced
        /// to "D" plus their diameter, so a mixed name takes the colour of its smaller size.
        /// Anything not among the six sizes returns Color.Black.
        /// </summary>
        public static Color GetBarColor(string bar)//径
        {
            string s = bar;
            if ( bar.Length > 3 )
            {
                float dia = FootingDesigner.Footing.GetBarDiameter( bar );
                // A value such as 13f formats as "13", so the rebuilt name matches the keys below.
                s = "D" + dia.ToString();
            }
            if (s == "D10") return Fd.ColorD10;
            else if (s == "D13") return Fd.ColorD13;
            else if (s == "D16") return Fd.ColorD16;
            else if (s == "D19") return Fd.ColorD19;
            else if (s == "D22") return Fd.ColorD22;
            else if (s == "D25") return Fd.ColorD25;
            else return Color.Black;
        }
        /// <summary>
        /// Text without ',' or '+' is returned unchanged. Otherwise each part loses its "count-"
        /// prefix, and the part with the smallest diameter is returned, with ties keeping the
        /// first. For "2-D16,3-D13" the result is "D13", without the count.
        /// </summary>
        public static string GetSmallBar(string bar)
        {
            if ( bar.IndexOf( "," ) == -1 && bar.IndexOf( "+" ) == -1 ) return bar;
            else
            {
                string re = string.Empty;
                // 999 starts above every listed size, so the first part with a smaller diameter
                // sets the choice. If no part reads below 999, the empty string is returned.
                float diameter =999f;
                string[] ary = bar.Split( ',' );
                if ( bar.IndexOf( "+" ) != -1 ) ary = bar.Split( '+' );
                for (int i = 0; i < ary.Length; i++)
                {
                    int n = ary[i].IndexOf( "-" );
                    // When there is no '-', n is −1, and Substring(0) keeps the whole part.
                    string s = ary[i].Substring( n + 1 );
                    float dia = FootingDesigner.Footing.GetBarDiameter( s );
                    if ( dia < diameter ) { re = s; diameter = dia; } 
                }
                return re;
            }
        }
        public static float GetBarMaxDiameter(string bar)//径
        {
            int n = bar.IndexOf( "@" );
            if ( n != -1 ) bar = bar.Substring( 0, n );
            switch (bar)
            {
                case "D10": return 11;
                case "D13": return 14;
                case "D16": return 18;
                case "D19": return 22;
                case "D22": return 25;
                case "D25": return 29;
                default:
                    if ( Microsoft.VisualBasic.Information.IsNumeric( bar ) )
                    {
                        return Convert.ToSingle( bar );
                    }
                    break;
            }
            return 0;
        }
        /// <summary>
        /// Perimeter per bar size. Unlike the lookups above, no '@' suffix is removed, so only the
        /// six exact names match and everything else gives 0.
        /// </summary>
        public static float GetBarCircLength(string bar)//周長
        {
            switch (bar)
            {
                case "D10": return 29.9f;
                case "D13": return 39.9f;
                case "D16": return 50;
                case "D19": return 60;
                case "D22": return 69.8f;
                case "D25": return 79.8f;
                default: return 0;
            }
        }
        #endregion
    }
}
