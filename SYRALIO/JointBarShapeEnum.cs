namespace SYRALIO
{
    /// <summary>
    /// 継手筋の形状[Ver.1.7.4.0]
    /// </summary>
    public enum JointBarShapeEnum
    {
        /// <summary>
        /// 直線
        /// </summary>
        Default = 0,

        /// <summary>
        /// 末端筋 水平
        /// </summary>
        StraightH = 1,

        /// <summary>
        /// 末端筋 鉛直
        /// </summary>
        StraightV = 2,

        /// <summary>
        /// 貫通継手 水平
        /// </summary>
        PenetratingCrossH = 3,

        /// <summary>
        /// 貫通継手 鉛直
        /// </summary>
        PenetratingCrossV = 4,

        /// <summary>
        /// コーナー 水平左 鉛直上
        /// </summary>
        CornerLT = 5,

        /// <summary>
        /// コーナー 水平左 鉛直下
        /// </summary>
        CornerLB = 6,

        /// <summary>
        /// コーナー 水平右 鉛直上
        /// </summary>
        CornerRT = 7,

        /// <summary>
        /// コーナー 水平右 鉛直下
        /// </summary>
        CornerRB = 8,

        /// <summary>
        /// エンド上側入隅
        /// </summary>
        EndTop = 9,

        /// <summary>
        /// エンド下側入隅
        /// </summary>
        EndBottom = 10,

        /// <summary>
        /// エンド左側入隅
        /// </summary>
        EndLeft = 11,

        /// <summary>
        /// エンド右側入隅
        /// </summary>
        EndRight = 12,

        /// <summary>
        /// T型 上側入隅
        /// </summary>
        TTop = 13,

        /// <summary>
        /// T型 下側入隅
        /// </summary>
        TBottom = 14,

        /// <summary>
        /// T型 左側入隅
        /// </summary>
        TLeft = 15,

        /// <summary>
        /// T型 右側入隅
        /// </summary>
        TRight = 16,

        /// <summary>
        /// 三角 上側
        /// </summary>
        ThreeTop = 17,

        /// <summary>
        /// 三角 下側
        /// </summary>
        ThreeBottom = 18,

        /// <summary>
        /// 三角 左側
        /// </summary>
        ThreeLeft = 19,

        /// <summary>
        /// 三角 右側
        /// </summary>
        ThreeRight = 20,

        /// <summary>
        /// クロス 左上
        /// </summary>
        CrossLT = 21,

        /// <summary>
        /// クロス 左下
        /// </summary>
        CrossLB = 22,

        /// <summary>
        /// クロス 右上
        /// </summary>
        CrossRT = 23,

        /// <summary>
        /// クロス 右下
        /// </summary>
        CrossRB = 24,
    }
}
