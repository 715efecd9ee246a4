namespace SYRALIO
{

	/// <summary>
	/// グリッド（C1FlexGrid の拡張）。フォーム（frmFooting, frmInfo）は C1FlexGrid のメンバーだけを使います。
	/// </summary>
	public class FlexGridEx : C1.Win.FlexGrid.C1FlexGrid
	{
	}
}
