namespace SYRALIO
{
	/// <summary>
	/// DxfData の概要の説明です。
	/// </summary>
	public class DxfData
	{
		#region メンバ変数
		/// <summary>
		/// One group-code/value line pair. The code is fixed once built; only the value can change.
		/// </summary>
		private string m_GCode = string.Empty ;
		private string m_Data  = string.Empty ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfData(string groupCode , string data)
		{
			m_GCode = groupCode ;
			m_Data  = data ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public string GCode
		{
			get{ return m_GCode ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public string Data
		{
			get{ return m_Data ;}
			set{ m_Data = value;}
		}
		#endregion //.プロパティ
	}
}
