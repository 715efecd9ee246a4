namespace SYRALIO
{
	/// <summary>
	/// DxfDimensionTable の概要の説明です。
	/// </summary>
	public class DxfDimensionTable : DxfTableBase
	{
		#region メンバ変数
		/// <summary>
		/// BLOCK_RECORD entry of a dimension's "*D" block. DxfDimension sets the handle and the
		/// block name.
		/// </summary>
		private DxfData m_AcDbBlockTableRecord = new DxfData("100" , "AcDbBlockTableRecord");
		private DxfData m_Name                 = new DxfData("2" , string.Empty) ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfDimensionTable()
		{
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData AcDbBlockTableRecord
		{
			get{ return m_AcDbBlockTableRecord ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Name
		{
			get{ return m_Name ;}
		}
		#endregion //.プロパティ
	}
}
