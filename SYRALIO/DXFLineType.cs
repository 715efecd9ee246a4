namespace SYRALIO
{
	/// <summary>
	/// DxfLineType の概要の説明です。
	/// </summary>
	public class DxfLineType : DxfTableBase
	{
		#region メンバ変数
		/// <summary>
		/// LTYPE table record (線種). Tables.Analyze fills the handle and the name from the file.
		/// </summary>
		private DxfData m_Name = new DxfData("2" , string.Empty) ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfLineType()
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
