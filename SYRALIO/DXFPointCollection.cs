using System;
using System.Drawing;
using System.IO;
using System.Collections;


namespace SYRALIO
{
	/// <summary>
	/// DxfPointCollection の概要の説明です。
	/// </summary>
	public class DxfPointCollection : System.Collections.CollectionBase
	{
		#region メンバ変数
		/// <summary>
		/// Owning drawing, the source of handles for the Add overloads that build points.
		/// </summary>
		private Dxf    m_Dxf       = null;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfPointCollection(Dxf dxf)
		{
			m_Dxf = dxf ;
		}
		#endregion //.コンストラクタ

		#region メソッド
		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , PointF point)
		{
			// Incrementing first gives the new point the next free handle, as for arcs.
			m_Dxf.Handle ++ ;
			List.Add(new DxfPoint(m_Dxf.Handle,layer,point)) ;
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
					DxfPoint e = (DxfPoint)List[i];
					lines += e.Write(sw, "POINT", e.AcDbPoint, e.X, e.Y, e.Z) ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfPointCollection.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
