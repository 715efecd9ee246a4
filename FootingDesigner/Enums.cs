/*
 * Declares the enumerations that name the designer's options: calculation range, direction, output
 * layer, footing end condition and end status, footing shape and type, frame type, drawing layer
 * roles, bar shapes, lintel, load and wall kinds, span stress methods, slab support and shape,
 * paper size and overwrite answers. No enum sets explicit values, so each member's integer is its
 * position counting from zero. Reordering or inserting members renumbers every later one. Several
 * enums end with a Default or None member, yet default(T) for those is still the first member, not
 * the one named Default.
 */
using OpenTK.Mathematics;

namespace FootingDesigner
{
    /// <summary>
    /// Whole is 0 and Opening is 1, so an unset CalcRangeEnum reads as Whole.
    /// </summary>
    public enum CalcRangeEnum { Whole, Opening }
    /// <summary>
    /// Default comes first here, so it is value 0 and is what default(DirectionEnum) or an unset
    /// field of this type holds; the list mixes two axis values with four compass values, so a
    /// member need not be one or the other.
    /// </summary>
    public enum DirectionEnum { Default, Horizontal, Vertical, North, South, East, West }
    public enum DxfLayerEnum
    {
        /// <summary>
        /// Each member's ToString() returns the upper-case name exactly as written, so renaming a
        /// member changes that text.
        /// </summary>
        BORDER, BASELINE, OUTLINE, FOOTING, SLAB, BODY, BOLT, BAR,
        LINEARBAR, SOIL, DIMENSION, TEXT, OTHER
    }
    /// <summary>
    /// Nothing (5) and Default (6) are separate members; an unset FootingEndEnum holds Joint (0),
    /// not Default.
    /// </summary>
    public enum FootingEndEnum { Joint, Corner, TCross, ThreeCross, CrissCross, Nothing, Default }
    /// <summary>
    /// 基礎梁端部状態
    /// </summary>
    public enum FootingEndStatusEnum
    {
        /// <summary>ピン</summary>
        Pin,
        /// <summary>中間</summary>
        Mid,
        /// <summary>剛接合</summary>
        Fixed,
        /// <summary>単独支持</summary>
        Free
    }
    public enum FootingLoadEnum { Peak, Average }
    public enum FootingShapeEnum
    {
        /// <summary>布基礎T型</summary>
        NunoTi,
        /// <summary>布基礎T型(半スラブ)</summary>
        NunoTiH,
        /// <summary>布基礎L型</summary>
        NunoL,
        /// <summary>布基礎T型中間</summary>
        NunoTn,
        /// <summary>布基礎長方形</summary>
        NunoRect,
        /// <summary>布基礎T型(ワンサイドスラブ)</summary>
        NunoTi_W,
        /// <summary>布基礎T型(半スラブ)(ワンサイドスラブ)</summary>
        NunoTiH_W,
        /// <summary>布基礎L型(ワンサイドスラブ)</summary>
        NunoL_W,
        /// <summary>布基礎長方形(ワンサイドスラブ)</summary>
        NunoRect_W,

        /// <summary>べた基礎L型</summary>
        BetaL,
        /// <summary>べた基礎I型</summary>
        BetaI,
        /// <summary>べた基礎Id型</summary>
        BetaId,
        /// <summary>べた基礎L型中間</summary>
        BetaLn,
        /// <summary>べた基礎I型中間</summary>
        BetaIn,
        /// <summary>べた基礎L型(ワンサイドスラブ)</summary>
        BetaL_W,
        /// <summary>べた基礎I型(ワンサイドスラブ)</summary>
        BetaI_W,
        /// <summary>べた基礎Id型(ワンサイドスラブ)</summary>
        BetaId_W,
        /// <summary>べた基礎L型中間(ワンサイドスラブ)</summary>
        BetaLn_W,
        /// <summary>べた基礎I型中間(ワンサイドスラブ)</summary>
        BetaIn_W,
        /// <summary>べた基礎L実践投影</summary>
        BetaLi,
        /// <summary>べた基礎I実践投影</summary>
        BetaIi,
        /// <summary>べた基礎Ext</summary>
        BetaExt,
        /// <summary>べた基礎L実践投影(ワンサイドスラブ)</summary>
        BetaLi_W,
        /// <summary>べた基礎I実践投影(ワンサイドスラブ)</summary>
        BetaIi_W,
        /// <summary>べた基礎Canti(ワンサイドスラブ)</summary>
        BetaCanti_W,

