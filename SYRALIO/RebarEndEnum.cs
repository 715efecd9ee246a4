namespace SYRALIO
{
    /// <summary>
    /// Rebar end condition: S has no inside corner at either end, L values mark an inside-corner
    /// end, F values a bent end.
    /// </summary>
    public enum RebarEndEnum
    {
        /// <summary>
        /// 両端共に入隅でない
        /// </summary>
        S = 0,

        /// <summary>
        /// 上端が入隅
        /// </summary>
        Lup = 1,

        /// <summary>
        /// 下端が入隅
        /// </summary>
        Ldown = 2,

        /// <summary>
        /// 左端が入隅
        /// </summary>
        Lleft = 3,

        /// <summary>
        /// 右端が入隅
        /// </summary>
        Lright = 4,

        /// <summary>
        /// 上端が折曲げ
        /// </summary>
        Fup = 5,

        /// <summary>
        /// 下端が折曲げ
        /// </summary>
        Fdn = 6,
    }
}
