/*
 * CLASSES section. Write echoes the pairs that Dxf.Read stored in Data between SECTION/CLASSES and
 * ENDSEC and returns the number of lines written.
 */
using System;

namespace SYRALIO
{
	/// <summary>
	/// DxfClasses の概要の説明です。
	/// </summary>
	public class DxfClasses : DxfSectionBase
	{
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfClasses()
		{
		}
		#endregion //.コンストラクタ

		#region メソッド
		/// <summary>
		/// 全データを保存
		/// </summary>
		public int Write(System.IO.StreamWriter sw)
		{
			int lines=0 ;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("CLASSES");
				lines = 4;
				// Pairs are written back in the order Read stored them. With no data the section
				// is still written, as 6 lines.
				for(int i=0 ; i<Data.Count ; i++)
				{
					string gcode=((DxfData)Data[i]).GCode;
					string data =((DxfData)Data[i]).Data;
					sw.WriteLine(gcode);
					sw.WriteLine(data);
					lines += 2;
				}
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				lines += 2;
				return lines ;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfClasses.Write)" , error) ;
			}
		}


		#endregion //.メソッド
	}
}
