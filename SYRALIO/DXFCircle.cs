/*
 * Circle entity whose fields are kept as group-code/value pairs for DxfCircleCollection.Write:
 * 10/20/30 hold the center and 40 the radius. Constructors turn the handle into uppercase hex and
 * numbers into text. Center converts between that text and a PointF and throws when the text is
 * not numeric.
 */
using System;
using System.Drawing;
using Microsoft.VisualBasic;

namespace SYRALIO
{
	/// <summary>
	/// DxfCircle を要約します。
	/// </summary>
	public class DxfCircle : DxfEntityBase
	{
		#region メンバ変数
		/// <summary>
		/// Passed to InvalidCoordinateException so the error names its source type.
		/// </summary>
		private string    m_ClassName  = "DxfCircle" ;
		private DxfData   m_AcDbCircle = new DxfData("100","AcDbCircle")    ;
		private DxfData   m_X          = new DxfData("10",string.Empty ) ;
		private DxfData   m_Y          = new DxfData("20",string.Empty ) ;
		private DxfData   m_Z          = new DxfData("30",string.Empty )  ;
		private DxfData   m_Radius     = new DxfData("40",string.Empty ) ;

		#endregion //.メンバ変数
        
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfCircle()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfCircle(int handle , string layer , string lineType , int color , PointF center , float radius )
		{
			// The handle is stored as uppercase hex, for example 255 becomes FF, matching what
			// Dxf.Read parses back.
			Handle.Data     = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data      = layer ;
			LineType.Data   = lineType ;
			// Only this overload sets Color; the others leave the inherited value, which Write
			// skips when empty.
			Color.Data      = color.ToString() ;
			m_X.Data          = center.X.ToString() ;
			m_Y.Data          = center.Y.ToString() ;
			// Z is fixed at 0.0 because every circle is built in the XY plane.
			m_Z.Data          = "0.0" ;
			m_Radius.Data     = radius.ToString() ;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfCircle(int handle , string layer , string lineType , PointF center , float radius)
		{
			Handle.Data     = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data      = layer ;
			LineType.Data   = lineType ;
			m_X.Data          = center.X.ToString() ;
			m_Y.Data          = center.Y.ToString() ;
			m_Z.Data          = "0.0" ;
			m_Radius.Data     = radius.ToString() ;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfCircle(int handle , string layer , PointF center , float radius )
		{
			// This overload sets neither line type nor color.
			Handle.Data     = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data      = layer ;
			m_X.Data          = center.X.ToString() ;
			m_Y.Data          = center.Y.ToString() ;
			m_Z.Data          = "0.0" ;
			m_Radius.Data     = radius.ToString() ;
		}
		#endregion //.コンストラクタ

		#region プロパティ

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData AcDbCircle
		{
			get{ return m_AcDbCircle ;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData X
		{
			get{ return m_X ;}
			set{ m_X = value;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Y
		{
			get{ return m_Y ;}
			set{ m_Y = value;}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Z
		{
			get{ return m_Z ;}
			set{ m_Z = value;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public System.Drawing.PointF Center
		{
			get
			{
				// Both texts must pass the VB IsNumeric test, otherwise InvalidCoordinateException
				// is thrown. A circle made with the parameterless constructor has empty X and Y
				// and so throws here.
				if(Information.IsNumeric(m_X.Data) && Information.IsNumeric(m_Y.Data))
				{
					float x = System.Convert.ToSingle(m_X.Data);
					float y = System.Convert.ToSingle(m_Y.Data);
					return new System.Drawing.PointF(x,y);
				}
				else throw new InvalidCoordinateException("座標設定が無効です。",m_ClassName);
			}
			set
			{
				// Assigning Center resets Z to 0.0 and discards any elevation.
				m_X.Data = value.X.ToString();
				m_Y.Data = value.Y.ToString();
				m_Z.Data = "0.0";
			}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData Radius
		{
			get{ return m_Radius ;}
			set{ m_Radius = value;}
		}
		#endregion //.プロパティ
	}
}
