/*
 * Typed list of DxfCircle built on CollectionBase. The Add overloads that take geometry draw the
 * next handle from the owning Dxf. Write emits every circle as a CIRCLE entity in group-code/value
 * lines and returns how many lines it wrote.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;


namespace SYRALIO
{
	/// <summary>
	/// DxfCircleCollection の概要の説明です。
	/// </summary>
	public class DxfCircleCollection : System.Collections.CollectionBase
	{
		#region メンバ変数
		private string m_ClassName = "DxfCircleCollection";
		/// <summary>
		/// The owner's Handle counter is shared with every collection built on the same Dxf.
		/// </summary>
		private Dxf    m_Dxf       = null;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfCircleCollection(Dxf dxf)
		{
			m_Dxf  = dxf
				;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// インデクサ
		/// </summary>
		public DxfCircle this[int index]
		{
			get{ return (DxfCircle) List[index]; }
			set{ List[index] = value ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(DxfCircle circle)
		{
			// A circle added ready-made keeps its existing handle unchanged.
			List.Add(circle) ;
		}

		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , string lineType , int color , System.Drawing.PointF center , float radius )
		{
			// The counter is incremented before it is read, so the new handle is one above the
			// highest so far. After Read finds 2A, the first circle added gets 2B.
			m_Dxf.Handle ++ ;
			int m_Handle = m_Dxf.Handle ;
			DxfCircle circle = new DxfCircle(m_Handle,layer,lineType,color,center,radius);
			List.Add(circle) ;
		}

		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , string lineType , System.Drawing.PointF center , float radius )
		{
			m_Dxf.Handle ++ ;
			int m_Handle = m_Dxf.Handle ;
			DxfCircle circle = new DxfCircle(m_Handle,layer,lineType,center,radius);
			List.Add(circle) ;
		}

		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , System.Drawing.PointF center , float radius )
		{
			// This overload leaves both line type and color unset, so Write omits both groups.
			m_Dxf.Handle ++ ;
			int m_Handle = m_Dxf.Handle ;
			DxfCircle circle = new DxfCircle(m_Handle,layer,center,radius);
			List.Add(circle) ;
		}

		/// <summary>
		/// 要素削除
		/// </summary>
		public void Remove(int index)
		{
			// An out-of-range index raises InvalidIndexException, not the exception List.RemoveAt
			// would throw.
			if(0<=index && index<Count)
			{
				List.RemoveAt(index) ;
			}
			else
			{
				throw new InvalidIndexException("ｲﾝﾃﾞｯｸｽが無効です。",m_ClassName) ;
			}
		}

		/// <summary>
		/// 全データを保存
		/// </summary>
		public int Write(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				// Each circle takes 18 lines, plus 2 each for a non-empty LineType and a non-empty
				// Color, so at most 22.
				for(int i=0 ; i<Count ; i++)
				{
					DxfCircle dxfCircle = (DxfCircle)List[i];
					sw.WriteLine("0") ;
					sw.WriteLine("CIRCLE") ;
					sw.WriteLine(dxfCircle.Handle.GCode) ;
					sw.WriteLine(dxfCircle.Handle.Data) ;
					sw.WriteLine(dxfCircle.AcDbEntity.GCode) ;
					sw.WriteLine(dxfCircle.AcDbEntity.Data) ;
					sw.WriteLine(dxfCircle.Layer.GCode) ;
					sw.WriteLine(dxfCircle.Layer.Data) ;
					lines+=8 ;
					// An empty value omits the whole group-code pair.
					if(dxfCircle.LineType.Data != string.Empty)
					{
						sw.WriteLine(dxfCircle.LineType.GCode) ;
						sw.WriteLine(dxfCircle.LineType.Data) ;
						lines+=2 ;
					}
					if(dxfCircle.Color.Data != string.Empty)
					{
						sw.WriteLine(dxfCircle.Color.GCode) ;
						sw.WriteLine(dxfCircle.Color.Data) ;
						lines+=2 ;
					}
					sw.WriteLine(dxfCircle.AcDbCircle.GCode) ;
					sw.WriteLine(dxfCircle.AcDbCircle.Data) ;
					sw.WriteLine(dxfCircle.X.GCode) ;
					sw.WriteLine(dxfCircle.X.Data) ;
					sw.WriteLine(dxfCircle.Y.GCode) ;
					sw.WriteLine(dxfCircle.Y.Data) ;
					sw.WriteLine(dxfCircle.Z.GCode) ;
					sw.WriteLine(dxfCircle.Z.Data) ;
					sw.WriteLine(dxfCircle.Radius.GCode) ;
					sw.WriteLine(dxfCircle.Radius.Data) ;
					lines+=10 ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				// The message gets the method name appended, and the original is kept as the inner
				// exception.
				throw new System.ApplicationException(error.Message + "\n(DxfCircleCollection.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
