/*
 * Declares the design screen's input modes and commands, the span-table table and column names,
 * and short option lists for plan output, Info property names and the CAD choice. Several of these
 * enums are used through ToString. For those, renaming a member changes the table name, column
 * name or saved name that it produces.
 */
namespace FootingDesigner
{
    /// <summary>
    /// 設計画面の入力モード（選択中のラジオボタン）
    /// </summary>
    public enum SelectedModeEnum
    {
        Grid, BaseLine, SubLine, OutlinePolygon, Location, LineFooting, PointFooting,
        VentHole, AnchorBolt, SlabArea, SlabBlockRectangle, SlabBlockPolygon, StructureBlock,
        Wall, Lintel, Column, Floor, Text, DLoadArea, Stress, Default
    }
    /// <summary>
    /// 設計画面のコマンド（追加・編集・移動・複写・削除）
    /// </summary>
    public enum SelectedCommandEnum { Neutral, Add, Edit, Move, PMove, Copy, PCopy, Delete }
    /// <summary>
    /// スパン表のテーブル名（名前がそのまま DataTable 名になる）
    /// </summary>
    public enum DataTableEnum { Slab, Base, AdjustedBase, VentHole, BeamLong, BeamShort, Footing, Rgk }
    /// <summary>
    /// スパン表の列名（名前がそのまま DataColumn 名になる）
    /// </summary>
    public enum DataColumnEnum
    {
        /// <summary>
        /// Each member name becomes a DataColumn name as written. Renaming one therefore breaks the
        /// match with any table whose columns use the old name.
        /// </summary>
        F_05, F_0910, F_10, F_12, F_1365, F_14, F_15, F_16, F_18, F_1820, F_20, F_22, F_24, F_25, F_26,
        F_ApparentSoilCapacity, F_Bar, F_BaseBarPitch, F_BaseThickness, F_BaseWidth, F_BuildRegion,
        F_D, F_Eave, F_Grid, F_IsWidth, F_Kokuji, F_LBar, F_Lambda, F_Location, F_LocationRange,
        F_LowerDepth, F_N, F_Nc, F_Order, F_OriginalBaseWidth, F_Position, F_Rgk, F_SBar, F_SLength,
        F_SlabThickness, F_SnowClass, F_SnowDepth, F_SoilCapacity, F_Span, F_SpanRatio, F_ThickL,
        F_ThickS, F_ThinL, F_ThinS, F_Vh, F_WallLength, F_Weight, F_b, F_h1, F_h2
    }
    /// <summary>
    /// 計算書の伏図出力の種類
    /// </summary>
    public enum PlanOptionEnum { DrawFootingPlan }
    /// <summary>
    /// 図形の Info に使う属性名
    /// </summary>
    public enum PropertyEnum { DeadLoadName }
    /// <summary>
    /// 出図に使う CAD（名前が Config.xml の F_Cad に保存される）
    /// </summary>
    public enum CadEnum { SyralioFree }
}
