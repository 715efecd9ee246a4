using System;
using System.Drawing;
using System.IO;
using System.Collections;


namespace SYRALIO
{
	/// <summary>
	/// DxfLineCollection の概要の説明です。
	/// </summary>
	public class DxfLineCollection : System.Collections.CollectionBase
	{
		#region メンバ変数
		/// <summary>
		/// Owning drawing, the source of handles for the Add overloads that build lines.
		/// </summary>
		private Dxf    m_Dxf       = null;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfLineCollection(Dxf dxf)
		{
			m_Dxf = dxf ;
		}
		#endregion //.コンストラクタ

		#region メソッド
		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , string lineType , PointF point1 , PointF point2)
		{
			// Incrementing first gives the new line the next free handle, as for arcs.
			m_Dxf.Handle ++ ;
			List.Add(new DxfLine(m_Dxf.Handle,layer,lineType,point1,point2)) ;
		}

		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , PointF point1 , PointF point2)
		{
			m_Dxf.Handle ++ ;
			List.Add(new DxfLine(m_Dxf.Handle,layer,point1,point2)) ;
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
					DxfLine e = (DxfLine)List[i];
					lines += e.Write(sw, "LINE", e.AcDbLine, e.X1, e.Y1, e.Z1, e.X2, e.Y2, e.Z2) ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfLineCollection.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
