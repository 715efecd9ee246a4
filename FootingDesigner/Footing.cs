/*
 * Models one foundation beam span for footing design. It holds the span's plan geometry, section
 * dimensions, cover and bar specifications, acting loads, stress and section design results, and
 * settings for drawing its member diagram. The main constructor builds everything from a
 * LineObject in a fixed order: endpoints, name and length first, then a check against the Fd
 * outline that sets m_IsBottomOuter, then optional overrides from the line's Info dictionary, and
 * finally the derived stirrup shape and the empty load and stress lists. Project-wide settings
 * live in static properties shared by every instance, and several allowable stresses are
 * recomputed from Fc on each read. Dispose only drops the list references, and Start and End
 * return the endpoints ordered by X or Y.
 */
using System;
using System.Text;
using System.Drawing;
using System.Collections.Generic;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 基礎梁クラス
    /// </summary>
    public partial class Footing : System.IDisposable
    {
        /// <summary>
        /// The initializers in this block are the values an instance keeps when the LineObject
        /// given to the constructor has no matching Info entry. An instance made with the
        /// parameterless constructor keeps all of them, and also has null load lists, a null
        /// LineObject and a null Fd.
        /// </summary>
        string m_ClassName = "Footing";

        // 呼び出し元の Fd
        private Fd m_Fd = null;

        // findLines で使用するための基礎梁の LineObject
        private LineObject m_LObject = null;
            
        // findLines で使用するための基礎梁の PointObject
        private PointObject m_PObject = null;
            
        // 配列 ArrayList に対するインデックス
        private int m_Index = -1;

        // 始点
        private PointF m_Start = PointF.Empty;

        // 終点
        private PointF m_End = PointF.Empty;

        // 基礎梁の外面距離
        private float m_OuterDistance = 0;

        // 名称
        private string m_Name = string.Empty;

        // 位置
        private string m_Location = string.Empty;

        // 範囲
        private string m_Range = string.Empty;

        // 伏図の下側または左側
        private bool m_IsBottomOuter = true;

        // 長さ
        private float m_Length = 0;

        // 片持部の長さ
        private float m_CantiLength = 0;

        // ( 片持スラブ用 )
        private LineObject m_Canti = null;

        // 全梁長さに対する比
        private float m_LengthRatio = 1;

        // 全梁重量に対する比
        private float m_WeightRatio = 1;

        // 符号
        private string m_Code = string.Empty;

        // 種別
        private string m_Type = "べた基礎";

        // 形状
        private FootingShapeEnum m_Shape = FootingShapeEnum.BetaL;

        // 二段種別
        private bool m_IsDouble = false;

        // 片持種別
        private bool m_IsCanti = false;

        // 例外
        private bool m_Except = false;

        // 左側片持ち
        private bool m_IsLeftCanti = false;

        // 巾
        private float m_b = 150;

        // 二段梁巾
        private float m_bDouble = 270;

        // 二段梁壁内寸法
        private float m_bo = 75;

        // せい
        private float m_h1 = 400;

        // 基礎梁天端からスラブ床までの寸法
        private float m_h2 = 300;

        // スラブ床からスラブ天端までの寸法
        private float m_h3 = 150;

        // 基礎梁天端の下がり寸法
        private float m_dh = 0;

        // 壁下部分の増し巾の初期値
        private float m_BStart = 450;

        // 床下部分の増し巾の初期値
        private float m_BuStart = 300;

        // 壁下部分の増し巾の増分値
        private float m_BIncrement = 50;

        // 床下部分の増し巾の増分値
        private float m_BuIncrement = 50;

        // 壁下出隅寸法
        private float m_Bo = 225;

        // 壁下小梁隅寸法
        private float m_Bs = 150;

        // 壁下中間梁寸法 ( 1 )
        private float m_B1 = 150;

        // 壁下中間梁寸法 ( 2 )
        private float m_B2 = 150;

        // 壁下増し巾
        private float m_B = 450;

        // べた基礎天端上部の下がり
        private float m_t = 180;

        // スラブ床下寸法
        private float m_DeltaS = 50;

        // ##################################################################
        // #
        // #   S09_梁・直接基礎           かぶり厚さと鉄筋の設計centerの設定
        // #
        // ##################################################################

        // 基礎梁と接するスラブの上端筋までのかぶり厚さの 最小値
        private float m_kt = 50;

        // 基礎べた盤の下端から最下段鉄筋までのかぶり厚さの 最小値
        private float m_kb = 70;

        // 基礎梁側面から補強筋までのかぶり厚さの最小値
        private float m_kl = 60;

        // 土に接する基礎梁の上端筋までかぶり厚さの配分
        private float m_ct1 = 76;

        // 土に接する基礎梁の下端筋までかぶり厚さの配分
        private float m_cb1 = 88;

        // 建物内部で基礎梁の上端筋までかぶり厚さの配分
        private float m_ct2 = 96;

        // 建物内部で基礎梁の下端筋までかぶり厚さの配分
        private float m_cb2 = 108;

        // 基礎梁の補強筋までかぶり厚さの配分
        private float m_cl = 70;

        // 断面設計用のかぶり厚さ
        private float m_cx = 70;
        /// <summary>
        /// 上端補強筋
        /// </summary>
        private string m_UpperMainBar = string.Empty;

        /// <summary>
        /// 下端補強筋
        /// </summary>
        private string m_LowerMainBar = string.Empty;

        /// <summary>
        /// 中段筋
        /// </summary>
        private string m_MidBar = "D10";

        /// <summary>
        /// スターラップ筋
        /// </summary>
        private string m_Stirrup = "D10";

        /// <summary>
        /// 基礎梁布筋
        /// </summary>
        private string m_BaseBar = "D10";

        /// <summary>
        /// 梁貫通補強筋
        /// </summary>
        private string m_TransmitBar = "2-D10";

        /// <summary>
        /// Stirrup 全長
        /// </summary>
        private float m_StirrupLength = 0;

        /// <summary>
        /// 基礎梁布筋全長
        /// </summary>
        private float m_BaseBarLength = 0;

        /// <summary>
        /// 直接基礎荷重負担巾
        /// </summary>
        private float m_LoadShareWidth = 0;

        /// <summary>
        /// 基礎換気口孔の有無
        /// </summary>
        private bool m_IsVentHole = false;

        /// <summary>
        /// スターラップ筋の形状
        /// </summary>
        private LinearBarShapeEnum m_StirrupShape = LinearBarShapeEnum.I;

        /// <summary>
        /// 基礎梁布筋の形状
        /// </summary>
        private LinearBarShapeEnum m_BaseBarShape = LinearBarShapeEnum.Y;

        /// <summary>
        /// 両端末端の状態
        /// </summary>
        private FootingEndEnum m_LeftEnd = FootingEndEnum.Default;
        /// <summary>
        /// Right-end counterpart of m_LeftEnd, which the summary above covers as well. Both ends
        /// start at Default, and the constructor does not change either of them.
        /// </summary>
        private FootingEndEnum m_RightEnd = FootingEndEnum.Default;

        /// <summary>
        /// 左側と交差する梁
        /// </summary>
        private Footing m_LeftCrossFooting = null;

        /// <summary>
        /// 右側と交差する梁
        /// </summary>
        private Footing m_RightCrossFooting = null;

        // ##################################################################
        // #
        // #    S09_梁・直接基礎           地中梁の応力設計
        // #
        // ##################################################################

        // 梁に作用する壁
        private List<Wall> m_Walls = null;

        // 梁に作用する柱
        private List<Column> m_Columns = null;

        // 梁に作用する鉛直荷重
        private List<float> m_Nl = null;

        // 梁に作用する床荷重
        private List<float[]> m_FloorLoad = null;

        // 梁に設けられている開口
        private List<Opening> m_Openings = null;

        // 梁に設けられている換気口
        private List<VentHole> m_VentHoles = null;

        // 長期圧比
        private float m_GpLong = 0;

        // 短期圧比
        private float m_GpShort = 0;
        /// <summary>
        /// スパン内の荷重分布
        /// </summary>
        private List<DistributedLoad> m_DsLoad = null;

        // スパン内の集中荷重
        private List<ConcentratedLoad> m_CnLoad = null;

        // ##################################################################
        // #
        // #   T08_建物配置図と主要構造部
        // #
        // ##################################################################

        // 梁端部の正応力度ベース
        private float m_SigmaE = 0;

        // スパン内部の正応力度ベース
        private float m_SigmaA = 0;

        // 単位長さあたりの地中梁の一部の自重
        private float m_Wh = 0;

        // 基礎梁締め部断面寸法
        private float m_Zxy = 0;

        /// <summary>
        /// Starts at zero like the other per-unit values in this block, and the constructor does
        /// not assign it.
        /// </summary>
        private float m_wb = 0;
        /// <summary>
        /// 単位面積あたりの地中梁の面荷重
        /// </summary>
        private List<BeamStress> m_MhPlus = null;

        /// <summary>
        /// 単位面積あたりの地中梁の面荷重
        /// </summary>
        private List<BeamStress> m_MhMinus = null;
        /// <summary>
        /// 長辺方向の地中梁の曲げモーメント
        /// </summary>
        private float m_BeamMLupper = 0;

        /// <summary>
        /// 長辺方向の地中梁の曲げモーメント
        /// </summary>
        private float m_BeamMLlower = 0;
        // 長辺方向の地中梁のせん断力
        private float m_BeamQL = 0;
        /// <summary>
        /// 短辺方向の地中梁の曲げモーメント
        /// </summary>
        private float m_BeamMSupper = 0;

        /// <summary>
        /// 短辺方向の地中梁の曲げモーメント
        /// </summary>
        private float m_BeamMSlower = 0;
        // 短辺方向の地中梁のせん断力
        private float m_BeamQS = 0;
        /// <summary>
        /// 偏心スパン
        /// </summary>
        private Footing m_EccentricFooting = null;

        // 偏心スパン寸法
        private float m_EccLength = 0;

        // 変換前の偏心スパン寸法
        private float m_EccLength0 = 0;
        // 偏心スパン断面寸法
        private float m_EccT = 0;

        // 変換前の偏心スパン断面寸法
        private float m_EccT0 = 0;

        // 偏心スパン荷重
        private float m_EccQ = 0;
        // 変換前の偏心スパン荷重
        private float m_EccQ0 = 0;

        // 偏心割合
        private float m_EccRatio = 0;

        // ##################################################################
        // #
        // #          断面図で使用する荷重で　梁に作用する荷重
        // #
        // ##################################################################
        // 梁端部曲げモーメントを梁巾と梁せいで割った値
        private float m_Mn = 0;

        // 最大スパン 合成荷重計算のときに使う
        private float m_MaxSpan = 0;


        // ##################################################################
        // #
        // #          梁の設計 - 断面算定用の単位の定義
        // #
        // ##################################################################
        // 上面筋の梁応力度
        private float m_BeamUpperJ = 0;

        // 下面筋の梁応力度
        private float m_BeamLowerJ = 0;

        // 上面筋の補強筋考慮前の梁応力度
        private float m_BeamUpperAtlOrigin = 0;

        // 下面筋の補強筋考慮前の梁応力度
        private float m_BeamLowerAtlOrigin = 0;

        // 上面筋の主筋によりあたる梁応力度
        private float m_BeamUpperAtl = 0;
        // 上面筋の補強筋によりあたる梁応力度
        private float m_BeamUpperAts = 0;

        // 下面筋の主筋によりあたる梁応力度
        private float m_BeamLowerAtl = 0;

        // 下面筋の補強筋によりあたる梁応力度
        private float m_BeamLowerAts = 0;

        // 上面筋の梁応力度の最小値
        private float m_BeamUpperAtMin = 0;

        // 下面筋の梁応力度の最小値
        private float m_BeamLowerAtMin = 0;

        // 主筋の梁応力度の読み替え
        private float m_Alpha = 1;
        /// <summary>
        /// 主筋の付着割裂
        /// </summary>
        private float m_bjafsL = 0;
        /// <summary>
        /// 主筋の付着割裂
        /// </summary>
        private float m_bjafsS = 0;
        /// <summary>
        /// 上面筋のせん断
        /// </summary>
        private float m_pwL = 0;
        /// <summary>
        /// 下面筋のせん断
        /// </summary>
        private float m_pwS = 0;
        /// <summary>
        /// スターラップの主筋荷重分担分による梁の応力度
        /// </summary>
        private float m_BeamStirrupAtl = 0;

        /// <summary>
        /// スターラップの貫通補強筋荷重分担分による梁の応力度
        /// </summary>
        private float m_BeamStirrupAts = 0;

        // 上面筋の梁の応力度
        private float m_BeamUpperAt = 0;

        // 下面筋の梁の応力度
        private float m_BeamLowerAt = 0;

        // スターラップの梁の応力度
        private float m_BeamStirrupAt = 0;

        // ##################################################################
        // #
        // #     基礎の設計
        // #
        // ##################################################################
        /// <summary>
        /// 基礎底面の反力度の長辺
        /// </summary>
        private float m_BaseSigmaL = 0;

        /// <summary>
        /// 基礎底面の反力度の短辺
        /// </summary>
        private float m_BaseSigmaS = 0;

        /// <summary>
        /// 基礎の長辺曲げモーメント
        /// </summary>
        private float m_BaseML = 0;

        /// <summary>
        /// 基礎の長辺せん断力
        /// </summary>
        private float m_BaseQL = 0;

        /// <summary>
        /// 基礎の短辺曲げモーメント
        /// </summary>
        private float m_BaseMS = 0;
        /// <summary>
        /// 基礎の短辺せん断力
        /// </summary>
        private float m_BaseQS = 0;
        // 基礎の応力
        private float m_BaseJ = 0;

        // 主筋によるあたる応力
        private float m_BaseAtl = 0;

        // 基礎によりあたる応力
        private float m_BaseAts = 0;

        // 単位を元に戻した主筋によるあたる応力
        private float m_BaseAt = 0;

        // 割れを防止する鉄筋で主筋荷重分担分に該当する応力
        private float m_BaseCll = 0;

        // 割れを防止する鉄筋で基礎に該当する応力
        private float m_BaseCls = 0;

        // 単位を元に戻した割れを防止する鉄筋で主筋荷重分担分に該当する応力
        private float m_BaseCl = 0;

        // Atを考慮に入れた配力筋のピッチ
        private float m_BasePitchByAt = 0;

        // Clを考慮に入れた配力筋のピッチ
        private float m_BasePitchByCl = 0;

        // ##################################################################
        // #
        // #              S09_梁・直接基礎           梁の最終応力
        // #
        // ##################################################################
        /// <summary>
        /// 左の端部が隣接スパンを負担できる正曲げモーメント
        /// </summary>
        private float m_MtotalLeftPlus = 0;
        /// <summary>
        /// 右の端部が隣接スパンを負担できる正曲げモーメント
        /// </summary>
        private float m_MtotalRightPlus = 0;
        /// <summary>
        /// 左の端部が隣接スパンを負担できる負曲げモーメント
        /// </summary>
        private float m_MtotalLeftMinus = 0;
        /// <summary>
        /// 右の端部が隣接スパンを負担できる負曲げモーメント
        /// </summary>
        private float m_MtotalRightMinus = 0;

        /// <summary>
        /// 梁の全長
        /// </summary>
        private float m_TotalLength = 0;

        /// <summary>
        /// 梁の左端が隣スパンの支点負担分をもてるため支点間空長の増分で
        /// </summary>
        private float m_RleftPlus = 0;

        /// <summary>
        /// 梁の右端が隣スパンの支点負担分をもてるため支点間空長の増分で
        /// </summary>
        private float m_RrightPlus = 0;

        /// <summary>
        /// 梁の左端が隣スパンの支点負担分をもてるため支点間空長の増分で
        /// </summary>
        private float m_RleftMinus = 0;

        /// <summary>
        /// 梁の右端が隣スパンの支点負担分をもてるため支点間空長の増分で
        /// </summary>
        private float m_RrightMinus = 0;
        // 平均空長
        private string[] m_Parray = null;

        // 荷重集計
        private float[] m_QarrayPlus = null;

        // モーメント集計
        private float[] m_MarrayPlus = null;

        // 荷重集計
        private float[] m_QarrayMinus = null;

        // モーメント集計
        private float[] m_MarrayMinus = null;
        // ##################################################################
        // #
        // #  グリッドモードで一般配筋表を採用する場合の入力
        // #
        // ##################################################################
        /// <summary>
        /// 主筋長方向
        /// </summary>
        private string m_MainBarLong = string.Empty;

        /// <summary>
        /// 主筋短方向
        /// </summary>
        private string m_MainBarShort = string.Empty;

        /// <summary>
        /// 一般配筋表からの採用箇所
        /// </summary>
        private string m_SpanTableLocation = string.Empty;

        /// <summary>
        /// 長辺方向の基礎スパン長
        /// </summary>
        private float m_SpanL = 0;

        /// <summary>
        /// 短辺方向の基礎スパン長
        /// </summary>
        private float m_SpanS = 0;

        /// <summary>
        /// 構造計算の結果
        /// </summary>
        private Lambda m_Lambda = null;

        /// <summary>
        /// 梁の種別
        /// </summary>
        private string m_BeamType = string.Empty;

        /// <summary>
        /// Lambda に含ませる梁情報
        /// </summary>
        private float m_Nr = 0;

        /// <summary>
        /// Lambda に含ませる梁情報
        /// </summary>
        private float m_Nc = 0;

        /// <summary>
        /// Lambda に含ませる梁情報
        /// </summary>
        private float m_Lw = 0;

        /// <summary>
        /// Lambda に含ませる梁情報
        /// </summary>
        private float m_Rgk = 0;

        /// <summary>
        /// Lambda に含ませる梁情報
        /// </summary>
        private string[] m_BeamParameter = null;

        /// <summary>
        /// Lambda に含ませる梁情報
        /// </summary>
        private string[] m_BaseParameter = null;

        /// <summary>
        /// 基礎部材図を描画するための Drawing
        /// </summary>
        private Drawing m_Drawing = null;

        /// <summary>
        /// 基礎部材図を描画するための原点座標
        /// </summary>
        private PointF m_Origin = PointF.Empty;

        /// <summary>
        /// 基礎部材図を描画するためのレイヤ名
        /// </summary>
        private string m_Layer = DxfLayerEnum.FOOTING.ToString();

        /// <summary>
        /// 基礎部材図を描画するための線種
        /// </summary>
        private string m_LineType = LineTypeEnum.CONTINUOUS.ToString();

        /// <summary>
        /// 基礎部材図を描画するための文字スタイル
        /// </summary>
        private string m_TextStyle = "2.5x2.5";

        /// <summary>
        /// 基礎部材図を描画するための文字高さ
        /// </summary>
        private float m_TextHeight = 2.5f;

        /// <summary>
        /// 基礎部材図を描画するための文字列
        /// </summary>
        private StringBuilder m_Result = new StringBuilder();

        /// <summary>
        /// すでに計算済みかどうか
        /// </summary>
        private bool m_Done = false;

        #region New, Dispose メソッド

        /// <summary>
        /// コンストラクタ
        /// </summary>

        public Footing() { }

        /// <summary>
        /// New メソッド
        /// ========================
        /// 基礎梁 Footing クラスのコンストラクタ
        /// </summary>
        /// <param name="fd">Fd クラス</param>
        /// <param name="dp">DrawingPanel</param>
        /// <param name="footing">基礎 LineObject</param>
        public Footing(Fd fd, DrawingPanel dp, LineObject footing)
        {
            // The Fd reference must be stored before the outline lookup and the span table check
            // further down, because both call through m_Fd. A null fd therefore throws at the
            // GetOutline call.
            m_Fd = fd;
            // Every later step reads from this line object, so a null footing argument fails on
            // the next line with a NullReferenceException.
            m_LObject = footing;
            // The raw Left and Right points are stored as given. The Start and End properties
            // reorder them by coordinate when read, while Sx, Sy, Ex and Ey return them unordered.
            m_Start = m_LObject.Left;
            m_End = m_LObject.Right;
            m_Name = m_LObject.Name;
            // Location and range text are computed once here by static Fd helpers. They do not
            // follow later changes to the line or to points set through Start and End.
            m_Location = Fd.GetLineLocation(dp, m_LObject, false);
            m_Range = Fd.GetLineRange(dp, m_LObject, false);
            // The length is also captured once. The Length setter can replace it later without any
            // change to the endpoints.
            m_Length = m_LObject.GetLength();

            // 基礎梁線分がFdの外周線上にあるかどうかの判定 ( 伏図上の下辺または左辺 )
            PolygonLocationEnum loc = PolygonLocationEnum.Bottom;
            // The fallback side follows the line's direction: Bottom for a horizontal beam and
            // Left for any other. This makes m_IsBottomOuter true whenever no outline is
            // available.
            if (!m_LObject.IsHorizontal) loc = PolygonLocationEnum.Left;
            // GetOutline may return null; in that case the fallback side set above is kept.
            PolygonObject outline = m_Fd.GetOutline(dp);
            if (outline != null)
            {
                PolygonLocationEnum result = outline.GetLocation(m_LObject.MidPoint);
                // The negated IndexOf test means the outline's answer replaces the fallback only
                // when its enum name contains "Side". Any other answer is ignored.
                if (!(result.ToString().IndexOf("Side") == -1)) loc = result;
            }
            // A name containing "Side" can never be Bottom or Left, so the flag is false exactly
            // when an outline exists and reports a "Side" location for the midpoint, and true
            // otherwise. Example: a vertical beam with no outline keeps Left and gets true; with
            // an outline reporting a "Side" location it gets false.
            m_IsBottomOuter = (loc == PolygonLocationEnum.Bottom || loc == PolygonLocationEnum.Left);

            // Each Info entry is optional; a missing key leaves the field initializer's default in
            // place. Code and Type are taken as text through ToString, so any stored object is
            // accepted.
            if (m_LObject.Info.ContainsKey("Code")) m_Code = m_LObject.Info["Code"].ToString();
            if (m_LObject.Info.ContainsKey("Type")) m_Type = m_LObject.Info["Type"].ToString();
            if (m_LObject.Info.ContainsKey("Shape"))
            {
                // Enum.Parse matches the stored text against FootingShapeEnum member names
                // case-sensitively. It throws ArgumentException for text that matches none, so a
                // bad Shape entry aborts construction.
                m_Shape = (FootingShapeEnum)(Enum.Parse(typeof(FootingShapeEnum), m_LObject.Info["Shape"].ToString()));
                // Shapes whose name contains "_W" are treated as two-step beams. Without a Shape
                // entry, the BetaL default leaves m_IsDouble false.
                m_IsDouble = (!(m_Shape.ToString().IndexOf("_W") == -1));
            }
            // Only the presence of these keys matters; their values are never read. An entry whose
            // value is false still sets the flag.
            m_IsCanti = m_LObject.Info.ContainsKey("IsCanti");
            m_Except = m_LObject.Info.ContainsKey("Except");
            // Convert.ToSingle parses text with the current culture. It throws FormatException for
            // non-numeric text, so a bad entry in any of these unguarded numeric keys aborts
            // construction. A key present with a null value yields 0 rather than keeping the
            // default.
            if (m_LObject.Info.ContainsKey("b")) m_b = Convert.ToSingle(m_LObject.Info["b"]);
            if (m_LObject.Info.ContainsKey("h1")) m_h1 = Convert.ToSingle(m_LObject.Info["h1"]);
            if (m_LObject.Info.ContainsKey("h2")) m_h2 = Convert.ToSingle(m_LObject.Info["h2"]);
            if (m_LObject.Info.ContainsKey("h3")) m_h3 = Convert.ToSingle(m_LObject.Info["h3"]);
            if (m_LObject.Info.ContainsKey("dh")) m_dh = Convert.ToSingle(m_LObject.Info["dh"]);
            if (m_LObject.Info.ContainsKey("BStart")) m_BStart = Convert.ToSingle(m_LObject.Info["BStart"]);
            if (m_LObject.Info.ContainsKey("BIncrement")) m_BIncrement = Convert.ToSingle(m_LObject.Info["BIncrement"]);
            // B is the only numeric entry guarded by Information.IsNumeric. Non-numeric text in B
            // is skipped without an exception, and the 450 default stays.
            if (m_LObject.Info.ContainsKey("B") && Information.IsNumeric(m_LObject.Info["B"])) m_B = Convert.ToSingle(m_LObject.Info["B"]);
            if (m_LObject.Info.ContainsKey("B1")) m_B1 = Convert.ToSingle(m_LObject.Info["B1"]);
            if (m_LObject.Info.ContainsKey("B2")) m_B2 = Convert.ToSingle(m_LObject.Info["B2"]);
            if (m_LObject.Info.ContainsKey("t")) m_t = Convert.ToSingle(m_LObject.Info["t"]);
            if (m_LObject.Info.ContainsKey("DeltaS")) m_DeltaS = Convert.ToSingle(m_LObject.Info["DeltaS"]);
            // The ct and cb entries are kept as text, not converted to numbers like the dimensions
            // above.
            if (m_LObject.Info.ContainsKey("ct")) ctString = m_LObject.Info["ct"].ToString();
            if (m_LObject.Info.ContainsKey("cb")) cbString = m_LObject.Info["cb"].ToString();

            // 鉄筋
            if (m_LObject.Info.ContainsKey("UpperMainBar")) m_UpperMainBar = m_LObject.Info["UpperMainBar"].ToString();
            if (m_LObject.Info.ContainsKey("LowerMainBar")) m_LowerMainBar = m_LObject.Info["LowerMainBar"].ToString();
            // Unlike Stirrup and BaseBar, a missing MidBar entry clears the field to an empty
            // string. The "D10" initializer therefore survives only in instances made with the
            // parameterless constructor.
            if (m_LObject.Info.ContainsKey("MidBar")) m_MidBar = m_LObject.Info["MidBar"].ToString(); else m_MidBar = string.Empty;
            if (m_LObject.Info.ContainsKey("Stirrup")) m_Stirrup = m_LObject.Info["Stirrup"].ToString();
            // TransmitBar follows the same rule: without an entry, the "2-D10" initializer is
            // replaced by an empty string.
            if (m_LObject.Info.ContainsKey("TransmitBar")) m_TransmitBar = m_LObject.Info["TransmitBar"].ToString(); else m_TransmitBar = string.Empty;
            if (m_LObject.Info.ContainsKey("BaseBar")) m_BaseBar = m_LObject.Info["BaseBar"].ToString();

            // 鉄筋全長
            if (m_LObject.Info.ContainsKey("StirrupLength")) m_StirrupLength = Convert.ToSingle(m_LObject.Info["StirrupLength"]); else m_StirrupLength = GetStirrupLength();
            // BaseBarLength follows the same rule: a stored value wins, otherwise GetBaseBarLength
            // is called at this point.
            if (m_LObject.Info.ContainsKey("BaseBarLength")) m_BaseBarLength = Convert.ToSingle(m_LObject.Info["BaseBarLength"]); else m_BaseBarLength = GetBaseBarLength();

            // 鉄筋の形状
            if (m_Shape == FootingShapeEnum.BetaL) m_StirrupShape = LinearBarShapeEnum.R;
            else if (!(m_Shape.ToString().IndexOf("_W") == -1)) m_StirrupShape = LinearBarShapeEnum.H; // 二段梁
            else m_StirrupShape = LinearBarShapeEnum.I;

            // 配置図の一般配筋表を採用する場合
            if (m_Fd.UseSpanTable) m_SpanTableLocation = m_Fd.GetFootingLocation(dp, m_LObject);

            // ##################################################################
            // #
            // #   S09_梁・直接基礎           地中梁の応力設計
            // #
            // ##################################################################
            m_Walls = new List<Wall>();
            m_Columns = new List<Column>();
            m_Nl = new List<float>();
            m_Openings = new List<Opening>();
            m_VentHoles = new List<VentHole>();
            m_DsLoad = new List<DistributedLoad>();
            m_CnLoad = new List<ConcentratedLoad>();
            m_MhPlus = new List<BeamStress>();
            m_MhMinus = new List<BeamStress>();

            // Floor loads are kept as float arrays, one array per entry in the list.
            m_FloorLoad = new List<float[]>();
        }

        /// <summary>
        /// Dispose メソッド
        /// =========================
        /// 基礎梁 Footing クラスの終了処理
        /// </summary>
        public void Dispose()
        {
            // ##################################################################
            // #
            // #   S09_梁・直接基礎           地中梁の応力設計
            // #           
            // ##################################################################

            m_Walls = null;
            m_Columns = null;
            m_Nl = null;
            m_Openings = null;
            m_VentHoles = null;
            m_DsLoad = null;
            m_CnLoad = null;
            m_MhPlus = null;
            m_MhMinus = null;

            m_FloorLoad = null;
        }

        #endregion

        #region Shared プロパティ

        /// <summary>
        /// 計算範囲
        /// </summary>
        public static CalcRangeEnum CalcRange
        {
            // This property is static, so one value serves every Footing at once. It and the other
            // plain static properties below store whatever they are given, with no range or
            // consistency check.
            get { return m_CalcRange; }
            set { m_CalcRange = value; }
        }

        /// <summary>
        /// 外周または最下階基礎梁の構造条件
        /// </summary>
        public static FootingEndStatusEnum OuterEnd
        {
            // Changing a shared setting such as this one between runs affects every footing,
            // including those already constructed.
            get { return m_OuterEnd; }
            set { m_OuterEnd = value; }
        }

        /// <summary>
        /// 直接基礎の計算荷重
        /// </summary>
        public static FootingLoadEnum DesignLoad
        {
            // The design load choice is a single shared enum value; no instance keeps its own
            // copy.
            get { return m_DesignLoad; }
            set { m_DesignLoad = value; }
        }

        /// <summary>
        /// 単一スパンの各端部応力率
        /// </summary>
        public static SingleSpanStressEnum SingleSpanStress
        {
            get { return m_SingleSpanStress; }
            set { m_SingleSpanStress = value; }
        }

        /// <summary>
        /// 多スパンの各端部応力率
        /// </summary>
        public static MultiSpanStressEnum MultiSpanStress
        {
            get { return m_MultiSpanStress; }
            set { m_MultiSpanStress = value; }
        }

        /// <summary>
        /// α : 長期を基準に短期があふれていないかの係数
        /// </summary>
        public static float AlphaMax
        {
            get { return m_AlphaMax; }
            set { m_AlphaMax = value; }
        }

        /// <summary>
        /// 土質
        /// </summary>
        public static string SoilType
        {
            get { return m_SoilType; }
            set { m_SoilType = value; }
        }

        /// <summary>
        /// 基礎形式
        /// </summary>
        public static string FootingType
        {
            get { return m_FootingType; }
            set { m_FootingType = value; }
        }

        /// <summary>
        /// 地盤が負担できる最大荷重度
        /// </summary>
        public static float SoilCapacity
        {
            // The soil capacity is one shared float that every footing reads through this
            // property.
            get { return m_SoilCapacity; }
            set { m_SoilCapacity = value; }
        }

        /// <summary>
        /// 基準高さ
        /// </summary>
        public static float StandardHeight
        {
            get { return m_StandardHeight; }
            set { m_StandardHeight = value; }
        }

        /// <summary>
        /// 工法に応じた拘束力の規定
        /// </summary>
        public static float StandardDepth
        {
            get { return m_StandardDepth; }
            set { m_StandardDepth = value; }
        }

        /// <summary>
        /// 区画用スラブ 天端
        /// </summary>
        public static float StandardSlabLevel
        {
            get { return m_StandardSlabLevel; }
            set { m_StandardSlabLevel = value; }
        }

        /// <summary>
        /// スラブ厚 床
        /// </summary>
        public static float StandardSlabThickness
        {
            get { return m_StandardSlabThickness; }
            set { m_StandardSlabThickness = value; }
        }

        /// <summary>
        /// べた基礎スラブ厚
        /// </summary>
        public static float StandardBaseThickness
        {
            get { return m_StandardBaseThickness; }
            set { m_StandardBaseThickness = value; }
        }

        /// <summary>
        /// 基礎換気口のサイズ
        /// </summary>
        public static SizeF StandardVentHoleSize
        {
            get { return m_StandardVentHoleSize; }
            set { m_StandardVentHoleSize = value; }
        }

        /// <summary>
        /// 捨てコン厚
        /// </summary>
        public static float LevelingConcreteThickness
        {
            get { return m_LevelingConcreteThickness; }
            set { m_LevelingConcreteThickness = value; }
        }

        /// <summary>
        /// 捨てコン選定基準 - 建物外側の張り出し巾
        /// </summary>
        public static float LevelingConcreteExtLength
        {
            get { return m_LevelingConcreteExtLength; }
            set { m_LevelingConcreteExtLength = value; }
        }

        /// <summary>
        /// 基礎の下に根石がある場合の断熱効果を考慮したコンクリートの厚み
        /// </summary>
        public static float CobbleStoneThickness
        {
            get { return m_CobbleStoneThickness; }
            set { m_CobbleStoneThickness = value; }
        }

        /// <summary>
        /// コンクリートの強度
        /// </summary>
        public static string ConcreteType
        {
            get { return m_ConcreteType; }
            set { m_ConcreteType = value; }
        }

        /// <summary>
        /// コンクリートの設計基準強度
        /// </summary>
        public static float Fc
        {
            // Fc feeds Fcl, Fcs, Fsl, Fss, falU, fasU, falL and fasL, which are recomputed on
            // every read, so setting Fc changes all of them at once. With Fc at zero each of them
            // comes out zero, because every minimum includes a term proportional to Fc.
            get { return m_Fc; }
            set { m_Fc = value; }
        }

        /// <summary>
        /// 長期圧縮力作用時の許容応力度
        /// </summary>
        public static float Fcl
        {
            // Read-only, one third of Fc. Example: Fc 24 gives 8, so Fcs then gives 16.
            get { return Fc / 3; }
        }

        /// <summary>
        /// 短期圧縮力作用時の許容応力度
        /// </summary>
        public static float Fcs
        {
            // Twice Fcl, which is two thirds of Fc.
            get { return 2 * Fcl; }
        }

        /// <summary>
        /// コンクリートの長期許容せん断応力度
        /// </summary>
        public static float Fsl
        {
            get
            {
                // Returns the smaller of Fc/30 and 0.49 + Fc/100. The two lines meet at Fc 21,
                // where both are 0.7 within float rounding, and a tie returns f2. Example: Fc 18
                // gives 0.6 from f1, and Fc 24 gives 0.73 from f2.
                float f1 = Fc / 30f;
                float f2 = 0.49f + Fc / 100f;
                if (f1 < f2)
                    return f1;
                else
                    return f2;
            }
        }

        /// <summary>
        /// コンクリートの短期許容せん断応力度
        /// </summary>
        public static float Fss
        {
            // 1.5 times Fsl; Fc 24 gives about 1.095.
            get { return 1.5f * Fsl; }
        }

        /// <summary>
        /// 通常採用される D10 の長期強度と短期強度
        /// </summary>
        public static string SmallBar
        {
            // The bar grade text is stored on its own. It does not update ftlSmall or ftsSmall,
            // and they do not update it.
            get { return m_SmallBar; }
            set { m_SmallBar = value; }
        }

        /// <summary>
        /// 通常採用される D13、16 の長期強度と短期強度
        /// </summary>
        public static string LargeBar
        {
            get { return m_LargeBar; }
            set { m_LargeBar = value; }
        }

        /// <summary>
        /// ftlsmall
        /// </summary>
        public static float ftlSmall
        {
            // The four ft values are plain stored floats. They are not derived from SmallBar or
            // LargeBar anywhere in this code.
            get { return m_ftlSmall; }
            set { m_ftlSmall = value; }
        }

        /// <summary>
        /// ftssmall
        /// </summary>
        public static float ftsSmall
        {
            get { return m_ftsSmall; }
            set { m_ftsSmall = value; }
        }

        /// <summary>
        /// ftllarge
        /// </summary>
        public static float ftlLarge
        {
            get { return m_ftlLarge; }
            set { m_ftlLarge = value; }
        }

        /// <summary>
        /// ftslarge
        /// </summary>
        public static float ftsLarge
        {
            get { return m_ftsLarge; }
            set { m_ftsLarge = value; }
        }

        /// <summary>
        /// 上端筋の長期許容付着応力度
        /// </summary>
        public static float falU
        {
            get
            {
                // Returns the smaller of Fc/15 and 0.9 + 0.026666667 times Fc (about 2/75 of Fc).
                // The lines cross at Fc 22.5. Example: Fc 21 gives 1.4 from f1, and Fc 24 gives
                // 1.54 from f2.
                float f1 = Fc / 15f;
                float f2 = 0.9f + 0.026666667f * Fc;
                if (f1 < f2)
                    return f1;
                else
                    return f2;
            }
        }

        /// <summary>
        /// 上端筋の短期許容付着応力度
        /// </summary>
        public static float fasU
        {
            // 1.5 times falU; Fc 24 gives about 2.31.
            get { return 1.5f * falU; }
        }

        /// <summary>
        /// 下端筋の長期許容付着応力度
        /// </summary>
        public static float falL
        {
            get
            {
                // Returns the smaller of Fc/10 and 1.35 + 0.04 times Fc, which also cross at Fc
                // 22.5. Each term is 1.5 times the matching term of falU, so for any Fc this
                // equals 1.5 times falU. Example: Fc 21 gives 2.1 from f1, and Fc 24 gives 2.31
                // from f2.
                float f1 = Fc / 10f;
                float f2 = 1.35f + 0.04f * Fc;
                if (f1 < f2)
                    return f1;
                else
                    return f2;
            }
        }

        /// <summary>
        /// 下端筋の短期許容付着応力度
        /// </summary>
        public static float fasL
        {
            // 1.5 times falL; Fc 24 gives about 3.465.
            get { return 1.5f * falL; }
        }

        /// <summary>
        /// RCの単位体積重量 ( Kg/m&#179; )
        /// </summary>
        public static float SgRc
        {
            get { return m_SgRc; }
            set { m_SgRc = value; }
        }

        /// <summary>
        /// コンクリートの単位体積重量 ( Kg/m&#179; )
        /// </summary>
        public static float SgC
        {
            get { return m_SgC; }
            set { m_SgC = value; }
        }

        /// <summary>
        /// 地質の単位体積重量
        /// </summary>
        public static float SgSoil
        {
            get { return m_SgSoil; }
            set { m_SgSoil = value; }
        }

        /// <summary>
        /// 土圧係数
        /// </summary>
        public static float EarthPressureCoef
        {
            get { return m_EarthPressureCoef; }
            set { m_EarthPressureCoef = value; }
        }

        /// <summary>
        /// べた基礎底面 - 外周壁外面までの片持部分の長さの壁芯からの割合
        /// </summary>
        public static float BaseExtRatio
        {
            get { return m_BaseExtRatio; }
            set { m_BaseExtRatio = value; }
        }

        /// <summary>
        /// 基礎底面の負担可能な寸法の最大値
        /// </summary>
        public static float BaseMax
        {
            get { return m_BaseMax; }
            set { m_BaseMax = value; }
        }

        /// <summary>
        /// StirrupPitchMax
        /// </summary>
        public static float StirrupPitchMax
        {
            // StirrupPitchMax and StirrupPitchMin are set independently, and nothing here keeps
            // the maximum at or above the minimum. The base bar pitch pair below behaves the same
            // way.
            get { return m_StirrupPitchMax; }
            set { m_StirrupPitchMax = value; }
        }

        /// <summary>
        /// StirrupPitchMin
        /// </summary>
        public static float StirrupPitchMin
        {
            get { return m_StirrupPitchMin; }
            set { m_StirrupPitchMin = value; }
        }

        /// <summary>
        /// BaseBarPitchMax
        /// </summary>
        public static float BaseBarPitchMax
        {
            get { return m_BaseBarPitchMax; }
            set { m_BaseBarPitchMax = value; }
        }

        /// <summary>
        /// BaseBarPitchMin
        /// </summary>
        public static float BaseBarPitchMin
        {
            get { return m_BaseBarPitchMin; }
            set { m_BaseBarPitchMin = value; }
        }

        /// <summary>
        /// StirrupKt
        /// </summary>
        public static float StirrupKt
        {
            get { return m_StirrupKt; }
            set { m_StirrupKt = value; }
        }

        /// <summary>
        /// StirrupKb
        /// </summary>
        public static float StirrupKb
        {
            get { return m_StirrupKb; }
            set { m_StirrupKb = value; }
        }

        /// <summary>
        /// StirrupKl
        /// </summary>
        public static float StirrupKl
        {
            get { return m_StirrupKl; }
            set { m_StirrupKl = value; }
        }

        /// <summary>
        /// StirrupKs
        /// </summary>
        public static float StirrupKs
        {
            get { return m_StirrupKs; }
            set { m_StirrupKs = value; }
        }

        /// <summary>
        /// StirrupKsDouble
        /// </summary>
        public static float StirrupKsDouble
        {
            get { return m_StirrupKsDouble; }
            set { m_StirrupKsDouble = value; }
        }

        /// <summary>
        /// TransmitBarKs
        /// </summary>
        public static float TransmitBarKs
        {
            get { return m_TransmitBarKs; }
            set { m_TransmitBarKs = value; }
        }

        /// <summary>
        /// 補強筋配置の重心距離 - 上端筋
        /// </summary>
        public static float UpperBarCenter
        {
            get { return m_UpperBarCenter; }
            set { m_UpperBarCenter = value; }
        }

        /// <summary>
        /// 補強筋配置の重心距離 - 下端筋
        /// </summary>
        public static float LowerBarCenter
        {
            get { return m_LowerBarCenter; }
            set { m_LowerBarCenter = value; }
        }

        /// <summary>
        /// 補強筋配置の重心距離 - D上下端筋
        /// </summary>
        public static float DualUpperBarCenter
        {
            get { return m_DualUpperBarCenter; }
            set { m_DualUpperBarCenter = value; }
        }

        /// <summary>
        /// 補強筋配置の重心距離 - D下下端筋
        /// </summary>
        public static float DualLowerBarCenter
        {
            get { return m_DualLowerBarCenter; }
            set { m_DualLowerBarCenter = value; }
        }

        /// <summary>
        /// 基礎底盤 - 配力筋と短筋の重心距離
        /// </summary>
        public static float DoubleBarCenter
        {
            get { return m_DoubleBarCenter; }
            set { m_DoubleBarCenter = value; }
        }

        /// <summary>
        /// DualMainBarPitch
        /// </summary>
        public static float DualMainBarPitch
        {
            get { return m_DualMainBarPitch; }
            set { m_DualMainBarPitch = value; }
        }

        /// <summary>
        /// 補筋の位置 - スタート位置からスラブ天端までの寸法
        /// </summary>
        public static float UpperBarCenterFromStpTop
        {
            get { return m_UpperBarCenterFromStpTop; }
            set { m_UpperBarCenterFromStpTop = value; }
        }

        /// <summary>
        /// 補筋の位置 - スタート位置から基礎梁天端までの寸法
        /// </summary>
        public static float LowerBarCenterFromStpBottom
        {
            get { return m_LowerBarCenterFromStpBottom; }
            set { m_LowerBarCenterFromStpBottom = value; }
        }

        /// <summary>
        /// StirrupPitchRound
        /// </summary>
        public static float StirrupPitchRound
        {
            get { return m_StirrupPitchRound; }
            set { m_StirrupPitchRound = value; }
        }

        /// <summary>
        /// BaseBarPitchRound
        /// </summary>
        public static float BaseBarPitchRound
        {
            get { return m_BaseBarPitchRound; }
            set { m_BaseBarPitchRound = value; }
        }

        /// <summary>
        /// MainBarMin
        /// </summary>
        public static string MainBarMin
        {
            get { return m_MainBarMin; }
            set { m_MainBarMin = value; }
        }

        /// <summary>
        /// MainBarMax
        /// </summary>
        public static string MainBarMax
        {
            get { return m_MainBarMax; }
            set { m_MainBarMax = value; }
        }

        /// <summary>
        /// 梁端部の応力度を主筋荷重分担率で補正する
        /// </summary>
        public static bool UseBeamAtMin
        {
            get { return m_UseBeamAtMin; }
            set { m_UseBeamAtMin = value; }
        }

        /// <summary>
        /// スターラップ筋にフックを設ける
        /// </summary>
        public static bool HasStirrupHook
        {
            get { return m_HasStirrupHook; }
            set { m_HasStirrupHook = value; }
        }

        // 直接基礎に配力筋のフック付き筋を用いる
        public static bool HasBaseBarHook
        {
            get { return m_HasBaseBarHook; }
            set { m_HasBaseBarHook = value; }
        }

        /// <summary>
        /// 二段梁の主筋は下の定着も同じにする
        /// </summary>
        public static bool IsMainBarDualSame
        {
            get { return m_IsMainBarDualSame; }
            set { m_IsMainBarDualSame = value; }
        }

        /// <summary>
        /// 主筋を同じにする ( 上端主筋の補強筋を下端に延長する )
        /// </summary>
        public static bool IsMainBarSame
        {
            get { return m_IsMainBarSame; }
            set { m_IsMainBarSame = value; }
        }

        /// <summary>
        /// UseBarCenter
        /// </summary>
        public static bool UseBarCenter
        {
            get { return m_UseBarCenter; }
            set { m_UseBarCenter = value; }
        }

        /// <summary>
        /// 基礎梁両端支点反力は基礎梁芯の交点
        /// </summary>
        public static bool IsFulcrumCrossPoint
        {
            get { return m_IsFulcrumCrossPoint; }
            set { m_IsFulcrumCrossPoint = value; }
        }

        /// <summary>
        /// 指定の長さ以上の鉄筋は定尺の定数を切る
        /// </summary>
        public static bool UseUnit
        {
            // UseUnit is only a flag; the length it refers to is stored separately in
            // UnitMaxLength.
            get { return m_UseUnit; }
            set { m_UseUnit = value; }
        }

        /// <summary>
        /// 主筋のジョイントを計上する
        /// </summary>
        public static bool JointMainBar
        {
            get { return m_JointMainBar; }
            set { m_JointMainBar = value; }
        }

        /// <summary>
        /// 中段筋のジョイントを計上する
        /// </summary>
        public static bool JointMidBar
        {
            get { return m_JointMidBar; }
            set { m_JointMidBar = value; }
        }

        /// <summary>
        /// 梁貫通補強筋のジョイントを計上する
        /// </summary>
        public static bool JointTransmitBar
        {
            get { return m_JointTransmitBar; }
            set { m_JointTransmitBar = value; }
        }

        /// <summary>
        /// 定尺 ( mm )
        /// </summary>
        public static float UnitMaxLength
        {
            // The stock length is a plain stored value. It is not checked against the flag above
            // or against the cut and lap lengths below.
            get { return m_UnitMaxLength; }
            set { m_UnitMaxLength = value; }
        }

        /// <summary>
        /// D10 の墨出し位置
        /// </summary>
        public static float CutLengthD10
        {
            // Cut lengths are six separate statics, one per bar size from D10 to D25. The lap, gas
            // pressure weld and mechanical joint lengths follow the same one-per-size pattern.
            get { return m_CutLengthD10; }
            set { m_CutLengthD10 = value; }
        }

        /// <summary>
        /// D13 の墨出し位置
        /// </summary>
        public static float CutLengthD13
        {
            get { return m_CutLengthD13; }
            set { m_CutLengthD13 = value; }
        }

        /// <summary>
        /// D16 の墨出し位置
        /// </summary>
        public static float CutLengthD16
        {
            get { return m_CutLengthD16; }
            set { m_CutLengthD16 = value; }
        }

        /// <summary>
        /// D19 の墨出し位置
        /// </summary>
        public static float CutLengthD19
        {
            get { return m_CutLengthD19; }
            set { m_CutLengthD19 = value; }
        }

        /// <summary>
        /// D22 の墨出し位置
        /// </summary>
        public static float CutLengthD22
        {
            get { return m_CutLengthD22; }
            set { m_CutLengthD22 = value; }
        }

        /// <summary>
        /// D25 の墨出し位置
        /// </summary>
        public static float CutLengthD25
        {
            get { return m_CutLengthD25; }
            set { m_CutLengthD25 = value; }
        }

        /// <summary>
        /// D10 の継ぎ位置
        /// </summary>
        public static float LapLengthD10
        {
            get { return m_LapLengthD10; }
            set { m_LapLengthD10 = value; }
        }

        /// <summary>
        /// D13 の継ぎ位置
        /// </summary>
        public static float LapLengthD13
        {
            get { return m_LapLengthD13; }
            set { m_LapLengthD13 = value; }
        }

        /// <summary>
        /// D16 の継ぎ位置
        /// </summary>
        public static float LapLengthD16
        {
            get { return m_LapLengthD16; }
            set { m_LapLengthD16 = value; }
        }

        /// <summary>
        /// D19 の継ぎ位置
        /// </summary>
        public static float LapLengthD19
        {
            get { return m_LapLengthD19; }
            set { m_LapLengthD19 = value; }
        }

        /// <summary>
        /// D22 の継ぎ位置
        /// </summary>
        public static float LapLengthD22
        {
            get { return m_LapLengthD22; }
            set { m_LapLengthD22 = value; }
        }

        /// <summary>
        /// D25 の継ぎ位置
        /// </summary>
        public static float LapLengthD25
        {
            get { return m_LapLengthD25; }
            set { m_LapLengthD25 = value; }
        }

        /// <summary>
        /// D10 ガス圧接継手の定着代 の最小値
        /// </summary>
        public static float SJointLengthD10
        {
            get { return m_SJointLengthD10; }
            set { m_SJointLengthD10 = value; }
        }

        /// <summary>
        /// D13 ガス圧接継手の定着代 の最小値
        /// </summary>
        public static float SJointLengthD13
        {
            get { return m_SJointLengthD13; }
            set { m_SJointLengthD13 = value; }
        }

        /// <summary>
        /// D16 ガス圧接継手の定着代 の最小値
        /// </summary>
        public static float SJointLengthD16
        {
            get { return m_SJointLengthD16; }
            set { m_SJointLengthD16 = value; }
        }

        /// <summary>
        /// D19 ガス圧接継手の定着代 の最小値
        /// </summary>
        public static float SJointLengthD19
        {
            get { return m_SJointLengthD19; }
            set { m_SJointLengthD19 = value; }
        }

        /// <summary>
        /// D22 ガス圧接継手の定着代 の最小値
        /// </summary>
        public static float SJointLengthD22
        {
            get { return m_SJointLengthD22; }
            set { m_SJointLengthD22 = value; }
        }

        /// <summary>
        /// D25 ガス圧接継手の定着代 の最小値
        /// </summary>
        public static float SJointLengthD25
        {
            get { return m_SJointLengthD25; }
            set { m_SJointLengthD25 = value; }
        }

        /// <summary>
        /// D10 機械式継手の定着代 の最小値
        /// </summary>
        public static float CJointLengthD10
        {
            get { return m_CJointLengthD10; }
            set { m_CJointLengthD10 = value; }
        }

        /// <summary>
        /// D13 機械式継手の定着代 の最小値
        /// </summary>
        public static float CJointLengthD13
        {
            get { return m_CJointLengthD13; }
            set { m_CJointLengthD13 = value; }
        }

        /// <summary>
        /// D16 機械式継手の定着代 の最小値
        /// </summary>
        public static float CJointLengthD16
        {
            get { return m_CJointLengthD16; }
            set { m_CJointLengthD16 = value; }
        }

        /// <summary>
        /// D19 機械式継手の定着代 の最小値
        /// </summary>
        public static float CJointLengthD19
        {
            get { return m_CJointLengthD19; }
            set { m_CJointLengthD19 = value; }
        }

        /// <summary>
        /// D22 機械式継手の定着代 の最小値
        /// </summary>
        public static float CJointLengthD22
        {
            get { return m_CJointLengthD22; }
            set { m_CJointLengthD22 = value; }
        }

        /// <summary>
        /// D25 機械式継手の定着代 の最小値
        /// </summary>
        public static float CJointLengthD25
        {
            get { return m_CJointLengthD25; }
            set { m_CJointLengthD25 = value; }
        }

        /// <summary>
        /// 基礎換気口のサイズ ( 幅, 高さ )
        /// </summary>
        public static SizeF VentHoleSize
        {
            // This is a separate static from StandardVentHoleSize, and each holds its own SizeF.
            // Setting one does not change the other.
            get { return m_VentHoleSize; }
            set { m_VentHoleSize = value; }
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// LObject
        /// </summary>
        public LineObject LObject
        {
            // Setting this property swaps only the reference. Name, length, location, range and
            // the stored endpoints keep the values copied from the constructor's line, while Start
            // and End test IsHorizontal on the current line.
            get { return m_LObject; }
            set { m_LObject = value; }
        }

        /// <summary>
        /// PObject
        /// </summary>
        public PointObject PObject
        {
            // Stays null until a caller assigns it, because the constructor does not set it.
            get { return m_PObject; }
            set { m_PObject = value; }
        }

        /// <summary>
        /// Index
        /// </summary>
        public int Index
        {
            // Holds -1 until a caller assigns a position.
            get { return m_Index; }
            set { m_Index = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            // Read-only; copied from the line object once, at construction.
            get { return m_Name; }
        }

        /// <summary>
        /// Start
        /// </summary>
        public PointF Start
        {
            get
            {
                // Returns the endpoint with the smaller X for a horizontal line, or the smaller Y
                // otherwise. Example: stored points (500,0) and (100,0) on a horizontal line give
                // (100,0). On a tie the comparison is false and m_End is returned. A null LObject
                // throws a NullReferenceException here.
                if (m_LObject.IsHorizontal)
                {
                    if (m_Start.X < m_End.X) return m_Start; else return m_End;
                }
                else
                {
                    if (m_Start.Y < m_End.Y) return m_Start; else return m_End;
                }
            }
            // Writes the raw start point without reordering, so if the new value lies past m_End,
            // the Start getter will afterwards return m_End and End will return this value.
            set
            {
                m_Start = value;
            }
        }

        /// <summary>
        /// End
        /// </summary>
        public PointF End
        {
            get
            {
                // Mirror of Start: returns the endpoint with the larger X for a horizontal line,
                // or the larger Y otherwise. On a tie it returns m_Start, so Start and End still
                // return two different stored points.
                if (m_LObject.IsHorizontal)
                {
                    if (m_Start.X < m_End.X) return m_End; else return m_Start;
                }
                else
                {
                    if (m_Start.Y < m_End.Y) return m_End; else return m_Start;
                }
            }
            // Writes the raw end point, with the same reordering effect on the getters as the
            // Start setter.
            set
            {
                m_End = value;
            }
        }

        /// <summary>
        /// Sx
        /// </summary>
        public float Sx
        {
            // Reads the raw stored start, not the ordered Start property. Example: with stored
            // start (500,0) and end (100,0), Sx is 500 while Start.X is 100. Sy, Ex and Ey follow
            // the same rule.
            get
            {
                return m_Start.X;
            }
        }

        /// <summary>
        /// Sy
        /// </summary>
        public float Sy
        {
            get
            {
                return m_Start.Y;
            }
        }

        /// <summary>
        /// Ex
        /// </summary>
        public float Ex
        {
            get
            {
                return m_End.X;
            }
        }

        /// <summary>
        /// Ey
        /// </summary>
        public float Ey
        {
            get
            {
                return m_End.Y;
            }
        }

        /// <summary>
        /// Length
        /// </summary>
        public float Length
        {
            get
            {
                // Initially the value from GetLength in the constructor; the setter overrides it
                // with no check against the endpoints.
                return m_Length;
            }
            set
            {
                m_Length = value;
            }
        }

        /// <summary>
        /// CantiLength
        /// </summary>
        public float CantiLength
        {
            get
            {
                // Zero unless a caller sets it; the constructor reads no Info entry for it.
                return m_CantiLength;
            }
            set
            {
                m_CantiLength = value;
            }
        }

        /// <summary>
        /// Canti ( 片持スラブ用 )
        /// </summary>
        public LineObject Canti
        {
            get
            {
                // Null until assigned through this property.
                return m_Canti;
            }
            set
            {
                m_Canti = value;
            }
        }

        /// <summary>
        /// LengthRatio
        /// </summary>
        public float LengthRatio
        {
            get
            {
                // Starts at 1 and changes only through this setter.
                return m_LengthRatio;
            }
            set
            {
                m_LengthRatio = value;
            }
        }

        #endregion
    }
}
