using System;
using System.Drawing;
using System.IO;
using System.Collections;


namespace SYRALIO
{
	/// <summary>
	/// DxfTextCollection の概要の説明です。
	/// </summary>
	public class DxfTextCollection : System.Collections.CollectionBase
	{
		#region メンバ変数
		/// <summary>
		/// Owning drawing, the source of handles and the scale for the Add overloads that build texts.
		/// </summary>
		private Dxf    m_Dxf       = null;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfTextCollection(Dxf dxf)
		{
			m_Dxf = dxf ;
		}
		#endregion //.コンストラクタ

		#region メソッド
		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , string text , float height , PointF point , string style , float angle)
		{
			// The height is a paper height: it is multiplied by the drawing scale, the same factor
			// that the callers use to place the text. The angle is in degrees.
			m_Dxf.Handle ++ ;
			List.Add(new DxfText(m_Dxf.Handle,layer,text,height*m_Dxf.Scale,point,style,angle)) ;
		}

		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , string text , float height , PointF point , string style)
		{
			m_Dxf.Handle ++ ;
			List.Add(new DxfText(m_Dxf.Handle,layer,text,height*m_Dxf.Scale,point,style,0f)) ;
		}

		/// <summary>
		/// 全データを保存
		/// </summary>
		public int Write(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				for(int i=0 ; i<Count ; i++)
				{
					DxfText e = (DxfText)List[i];
					lines += e.Write(sw, "TEXT", e.AcDbText, e.X, e.Y, e.Z, e.Height, e.Text, e.Angle, e.Style, e.AcDbText2nd) ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfTextCollection.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
