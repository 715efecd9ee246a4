using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// DxfMText を要約します。
	/// </summary>
	public class DxfMText : DxfEntityBase
	{
		#region メンバ変数
		private DxfData   m_AcDbMText = new DxfData("100","AcDbMText") ;
		private DxfData   m_X         = new DxfData("10",string.Empty ) ;
		private DxfData   m_Y         = new DxfData("20",string.Empty ) ;
		private DxfData   m_Z         = new DxfData("30",string.Empty ) ;
		private DxfData   m_Height    = new DxfData("40",string.Empty ) ;
		/// <summary>
		/// Attachment 5 is middle centre: the insertion point is the centre of the text.
		/// </summary>
		private DxfData   m_Attach    = new DxfData("71","5" ) ;
		private DxfData   m_Text      = new DxfData("1",string.Empty ) ;
		private DxfData   m_Style     = new DxfData("7","STANDARD" ) ;
		private DxfData   m_Angle     = new DxfData("50","0" ) ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfMText(int handle , string layer , string text , float height , PointF point , string style , float angle)
		{
			// The angle is written in degrees.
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
		public DxfData AcDbMText
		{
			get{ return m_AcDbMText ;}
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
		public DxfData Attach
		{
			get{ return m_Attach ;}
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
		public DxfData Style
		{
			get{ return m_Style ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Angle
		{
			get{ return m_Angle ;}
		}
		#endregion //.プロパティ
	}
}
