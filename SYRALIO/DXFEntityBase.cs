using System.IO;

namespace SYRALIO
{
	/// <summary>
	/// DxfEntityBase の概要の説明です。
	/// </summary>
	public class DxfEntityBase
	{
		#region メンバ変数
		/// <summary>
		/// Pairs common to every entity. Line type and colour stay empty unless set, and the
		/// writers skip them then, so the entity follows its layer.
		/// </summary>
		private DxfData m_Handle     = new DxfData("5",string.Empty) ;
		private DxfData m_AcDbEntity = new DxfData("100","AcDbEntity") ;
		private DxfData m_Layer      = new DxfData("8",string.Empty) ;
		private DxfData m_LineType   = new DxfData("6",string.Empty) ;
		private DxfData m_Color      = new DxfData("62",string.Empty) ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfEntityBase()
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
		public DxfData AcDbEntity
		{
			get{ return m_AcDbEntity ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Layer
		{
			get{ return m_Layer ;}
			set{ m_Layer = value ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData LineType
		{
			get{ return m_LineType ;}
			set{ m_LineType = value ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Color
		{
			get{ return m_Color ;}
			set{ m_Color = value ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// データを保存
		/// </summary>
		public int Write(StreamWriter sw , string entityName , params DxfData[] data)
		{
			// Writes "0/entityName", the common pairs and then the given pairs in order, and
			// returns the number of lines. Line type and colour pairs are skipped when empty.
			sw.WriteLine("0") ;
			sw.WriteLine(entityName) ;
			int lines = 2 ;
			DxfData[] common = { m_Handle , m_AcDbEntity , m_Layer , m_LineType , m_Color } ;
			foreach(DxfData d in common)
			{
				if(d.Data == string.Empty && (d == m_LineType || d == m_Color))continue ;
				sw.WriteLine(d.GCode) ;
				sw.WriteLine(d.Data) ;
				lines += 2 ;
			}
			foreach(DxfData d in data)
			{
				sw.WriteLine(d.GCode) ;
				sw.WriteLine(d.Data) ;
				lines += 2 ;
			}
			return lines ;
		}
		#endregion //.メソッド
	}
}
