namespace FootingDesigner
{
    /// <summary>
    /// 集中荷重クラス
    /// Footing.CnLoad の要素型。片持ち部の集中荷重は Opening.ConcentratedLoad（Grillage の Load）で扱うため、メンバーは持たない。
    /// </summary>
    public class ConcentratedLoad
    {
    }
}
