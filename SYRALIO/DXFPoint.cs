/*
 * Holds one POINT entity: the constructor fills the common handle and layer and the 10/20/30
 * location, and DxfPointCollection.Write emits AcDbPoint, X, Y and Z after the common pairs.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// DxfPoint を要約します。
	/// </summary>
	public class DxfPoint : DxfEntityBase
	{
		#region メンバ変数
		private DxfData   m_AcDbPoint = new DxfData("100","AcDbPoint") ;
		private DxfData   m_X         = new DxfData("10",string.Empty ) ;
		private DxfData   m_Y         = new DxfData("20",string.Empty ) ;
		private DxfData   m_Z         = new DxfData("30",string.Empty ) ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfPoint(int handle , string layer , PointF point)
		{
			// The handle is written in upper-case hex, so handle 26 becomes "1A".
			Handle.Data = System.Convert.ToString(handle,16).ToUpper() ;
			Layer.Data  = layer ;
			m_X.Data    = point.X.ToString() ;
			m_Y.Data    = point.Y.ToString() ;
			// Z is always "0.0"; only the X and Y of the PointF are used.
			m_Z.Data    = "0.0" ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfData AcDbPoint
		{
			get{ return m_AcDbPoint ;}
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
		#endregion //.プロパティ
	}
}
