/*
 * Typed list of DxfArc built on CollectionBase. The Add overloads that take geometry draw the next
 * handle from the owning Dxf. Write emits every arc as an ARC entity in group-code/value lines and
 * returns the number of lines written.
 */
using System;
using System.Drawing;
using System.IO;
using System.Collections;


namespace SYRALIO
{
	/// <summary>
	/// DxfArcCollection の概要の説明です。
	/// </summary>
	public class DxfArcCollection : System.Collections.CollectionBase
	{
		#region メンバ変数
		private string m_ClassName = "DxfArcCollection";
		/// <summary>
		/// The owner's Handle counter is shared with every collection built on the same Dxf; a null
		/// owner makes the geometry overloads of Add throw.
		/// </summary>
		private Dxf m_Dxf  = null;

		#endregion //.メンバ変数
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfArcCollection(Dxf dxf)
		{
			m_Dxf = dxf ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// インデクサ
		/// </summary>
		public DxfArc this[int index]
		{
			get{ return (DxfArc) List[index]; }
			set{ List[index] = value ;}
		}
		#endregion //.プロパティ


		#region メソッド
		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(DxfArc arc)
		{
			// An arc added ready-made keeps whatever handle it already has.
			List.Add(arc) ;
		}

		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , string lineType , int color , System.Drawing.PointF center , float radius , float startAngle , float endAngle)
		{
			// The counter is incremented before it is read, so the new arc is one above the
			// highest so far. After Read finds 2A, the first arc added gets 2B.
			m_Dxf.Handle ++ ;
			int m_Handle = m_Dxf.Handle ;
			DxfArc arc = new DxfArc(m_Handle,layer,lineType,color,center,radius,startAngle,endAngle);
			List.Add(arc) ;
		}

		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , string lineType , System.Drawing.PointF center , float radius , float startAngle , float endAngle)
		{
			m_Dxf.Handle ++ ;
			int m_Handle = m_Dxf.Handle ;
			DxfArc arc = new DxfArc(m_Handle,layer,lineType,center,radius,startAngle,endAngle);
			List.Add(arc) ;
		}


		/// <summary>
		/// 要素削除
		/// </summary>
		public void Remove(int index)
		{
			// An out-of-range index raises InvalidIndexException, not the
			// ArgumentOutOfRangeException that List.RemoveAt would throw.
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
				// Each arc takes 24 lines, plus 2 each for a non-empty LineType and a non-empty
				// Color, so at most 28.
				for(int i=0 ; i<Count ; i++)
				{
					DxfArc dxfArc = (DxfArc)List[i];
					sw.WriteLine("0") ;
					sw.WriteLine("ARC") ;
					sw.WriteLine(dxfArc.Handle.GCode) ;
					sw.WriteLine(dxfArc.Handle.Data) ;
					sw.WriteLine(dxfArc.AcDbEntity.GCode) ;
					sw.WriteLine(dxfArc.AcDbEntity.Data) ;
					sw.WriteLine(dxfArc.Layer.GCode) ;
					sw.WriteLine(dxfArc.Layer.Data) ;
					lines+=8 ;
					// An empty value omits the whole group-code pair.
					if(dxfArc.LineType.Data != string.Empty)
					{
						sw.WriteLine(dxfArc.LineType.GCode) ;
						sw.WriteLine(dxfArc.LineType.Data) ;
						lines+=2 ;
					}
					if(dxfArc.Color.Data != string.Empty)
					{
						sw.WriteLine(dxfArc.Color.GCode) ;
						sw.WriteLine(dxfArc.Color.Data) ;
						lines+=2 ;
					}
					sw.WriteLine(dxfArc.AcDbCircle.GCode) ;
					sw.WriteLine(dxfArc.AcDbCircle.Data) ;
					sw.WriteLine(dxfArc.X.GCode) ;
					sw.WriteLine(dxfArc.X.Data) ;
					sw.WriteLine(dxfArc.Y.GCode) ;
					sw.WriteLine(dxfArc.Y.Data) ;
					sw.WriteLine(dxfArc.Z.GCode) ;
					sw.WriteLine(dxfArc.Z.Data) ;
					sw.WriteLine(dxfArc.Radius.GCode) ;
					sw.WriteLine(dxfArc.Radius.Data) ;
					sw.WriteLine(dxfArc.AcDbArc.GCode) ;
					sw.WriteLine(dxfArc.AcDbArc.Data) ;
					sw.WriteLine(dxfArc.StartAngle.GCode) ;
					sw.WriteLine(dxfArc.StartAngle.Data) ;
					sw.WriteLine(dxfArc.EndAngle.GCode) ;
					sw.WriteLine(dxfArc.EndAngle.Data) ;
					lines+=16 ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				// The message gets the method name appended, and the original is kept as the inner
				// exception.
				throw new System.ApplicationException(error.Message + "\n(DxfArcCollection.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
