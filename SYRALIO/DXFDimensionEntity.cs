using System.Collections;
using System.IO;

namespace SYRALIO
{
	/// <summary>
	/// DxfDimensionEntity の概要の説明です。
	/// </summary>
	public class DxfDimensionEntity : DxfEntityBase
	{
		#region メンバ変数
		/// <summary>
		/// DIMENSION entity in the order it is written. Each field's digits are its group code:
		/// X0/Y0 the end of the measurement line, X1/Y1 the label centre, X3/Y3 and X4/Y4 the
		/// extension line feet. Flag 32 with type 0 is a rotated dimension whose "*D" block is
		/// used by it alone, and attachment 5 is middle centre. Style and RotateAngle are written
		/// only when set.
		/// </summary>
		private DxfData m_AcDbDimension        = new DxfData("100","AcDbDimension") ;
		private DxfData m_Name                 = new DxfData("2",string.Empty) ;
		private DxfData m_X0                   = new DxfData("10",string.Empty) ;
		private DxfData m_Y0                   = new DxfData("20",string.Empty) ;
		private DxfData m_Z0                   = new DxfData("30","0.0") ;
		private DxfData m_X1                   = new DxfData("11",string.Empty) ;
		private DxfData m_Y1                   = new DxfData("21",string.Empty) ;
		private DxfData m_Z1                   = new DxfData("31","0.0") ;
		private DxfData m_Flag                 = new DxfData("70","32") ;
		private DxfData m_Attach               = new DxfData("71","5") ;
		private DxfData m_Style                = new DxfData("3",string.Empty) ;
		private DxfData m_AcDbAlignedDimension = new DxfData("100","AcDbAlignedDimension") ;
		private DxfData m_X3                   = new DxfData("13",string.Empty) ;
		private DxfData m_Y3                   = new DxfData("23",string.Empty) ;
		private DxfData m_Z3                   = new DxfData("33","0.0") ;
		private DxfData m_X4                   = new DxfData("14",string.Empty) ;
		private DxfData m_Y4                   = new DxfData("24",string.Empty) ;
		private DxfData m_Z4                   = new DxfData("34","0.0") ;
		private DxfData m_RotateAngle          = new DxfData("50",string.Empty) ;
		private DxfData m_AcDbRotatedDimension = new DxfData("100","AcDbRotatedDimension") ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfDimensionEntity()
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
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData X0
		{
			get{ return m_X0 ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Y0
		{
			get{ return m_Y0 ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData X1
		{
			get{ return m_X1 ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Y1
		{
			get{ return m_Y1 ;}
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
		public DxfData Attach
		{
			get{ return m_Attach ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Style
		{
			get{ return m_Style ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData X3
		{
			get{ return m_X3 ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Y3
		{
			get{ return m_Y3 ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData X4
		{
			get{ return m_X4 ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Y4
		{
			get{ return m_Y4 ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData RotateAngle
		{
			get{ return m_RotateAngle ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// データを保存
		/// </summary>
		public int Write(StreamWriter sw)
		{
			DxfData[] all = { m_AcDbDimension , m_Name , m_X0 , m_Y0 , m_Z0 , m_X1 , m_Y1 , m_Z1 , m_Flag , m_Attach , m_Style ,
				m_AcDbAlignedDimension , m_X3 , m_Y3 , m_Z3 , m_X4 , m_Y4 , m_Z4 , m_RotateAngle , m_AcDbRotatedDimension } ;
			ArrayList data = new ArrayList() ;
			foreach(DxfData d in all)
			{
				if(d.Data != string.Empty || (d != m_Style && d != m_RotateAngle)) data.Add(d) ;
			}
			return Write(sw , "DIMENSION" , (DxfData[])data.ToArray(typeof(DxfData))) ;
		}
		#endregion //.メソッド
	}
}
