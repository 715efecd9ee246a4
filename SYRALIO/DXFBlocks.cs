/*
 * BLOCKS section. Data holds the pairs collected by Dxf.Read, and Write re-emits them between
 * SECTION/BLOCKS and ENDSEC. It then appends the block definitions generated by the dimension and
 * hatching collections.
 */
using System;


namespace SYRALIO
{
	/// <summary>
	/// DxfBlocks の概要の説明です。
	/// </summary>
	public class DxfBlocks : DxfSectionBase
	{
		#region メンバ変数
		private DxfDimensionCollection    m_Dimensions ;
		private DxfHatchingCollection     m_Hatchings ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfBlocks(Dxf dxf)
		{
			// Both collections receive the owning Dxf so their new blocks draw handles from its
			// shared counter.
			m_Dimensions = new DxfDimensionCollection(dxf) ;
			m_Hatchings  = new DxfHatchingCollection(dxf) ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfDimensionCollection Dimensions
		{
			get{ return m_Dimensions ;}
			set{ m_Dimensions = value ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfHatchingCollection Hatchings
		{
			get{ return m_Hatchings ;}
			set{ m_Hatchings = value ;}
		}

		#endregion //.プロパティ

		#region メソッド

		/// <summary>
		/// データを保存
		/// </summary>
		public int Write(System.IO.StreamWriter sw)
		{
			int lines = 0;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("BLOCKS");
				lines = 4;
				for(int i=0 ; i<Data.Count ; i++)
				{
					string gcode=((DxfData)Data[i]).GCode;
					string data =((DxfData)Data[i]).Data;
					sw.WriteLine(gcode);
					sw.WriteLine(data);
					lines += 2;
				}
				// Generated blocks are written after every loaded pair and before ENDSEC. The
				// total includes the 4 opening lines and the 2 closing ones.
				lines += m_Dimensions.WriteBlocks(sw);
				lines += m_Hatchings.WriteBlocks(sw);
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				lines += 2;
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfBlocks.Write)" , error) ;
			}
		}

		#endregion //.メソッド
	}
}
