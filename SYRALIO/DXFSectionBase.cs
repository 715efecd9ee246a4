using System.Collections;

namespace SYRALIO
{
	/// <summary>
	/// DxfSectionBase の概要の説明です。
	/// </summary>
	public class DxfSectionBase
	{
		#region メンバ変数
		/// <summary>
		/// The section's group-code/value pairs (DxfData), in file order, without the SECTION,
		/// name and ENDSEC markers.
		/// </summary>
		private ArrayList m_Data     = new ArrayList() ;
		private int       m_NofLines = 0 ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfSectionBase()
		{
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// データプロパティ
		/// </summary>
		public ArrayList Data
		{
			get{ return m_Data ;}
		}

		/// <summary>
		/// 行数プロパティ
		/// </summary>
		public int NofLines
		{
			get{ return m_NofLines ;}
			set{ m_NofLines = value ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// データを追加
		/// </summary>
		public void AddData(string[] pairs)
		{
			// pairs holds group code and value alternately. The line count is kept as Read keeps
			// it: 4 marker lines, 2 per pair and 2 for ENDSEC.
			for(int i=0 ; i+1<pairs.Length ; i+=2)
			{
				m_Data.Add( new DxfData(pairs[i],pairs[i+1]) ) ;
			}
			m_NofLines = 6 + 2*m_Data.Count ;
		}
		#endregion //.メソッド
	}
}
