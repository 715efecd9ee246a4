using System;
using System.Drawing;
using System.IO;
using System.Collections;


namespace SYRALIO
{
	/// <summary>
	/// DxfDimensionCollection の概要の説明です。
	/// </summary>
	public class DxfDimensionCollection : System.Collections.CollectionBase
	{
		#region メンバ変数
		/// <summary>
		/// Owning drawing, passed to each dimension built by Add so that it takes its handles,
		/// "*D" number, scale and dimension settings from it.
		/// </summary>
		private Dxf m_Dxf = null;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfDimensionCollection(Dxf dxf)
		{
			m_Dxf = dxf ;
		}
		#endregion //.コンストラクタ

		#region メソッド
		/// <summary>
		/// 要素追加
		/// </summary>
		public void Add(string layer , DimensionSideEnum side , float offset , float extRatio , PointF point1 , PointF point2 , string text , string textStyle , float textHeight , DimensionTextLocationEnum textLocation)
		{
			// DimensionUseText chooses TEXT or MTEXT for the label.
			List.Add(new DxfDimension(m_Dxf , side , offset , extRatio , layer , point1 , point2 , text , textStyle , textHeight , textLocation , m_Dxf.DimensionUseText)) ;
		}

		/// <summary>
		/// ブロックを保存
		/// </summary>
		public int WriteBlocks(StreamWriter sw)
		{
			// Each dimension is an anonymous block: BLOCK, its lines, points and label, ENDBLK.
			int lines = 0;
			try
			{
				for(int i=0 ; i<Count ; i++)
				{
					DxfDimension dim = (DxfDimension)List[i];
					lines += WriteBlockBegin(sw , dim) ;
					lines += dim.Lines.Write(sw) ;
					lines += dim.Points.Write(sw) ;
					if(dim.MTexts != null) lines += dim.MTexts.Write(sw) ;
					if(dim.Texts != null) lines += dim.Texts.Write(sw) ;
					lines += WriteBlockEnd(sw , dim) ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfDimensionCollection.WriteBlocks)" , error) ;
			}
		}

		/// <summary>
		/// テーブルを保存
		/// </summary>
		public int WriteTables(StreamWriter sw , string ownerHandle)
		{
			// One BLOCK_RECORD entry per dimension, owned by the BLOCK_RECORD table.
			int lines = 0;
			try
			{
				for(int i=0 ; i<Count ; i++)
				{
					DxfDimensionTable table = ((DxfDimension)List[i]).Table;
					DxfData[] data = { new DxfData("0","BLOCK_RECORD") , table.Handle , new DxfData("330",ownerHandle) ,
						table.AcDbSymbolTableRecord , table.AcDbBlockTableRecord , table.Name } ;
					lines += WritePairs(sw , data) ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfDimensionCollection.WriteTables)" , error) ;
			}
		}

		/// <summary>
		/// エンティティを保存
		/// </summary>
		public int WriteEntities(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				for(int i=0 ; i<Count ; i++)
				{
					lines += ((DxfDimension)List[i]).Entity.Write(sw) ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfDimensionCollection.WriteEntities)" , error) ;
			}
		}

		/// <summary>
		/// ブロック開始を保存
		/// </summary>
		internal static int WriteBlockBegin(StreamWriter sw , DxfBlockBase block)
		{
			// Name2nd returns the Name object, whose group code is 2, so the second name is
			// written here under its own code 3.
			DxfData[] data = { new DxfData("0","BLOCK") , block.BlockHandle , block.AcDbEntity , block.Layer , block.AcDbBlockBegin ,
				block.Name , block.Flag , block.X , block.Y , block.Z , new DxfData("3",block.Name2nd.Data) , block.Xref } ;
			return WritePairs(sw , data) ;
		}

		/// <summary>
		/// ブロック終了を保存
		/// </summary>
		internal static int WriteBlockEnd(StreamWriter sw , DxfBlockBase block)
		{
			DxfData[] data = { block.EndBlock , block.EndBlockHandle , block.AcDbEntity , block.Layer , block.AcDbBlockEnd } ;
			return WritePairs(sw , data) ;
		}

		/// <summary>
		/// データを保存
		/// </summary>
		private static int WritePairs(StreamWriter sw , DxfData[] data)
		{
			foreach(DxfData d in data)
			{
				sw.WriteLine(d.GCode) ;
				sw.WriteLine(d.Data) ;
			}
			return 2*data.Length ;
		}
		#endregion //.メソッド
	}
}
