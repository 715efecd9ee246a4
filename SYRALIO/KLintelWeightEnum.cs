namespace SYRALIO
{
    /// <summary>
    /// スラブ配筋総荷重
    /// </summary>
    public enum KLintelWeightEnum
    {
        /// <summary>
        /// 全部
        /// </summary>
        Full = 0,

        /// <summary>
        /// 半分
        /// </summary>
        Half = 1,

        /// <summary>
        /// 1/3
        /// </summary>
        Third = 2,
    }
}
