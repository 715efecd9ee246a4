using System;
using System.IO;
using System.Collections;


namespace SYRALIO
{
	/// <summary>
	/// DxfHatchingCollection の概要の説明です。
	/// </summary>
	public class DxfHatchingCollection : System.Collections.CollectionBase
	{
		#region メンバ変数
		/// <summary>
		/// Owning drawing; HatchIndex numbers its hatching blocks as DimIndex numbers dimensions.
		/// </summary>
		private Dxf m_Dxf = null;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfHatchingCollection(Dxf dxf)
		{
			m_Dxf = dxf ;
		}
		#endregion //.コンストラクタ

		#region メソッド
		/// <summary>
		/// ブロックを保存
		/// </summary>
		public int WriteBlocks(StreamWriter sw)
		{
			// Each hatching is a block (DxfBlockBase) written like a dimension block. Nothing adds
			// hatchings yet, so a drawing writes none.
			int lines = 0;
			try
			{
				for(int i=0 ; i<Count ; i++)
				{
					lines += DxfDimensionCollection.WriteBlockBegin(sw , (DxfBlockBase)List[i]) ;
					lines += DxfDimensionCollection.WriteBlockEnd(sw , (DxfBlockBase)List[i]) ;
				}
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfHatchingCollection.WriteBlocks)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