        /// <summary>独立基礎</summary>
        Hoop,

        /// <summary>
        /// Default has value 26, after Hoop at 25; default(FootingShapeEnum) is NunoTi at 0.
        /// </summary>
        Default
    }
    /// <summary>
    /// 基礎梁様式
    /// </summary>
    public enum FootingTypeEnum
    {
        /// <summary>布基礎</summary>
        Nuno,
        /// <summary>べた基礎</summary>
        Beta,
        /// <summary>独立基礎</summary>
        Dokuritu
    }
    /// <summary>
    /// None is last at 15, so an unset FrameTypeEnum holds Standard1 (0), not None.
    /// </summary>
    public enum FrameTypeEnum
    {
        Standard1, Standard2, StandardM, Left1, Left2, Left3, LeftM, Right1, Right2,
        Right3, RightM, Both2, Both3, Both4, BothM, None
    }
    /// <summary>
    /// 線分や配筋の属性
    /// </summary>
    public enum LayerEnum
    {
        /// <summary>通り芯:基準線のラインごとに割り当て</summary>
        Grid,
        /// <summary>基準線:基準線のラインごとに割り当て</summary>
        BaseLine,
        /// <summary>準基準線</summary>
        SubLine,
        /// <summary>輪郭を表したり、他の図面ではスラブとして使用</summary>
        Outline,
        /// <summary>位置指定部材のライン</summary>
        Location2,
        /// <summary>基礎梁ライン</summary>
        LineFooting,
        /// <summary>独立基礎の円、四角の枠線</summary>
        PointFooting,
        /// <summary>スラブ開口の位置情報として使用</summary>
        SlabArea,
        /// <summary>スラブの範囲情報として使用</summary>
        SlabBlock,
        /// <summary>換気口を表すブロックとして使用</summary>
        VentHole,
        /// <summary>アンカーボルト1</summary>
        AnchorBolt1,
        /// <summary>開口の設置範囲を表す線分：開口寸法入力時</summary>
        Opening,
        /// <summary>積載荷重範囲を表す線分:床等だけでなく、積載荷重以外の荷重範囲変更でも採用</summary>
        LoadArea,
        /// <summary>応力方向</summary>
        Stress,
        /// <summary>応力方向長期</summary>
        StressLong,
        /// <summary>応力方向(水平投影)</summary>
        StressHorizontal,
        /// <summary>構造用合板耐力壁の範囲指定のライン、強度は応力単位面積でm2</summary>
        StructureBlock,
        /// <summary>基礎梁上端主筋</summary>
        UpperMainBar,
        /// <summary>基礎梁下端主筋</summary>
        LowerMainBar,
        /// <summary>基礎梁中間筋</summary>
        MidBar,
        /// <summary>基礎梁掛かり筋</summary>       
        TransmitBar,
        /// <summary>独立基礎底の応力方向配筋線</summary>       
        BaseBar,
        /// <summary>基礎梁スターラップ配筋線、基礎梁幅方向配筋、フープ筋など</summary>
        Stirrup,
        /// <summary>基礎梁や柱等、適当なラインでエディタのみで使用、立ち上がり部を表す線分もCapTieであり、どのレイヤーでも使用可能</summary>
        CapTie,
        /// <summary>柱</summary>
        Column,
        /// <summary>柱1</summary>
        Column1,
        /// <summary>筋かい等のブロック</summary>
        Post,
        /// <summary>壁</summary>
        Wall,
        /// <summary>腰壁</summary>
        Wall1,
        /// <summary>まぐさ</summary>
        Lintel1,
        /// <summary>スラブGL天端の壁</summary>
        Floor1,
        /// <summary>スラブ長期説明用</summary>
        NL,
        /// <summary>スラブ短期説明用</summary>
        NS,
        /// <summary>寸法を表したり引き出し線を表したりに使用</summary>
        Dimension,
        /// <summary>名称を表す文章</summary>
        Text,
        /// <summary>名称を表す文章</summary>
        Text0,
        /// <summary>名称を表す文章</summary>
        Text1,
        /// <summary>
        /// Each short name is a prefix of its numbered member, so a string IndexOf of "AnchorBolt"
        /// in "AnchorBolt1" returns 0; these take values 37, 38 and 39, so moving or removing them
        /// renumbers Default, which is 40.
        /// </summary>
        AnchorBolt, Floor, Lintel, // 系統名: AnchorBolt1, Floor1, Lintel1 の IndexOf 検索用

