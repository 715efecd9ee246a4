namespace SYRALIO
{
	/// <summary>
	/// DxfLayer の概要の説明です。
	/// </summary>
	public class DxfLayer : DxfTableBase
	{
		#region メンバ変数
		/// <summary>
		/// LAYER table record (レイヤー). Tables.Analyze fills the handle and the name from the file.
		/// </summary>
		private DxfData m_Name = new DxfData("2" , string.Empty) ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfLayer()
		{
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Name
		{
			get{ return m_Name ;}
			set{ m_Name = value;}
		}
		#endregion //.プロパティ
	}
}
