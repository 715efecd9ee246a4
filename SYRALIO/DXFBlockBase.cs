/*
 * Holds the group-code/value pairs of one BLOCK definition and its ENDBLK terminator. These are a
 * handle, a layer, subclass markers, a name under code 2 and a second name under code 3, flag 70
 * preset to 1, a base point of 0,0,0, code 1 text, and an ENDBLK marker with its own handle. Only
 * the handles, Layer, Name and Xref can be replaced. The read-only properties return the live
 * objects, so their Data text can still be edited in place.
 */
namespace SYRALIO
{
	/// <summary>
	/// DxfBlockBase の概要の説明です。
	/// </summary>
	public class DxfBlockBase
	{
		#region メンバ変数
		/// <summary>
		/// BLOCK and ENDBLK each need their own handle, and both start empty.
		/// </summary>
		private DxfData m_BlockHandle     = new DxfData("5",string.Empty);
		private DxfData m_AcDbEntity      = new DxfData("100","AcDbEntity") ;
		private DxfData m_Layer           = new DxfData("8",string.Empty) ;
		private DxfData m_AcDbBlockBegin  = new DxfData("100","AcDbBlockBegin") ;
		private DxfData m_Name            = new DxfData("2",string.Empty) ;
		private DxfData m_Flag            = new DxfData("70","1") ;
		private DxfData m_X               = new DxfData("10","0.0") ;
		private DxfData m_Y               = new DxfData("20","0.0") ;
		private DxfData m_Z               = new DxfData("30","0.0") ;
		private DxfData m_Name2nd         = new DxfData("3",string.Empty) ;
		private DxfData m_Xref            = new DxfData("1",string.Empty) ;
		/// <summary>
		/// The terminator pair that follows the block's contents, paired with the separate handle
		/// below.
		/// </summary>
		private DxfData m_EndBlock        = new DxfData("0","ENDBLK") ;
		private DxfData m_EndBlockHandle  = new DxfData("5",string.Empty) ;
		private DxfData m_AcDbBlockEnd    = new DxfData("100","AcDbBlockEnd") ;


		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfBlockBase()
		{
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData BlockHandle
		{
			get{ return m_BlockHandle ;}
			set{ m_BlockHandle = value ;}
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
		public DxfData AcDbBlockBegin
		{
			get{ return m_AcDbBlockBegin ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Name
		{
			get{ return m_Name ;}
			set
			{
				// Both name fields receive the same DxfData, so codes 2 and 3 then carry identical
				// text, and later edits to one show in both.
				m_Name    = value ;
				m_Name2nd = value ;
			}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Name2nd
		{
			get{ return m_Name ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Flag
		{
			get{ return m_Flag ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData X
		{
			get{ return m_X ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Y
		{
			get{ return m_Y ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Z
		{
			get{ return m_Z ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Xref
		{
			get{ return m_Xref ;}
			set{ m_Xref = value ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData EndBlock
		{
			get{ return m_EndBlock ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData EndBlockHandle
		{
			get{ return m_EndBlockHandle ;}
			set{ m_EndBlockHandle = value ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData AcDbBlockEnd
		{
			get{ return m_AcDbBlockEnd ;}
		}
		#endregion //.プロパティ
	}
}
