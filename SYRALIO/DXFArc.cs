/*
 * Arc entity whose fields are kept as group-code/value pairs, ready for DxfArcCollection.Write to
 * emit in order. Codes 10/20/30 hold the center, 40 the radius, and 50/51 the start and end angles
 * in degrees. Constructors and the angle setters fold angles toward 0-360 with a single
 * plus-or-minus 360 step. Center converts between the stored text and a PointF.
 */
using System;
using System.Drawing;
using Microsoft.VisualBasic;


namespace SYRALIO
{
	/// <summary>
	/// DxfArc を要約します。
	/// </summary>
	public class DxfArc : DxfEntityBase
	{
		#region メンバ変数
		/// <summary>
		/// Passed to InvalidCoordinateException so the error names its source type.
		/// </summary>
		private string    m_ClassName  = "DxfArc" ;
		private DxfData   m_AcDbCircle = new DxfData("100","AcDbCircle")    ;
		private DxfData   m_AcDbArc    = new DxfData("100","AcDbArc") ;
		private DxfData   m_X          = new DxfData("10",string.Empty ) ;
		private DxfData   m_Y          = new DxfData("20",string.Empty ) ;
		private DxfData   m_Z          = new DxfData("30",string.Empty )  ;
		private DxfData   m_Radius     = new DxfData("40",string.Empty ) ;
		private DxfData   m_StartAngle = new DxfData("50",string.Empty);
		private DxfData   m_EndAngle   = new DxfData("51",string.Empty)   ;

		#endregion //.メンバ変数
        
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfArc()
		{
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfArc(int handle , string layer , string lineType , int color , PointF point , float radius , float startAngle , float endAngle)
		{
			// The handle is stored as uppercase hex, for example 255 becomes FF, which is the form
			// Dxf.Read parses back.
			Handle.Data     = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data      = layer ;
			LineType.Data   = lineType ;
			// Only this overload sets Color. The other overloads leave the inherited Color as it
			// was, and the collection's Write omits it when empty.
			Color.Data      = color.ToString() ;
			m_X.Data          = point.X.ToString() ;
			m_Y.Data          = point.Y.ToString() ;
			// Z is fixed at 0.0 because every arc is built in the XY plane.
			m_Z.Data          = "0.0" ;
			m_Radius.Data     = radius.ToString() ;
			//開始角度
			if(startAngle < 0f)startAngle += 360f ;
			else if(startAngle >= 360f)startAngle -= 360f ;
			//終了角度
			if(endAngle < 0f)endAngle += 360f ;
			else if(endAngle >= 360f)endAngle -= 360f ;
			// One step only: -90 becomes 270, 360 becomes 0 and 400 becomes 40. Inputs in [-360,
			// 720) land in [0, 360).
			m_StartAngle.Data = startAngle.ToString() ;
			m_EndAngle.Data   = endAngle.ToString() ;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfArc(int handle , string layer , string lineType , PointF point , float radius , float startAngle , float endAngle)
		{
			Handle.Data     = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data      = layer ;
			LineType.Data   = lineType ;
			m_X.Data          = point.X.ToString() ;
			m_Y.Data          = point.Y.ToString() ;
			m_Z.Data          = "0.0" ;
			m_Radius.Data     = radius.ToString() ;
			//開始角度
			if(startAngle < 0f)startAngle += 360f ;
			else if(startAngle >= 360f)startAngle -= 360f ;
			//終了角度
			if(endAngle < 0f)endAngle += 360f ;
			else if(endAngle >= 360f)endAngle -= 360f ;
			m_StartAngle.Data = startAngle.ToString() ;
			m_EndAngle.Data   = endAngle.ToString() ;
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfArc(int handle , string layer , PointF point , float radius , float startAngle , float endAngle)
		{
			// This overload sets neither line type nor color and keeps the inherited values.
			Handle.Data     = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data      = layer ;
			m_X.Data          = point.X.ToString() ;
			m_Y.Data          = point.Y.ToString() ;
			m_Z.Data          = "0.0" ;
			m_Radius.Data     = radius.ToString() ;
			//開始角度
			if(startAngle < 0f)startAngle += 360f ;
			else if(startAngle >= 360f)startAngle -= 360f ;
			//終了角度
			if(endAngle < 0f)endAngle += 360f ;
			else if(endAngle >= 360f)endAngle -= 360f ;
			m_StartAngle.Data = startAngle.ToString() ;
			m_EndAngle.Data   = endAngle.ToString() ;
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
		public DxfData AcDbArc
		{
			get{ return m_AcDbArc ;}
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
				// Both texts must pass the VB IsNumeric test, or InvalidCoordinateException is
				// thrown. An arc made with the parameterless constructor has empty X and Y, so the
				// getter throws for it.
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
				// The setter resets Z to 0.0, dropping any elevation that was read or set before.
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
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData StartAngle
		{
			get{ return m_StartAngle ;}
			// value.Data is parsed with Convert.ToSingle, so non-numeric text throws before
			// m_StartAngle changes. The normalized text is written back into the passed DxfData,
			// and that same object is stored, so the caller's instance changes too.
			set
			{
				//開始角度
				float sa = System.Convert.ToSingle(value.Data);
				if(sa < 0f)sa += 360f ;
				else if(sa >= 360f)sa -= 360f ;
				value.Data = sa.ToString() ;
				m_StartAngle = value;
			}
		}
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData EndAngle
		{
			get{ return m_EndAngle ;}
			// Same rules as StartAngle: it parses, makes one 360 step, writes back into the
			// argument and stores it by reference.
			set
			{
				//終了角度
				float ea = System.Convert.ToSingle(value.Data);
				if(ea < 0f)ea += 360f ;
				else if(ea >= 360f)ea -= 360f ;
				value.Data = ea.ToString() ;
				m_EndAngle = value;
			}
		}
		#endregion //.プロパティ
	}
}
