using System;

namespace SYRALIO
{
	/// <summary>
	/// DxfObjects の概要の説明です。
	/// </summary>
	public class DxfObjects : DxfSectionBase
	{
		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfObjects()
		{
			// A new drawing holds only the root dictionary and its group dictionary. Handles A and
			// B belong to the fixed handles that DxfTables reserves for a new drawing.
			AddData(new string[]{
				"0","DICTIONARY", "5","A", "330","0", "100","AcDbDictionary", "281","1", "3","ACAD_GROUP", "350","B",
				"0","DICTIONARY", "5","B", "330","A", "100","AcDbDictionary", "281","1" });
		}
		#endregion //.コンストラクタ

		#region メソッド
		/// <summary>
		/// 全データを保存
		/// </summary>
		public int Write(System.IO.StreamWriter sw)
		{
			// Writes the stored pairs unchanged between SECTION and ENDSEC.
			int lines=0 ;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("OBJECTS");
				lines = 4;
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
				throw new System.ApplicationException(error.Message + "\n(DxfObjects.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
