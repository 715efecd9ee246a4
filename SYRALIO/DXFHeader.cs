using System;

namespace SYRALIO
{
	/// <summary>
	/// DxfHeader の概要の説明です。
	/// </summary>
	public class DxfHeader : DxfSectionBase
	{
		#region メンバ変数
		/// <summary>
		/// Value written for $HANDSEED. Dxf.Write sets it to Handle+1 in upper-case hex.
		/// </summary>
		private string m_HandSeed = "1" ;
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfHeader()
		{
			// A new drawing is an AutoCAD 2000 file with the Japanese code page, the format the
			// entity writers follow. Read replaces these pairs with the file's own.
			AddData(new string[]{ "9","$ACADVER", "1","AC1015", "9","$DWGCODEPAGE", "3","ANSI_932", "9","$HANDSEED", "5","1" });
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// 通し番号の初期値プロパティ
		/// </summary>
		public string HandSeed
		{
			get{ return m_HandSeed ;}
			set{ m_HandSeed = value ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// 全データを保存
		/// </summary>
		public int Write(System.IO.StreamWriter sw)
		{
			int lines = 0;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("HEADER");
				lines = 4;
				// The value pair that follows "9/$HANDSEED" is written with HandSeed instead of the
				// stored value. A header without the variable gets it added before ENDSEC.
				bool isSeed = false;
				bool hasSeed = false;
				for(int i=0 ; i<Data.Count ; i++)
				{
					string gcode=((DxfData)Data[i]).GCode;
					string data =((DxfData)Data[i]).Data;
					if(isSeed && gcode != "9") data = m_HandSeed;
					isSeed = (gcode == "9" && data.ToUpper() == "$HANDSEED");
					if(isSeed) hasSeed = true;
					sw.WriteLine(gcode);
					sw.WriteLine(data);
					lines += 2;
				}
				if(!hasSeed)
				{
					sw.WriteLine("9");
					sw.WriteLine("$HANDSEED");
					sw.WriteLine("5");
					sw.WriteLine(m_HandSeed);
					lines += 4;
				}
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				lines += 2;
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfHeader.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