        /// <summary>未設定</summary>
        Default
    }
    /// <summary>
    /// The notes give only angles, and several letters share the same note (H, J, W and Y all say
    /// 90 degree hook), so the angle alone does not tell members apart; Default is 13.
    /// </summary>
    public enum LinearBarShapeEnum
    {
        H,  //フック90度
        I,  //フック180度
        J,  //フック90度
        K,   //フック180度
        L,  //90度
        R,  //135度
        S,  //135度
        T,  //上135度
        U,  //それ以外
        V,  //S字
        W,  //フック90度
        X,  //フック180度
        Y, //フック90度
        Default,
    }
    public enum LintelTypeEnum { Spandrel, NoSpandrel, Inner, WingSpand, WingNoSpand }
    public enum LiveLoadTypeEnum { Floor, Structure, Quake }
    /// <summary>
    /// Default is 3, after the three shapes; an unset value reads as Rectangle (0).
    /// </summary>
    public enum LoadAreaShapeEnum { Rectangle, Trapezoid, Triangle, Default }
    /// <summary>
    /// 多スパンの応力算定様式
    /// </summary>
    public enum MultiSpanStressEnum
    {
        /// <summary>連続梁として長期荷重を2ケース、短期荷重を6ケースで算定</summary>
        Continuous,
        /// <summary>単純梁、片側持ち出し梁等として数スパンで算定</summary>
        DisContinuous,
        /// <summary>連続梁として長期荷重は2ケース、短期荷重は6ケースで算定し、その内の一部スパンを単純梁としてスパン中央での応力を報告</summary>
        SingleMix
    }
    /// <summary>
    /// Cancel is 4; an unset OverWriteEnum reads as Yes (0).
    /// </summary>
    public enum OverWriteEnum { Yes, No, AllYes, AllNo, Cancel }
    /// <summary>
    /// Ordered from largest sheet to smallest, so A1 is 0 and A4 is 3, and a higher value means a
    /// smaller ISO 216 sheet.
    /// </summary>
    public enum PaperEnum { A1, A2, A3, A4 }
    /// <summary>
    /// スパンを量産しやすいよう調整した様式
    /// </summary>
    public enum SingleSpanStressEnum
    {
        /// <summary>両端ピン</summary>
        EndPin,
        /// <summary>片端ピン、他端固定</summary>
        EndMid,
        /// <summary>両端固定</summary>
        EndFixed
    }
    public enum SlabOuterEnum
    {
        /// <summary>全辺固定</summary>
        AllFixed,
        /// <summary>短1辺ピン</summary>
        Short1Pin,
        /// <summary>長1辺ピン</summary>
        Long1Pin,
        /// <summary>長辺、短辺ピン</summary>
        LongShortPin,
        /// <summary>短2辺ピン</summary>
        Short2Pin,
        /// <summary>長2辺ピン</summary>
        Long2Pin,
        /// <summary>全辺ピン</summary>
        AllPin,
        /// <summary>短1辺固定</summary>
        Short1Fixed,
        /// <summary>長1辺固定</summary>
        Long1Fixed,
        /// <summary>X方向片持ち支持</summary>
        XCanti,
        /// <summary>Y方向片持ち支持</summary>
        YCanti,
        /// <summary>両方向片持ち支持</summary>
        BothCanti,

        /// <summary>
        /// Default is 12; default(SlabOuterEnum) is AllFixed at 0.
        /// </summary>
        Default
    }
    /// <summary>
    /// There is no Default member here; Unavailable is 5, and an unset SlabShapeEnum reads as
    /// Rectangle (0).
    /// </summary>
    public enum SlabShapeEnum
    {
        Rectangle,
        LeftTopLost,
        LeftBottomLost,
        RightTopLost,
        RightBottomLost,
        Unavailable
    }
    /// <summary>
    /// Other is last at 12, so an unset WallTypeEnum holds OuterBearing (0); prefixed names such as
    /// OuterBearing and plain names such as Bearing are distinct members with different values.
    /// </summary>
    public enum WallTypeEnum
    {
        OuterBearing,
        InnerBearing,
        OuterSupport,
        InnerSupport,
        InnerPartition,
        WingBearing,
        WingSupport,
        Bearing,
        Support,
        Partition,
        FrameBearing,
        NativeBearing,
        Other
    }
}
