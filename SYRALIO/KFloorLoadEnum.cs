namespace SYRALIO
{
    /// <summary>
    /// スラブ配筋総荷重
    /// </summary>
    public enum KFloorLoadEnum
    {
        /// <summary>
        /// 不明
        /// </summary>
        Nothing = -1,

        /// <summary>
        /// 左右方向
        /// </summary>
        Horizontal = 0,

        /// <summary>
        /// 上下方向
        /// </summary>
        Vertical = 1,

        /// <summary>
        /// 天井
        /// </summary>
        Ceiling = 256,

        /// <summary>
        /// 屋根
        /// </summary>
        Roof = 512,

        /// <summary>
        /// 天井屋根[Ver.1.8.5]
        /// </summary>
        RoofCeiling = 768,

        /// <summary>
        /// 床
        /// </summary>
        Floor = 128,

        /// <summary>
        /// その他の床
        /// </summary>
        Other1 = 64,

        /// <summary>
        /// その他の床
        /// </summary>
        Other2 = 80,

        /// <summary>
        /// その他の床
        /// </summary>
        Other3 = 96,

        /// <summary>
        /// その他の床
        /// </summary>
        Other4 = 112,

        /// <summary>
        /// その他の床複合
        /// </summary>
        Other5 = 16448,

        /// <summary>
        /// その他の床複合
        /// </summary>
        Other6 = 16464,

        /// <summary>
        /// その他の床複合
        /// </summary>
        Other7 = 16480,

        /// <summary>
        /// その他の床複合
        /// </summary>
        Other8 = 16496,
    }
}
