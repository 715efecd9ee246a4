using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// DxfText を要約します。
	/// </summary>
	public class DxfText : DxfEntityBase
	{
		#region メンバ変数
		/// <summary>
		/// TEXT carries its subclass marker twice: once before the insertion point and once at the
		/// end of the record.
		/// </summary>
		private DxfData   m_AcDbText    = new DxfData("100","AcDbText") ;
		private DxfData   m_X           = new DxfData("10",string.Empty ) ;
		private DxfData   m_Y           = new DxfData("20",string.Empty ) ;
		private DxfData   m_Z           = new DxfData("30",string.Empty ) ;
		private DxfData   m_Height      = new DxfData("40",string.Empty ) ;
		private DxfData   m_Text        = new DxfData("1",string.Empty ) ;
		private DxfData   m_Angle       = new DxfData("50","0" ) ;
		private DxfData   m_Style       = new DxfData("7","STANDARD" ) ;
		private DxfData   m_AcDbText2nd = new DxfData("100","AcDbText") ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfText(int handle , string layer , string text , float height , PointF point , string style , float angle)
		{
			// The point is the lower left of the text, and the angle is in degrees.
			Handle.Data   = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data    = layer ;
			m_X.Data      = point.X.ToString() ;
			m_Y.Data      = point.Y.ToString() ;
			m_Z.Data      = "0.0" ;
			m_Height.Data = height.ToString() ;
			m_Text.Data   = text ;
			m_Style.Data  = style ;
			m_Angle.Data  = angle.ToString() ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData AcDbText
		{
			get{ return m_AcDbText ;}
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
		public DxfData Height
		{
			get{ return m_Height ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Text
		{
			get{ return m_Text ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Angle
		{
			get{ return m_Angle ;}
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
		public DxfData AcDbText2nd
		{
			get{ return m_AcDbText2nd ;}
		}
		#endregion //.プロパティ
	}
}
