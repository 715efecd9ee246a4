using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// DxfLine を要約します。
	/// </summary>
	public class DxfLine : DxfEntityBase
	{
		#region メンバ変数
		private DxfData   m_AcDbLine = new DxfData("100","AcDbLine") ;
		/// <summary>
		/// Start point 10/20/30 and end point 11/21/31, empty until a constructor fills them.
		/// </summary>
		private DxfData   m_X1       = new DxfData("10",string.Empty ) ;
		private DxfData   m_Y1       = new DxfData("20",string.Empty ) ;
		private DxfData   m_Z1       = new DxfData("30",string.Empty ) ;
		private DxfData   m_X2       = new DxfData("11",string.Empty ) ;
		private DxfData   m_Y2       = new DxfData("21",string.Empty ) ;
		private DxfData   m_Z2       = new DxfData("31",string.Empty ) ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfLine(int handle , string layer , string lineType , PointF point1 , PointF point2)
		{
			LineType.Data = lineType ;
			SetLine(handle , layer , point1 , point2) ;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfLine(int handle , string layer , PointF point1 , PointF point2)
		{
			// Line type is left empty in this overload, so the line follows its layer.
			SetLine(handle , layer , point1 , point2) ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData AcDbLine
		{
			get{ return m_AcDbLine ;}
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
		public DxfData Z1
		{
			get{ return m_Z1 ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData X2
		{
			get{ return m_X2 ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Y2
		{
			get{ return m_Y2 ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Z2
		{
			get{ return m_Z2 ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// 値の設定
		/// </summary>
		private void SetLine(int handle , string layer , PointF point1 , PointF point2)
		{
			// The handle is stored in uppercase hex, and Z is always "0.0", as for arcs.
			Handle.Data = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data  = layer ;
			m_X1.Data   = point1.X.ToString() ;
			m_Y1.Data   = point1.Y.ToString() ;
			m_Z1.Data   = "0.0" ;
			m_X2.Data   = point2.X.ToString() ;
			m_Y2.Data   = point2.Y.ToString() ;
			m_Z2.Data   = "0.0" ;
		}
		#endregion //.メソッド
	}
}
