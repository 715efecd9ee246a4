using System;
using System.IO;

namespace SYRALIO
{
	/// <summary>
	/// DxfEntities の概要の説明です。
	/// </summary>
	public class DxfEntities : DxfSectionBase
	{
		#region メンバ変数
		private Dxf                 m_Dxf     = null ;
		private DxfLineCollection   m_Lines   ;
		private DxfArcCollection    m_Arcs    ;
		private DxfCircleCollection m_Circles ;
		private DxfTextCollection   m_Texts   ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfEntities(Dxf dxf)
		{
			// The collections get the drawing so they can take handles from it. The drawing is
			// also kept for the DIMENSION entities of Blocks.Dimensions.
			m_Dxf     = dxf ;
			m_Lines   = new DxfLineCollection(dxf) ;
			m_Arcs    = new DxfArcCollection(dxf) ;
			m_Circles = new DxfCircleCollection(dxf) ;
			m_Texts   = new DxfTextCollection(dxf) ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfLineCollection Lines
		{
			get{ return m_Lines ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfArcCollection Arcs
		{
			get{ return m_Arcs ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfCircleCollection Circles
		{
			get{ return m_Circles ;}
		}

		/// <summary>
		/// プロパティ
		/// </summary>
		public DxfTextCollection Texts
		{
			get{ return m_Texts ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// データを保存
		/// </summary>
		public int Write(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("ENTITIES");
				lines = 4;
				// Raw pairs from the file go first, then the added entities and the DIMENSION
				// entities that refer to the generated "*D" blocks.
				for(int i=0 ; i<Data.Count ; i++)
				{
					string gcode=((DxfData)Data[i]).GCode;
					string data =((DxfData)Data[i]).Data;
					sw.WriteLine(gcode);
					sw.WriteLine(data);
					lines += 2;
				}
				lines += m_Lines.Write(sw);
				lines += m_Arcs.Write(sw);
				lines += m_Circles.Write(sw);
				lines += m_Texts.Write(sw);
				lines += m_Dxf.Blocks.Dimensions.WriteEntities(sw);
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				lines += 2;
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfEntities.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
