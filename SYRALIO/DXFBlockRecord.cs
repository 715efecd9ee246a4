/*
 * Block table entry extending DxfTableBase that holds a subclass marker, a name under group code 2
 * and code 340 preset to 0. Only Name is exposed, so the other two keep their defaults.
 */
namespace SYRALIO
{
	/// <summary>
	/// DxfBlockRecord の概要の説明です。
	/// </summary>
	public class DxfBlockRecord : DxfTableBase
	{
		#region メンバ変数
		private DxfData m_AcDbBlockTableRecord = new DxfData("100" , "AcDbBlockTableRecord");
		private DxfData m_Name                 = new DxfData("2" , string.Empty) ;
		private DxfData m_PointerID            = new DxfData("340" , "0") ;

		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfBlockRecord()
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
