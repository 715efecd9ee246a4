namespace SYRALIO
{
    /// <summary>
    /// ねじりの扱い[Ver.1.7.6]
    /// </summary>
    public enum KTorsionEnum
    {
        /// <summary>
        /// 計算結果のねじりを採用
        /// </summary>
        Extra = 0, // 入力データの大梁配筋、
        
        /// <summary>
        /// 端部または位置固定条件が無ければ
        /// ねじりを負担させる
        /// </summary>
        CorrectAlways = 1, // H28ﾏﾆｭｱﾙ 「解析または軸組図からの入力のみ有効」

        /// <summary>
        /// 端部はねじりを負担させない
        /// </summary>
        Correct = 2,

        /// <summary>
        /// 条件なし（すべてねじりを採用しない）
        /// </summary>
        Nothing = -1,
    }
}
