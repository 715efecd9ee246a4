namespace SYRALIO
{
    /// <summary>
    /// 梁の種類
    /// </summary>
    public enum KBeamEnum
    {
        /// <summary>
        /// 大梁
        /// </summary>
        Hari = 1,

        /// <summary>
        /// 小梁
        /// </summary>
        Kobari = 2,

        /// <summary>
        /// 伏梁
        /// </summary>
        Dummy = 16,

        /// <summary>
        /// 土台
        /// </summary>
        Dodai = 32,

        /// <summary>
        /// 下がり
        /// </summary>
        Katamochi = 4096,

        /// <summary>
        /// 下がり
        /// </summary>
        Katamochi1 = 4352,

        /// <summary>
        /// 下がり
        /// </summary>
        Katamochi2 = 4608,
    }
}
