namespace SYRALIO
{
    /// <summary>
    /// H through Y (0 to 12) line up with LinearBarShapeEnum. Two-hook forms follow: H_ is 13 to
    /// 20, V_ is 21 to 28, and Default is 29.
    /// </summary>
    public enum RebarShapeEnum
    {
        H, //フック90度
        I, //フック180度
        J, //フック90度
        K, //フック180度
        L, //90度
        R,  //135度
        S,  //135度
        T,  //上135度
        U,  //それ以外
        V,  //S字
        W, //フック90度
        X, //フック180度
        Y, //フック90度

        /// <summary>
        /// The two angles after H are the hooks at each end, in the order written.
        /// </summary>
        H_90_135, //フック90度 フック135度
        H_90_180, //フック90度 フック180度
        H_135_90, //フック135度 フック90度
        H_135_135, //フック135度 フック135度
        H_135_180, //フック135度 フック180度
        H_180_90, //フック180度 フック90度
        H_180_135, //フック180度 フック135度
        H_180_180, //フック180度 フック180度

        /// <summary>
        /// Same end-hook pairs as the H_ group, offset by 8.
        /// </summary>
        V_90_135, //フック90度 フック135度
        V_90_180, //フック90度 フック180度
        V_135_90, //フック135度 フック90度
        V_135_135, //フック135度 フック135度
        V_135_180, //フック135度 フック180度
        V_180_90, //フック180度 フック90度
        V_180_135, //フック180度 フック135度
        V_180_180, //フック180度 フック180度

        /// <summary>
        /// An unset RebarShapeEnum is H, not Default.
        /// </summary>
        Default

    }
}
