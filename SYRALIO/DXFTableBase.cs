namespace SYRALIO
{
	/// <summary>
	/// DxfTableBase の概要の説明です。
	/// </summary>
	public class DxfTableBase
	{
		#region メンバ変数
		/// <summary>
		/// Pairs common to every table record. The record's own name is declared by each record.
		/// </summary>
		private DxfData m_Handle                = new DxfData("5",string.Empty) ;
		private DxfData m_AcDbSymbolTableRecord = new DxfData("100","AcDbSymbolTableRecord") ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfTableBase()
		{
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Handle
		{
			get{ return m_Handle ;}
			set{ m_Handle = value ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData AcDbSymbolTableRecord
		{
			get{ return m_AcDbSymbolTableRecord ;}
		}
		#endregion //.プロパティ
	}
}
