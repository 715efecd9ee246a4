using System;
using System.Collections;
using System.IO;

namespace SYRALIO
{
	/// <summary>
	/// DxfTables の概要の説明です。
	/// </summary>
	public class DxfTables : DxfSectionBase
	{
		#region メンバ変数
		/// <summary>
		/// Owning drawing: the source of handles for added records and of the generated
		/// dimension blocks whose BLOCK_RECORD entries this section writes.
		/// </summary>
		private Dxf       m_Dxf      = null ;
		private ArrayList m_LineType = new ArrayList() ;
		private ArrayList m_Layer    = new ArrayList() ;

		/// <summary>
		/// Handles 1 to 18 (hex) are the fixed handles of a new drawing: the tables and records
		/// here, the model and paper space blocks, and the two dictionaries of DxfObjects.
		/// </summary>
		private const int m_FixedHandles = 0x18 ;
		private static readonly string[] m_NewTables = {
			"0","TABLE", "2","VPORT", "5","1", "330","0", "100","AcDbSymbolTable", "70","0", "0","ENDTAB",
			"0","TABLE", "2","LTYPE", "5","2", "330","0", "100","AcDbSymbolTable", "70","3",
			"0","LTYPE", "5","16", "330","2", "100","AcDbSymbolTableRecord", "100","AcDbLinetypeTableRecord", "2","ByBlock", "70","0", "3","", "72","65", "73","0", "40","0.0",
			"0","LTYPE", "5","17", "330","2", "100","AcDbSymbolTableRecord", "100","AcDbLinetypeTableRecord", "2","ByLayer", "70","0", "3","", "72","65", "73","0", "40","0.0",
			"0","LTYPE", "5","18", "330","2", "100","AcDbSymbolTableRecord", "100","AcDbLinetypeTableRecord", "2","Continuous", "70","0", "3","Solid line", "72","65", "73","0", "40","0.0",
			"0","ENDTAB",
			"0","TABLE", "2","LAYER", "5","3", "330","0", "100","AcDbSymbolTable", "70","1",
			"0","LAYER", "5","C", "330","3", "100","AcDbSymbolTableRecord", "100","AcDbLayerTableRecord", "2","0", "70","0", "62","7", "6","Continuous",
			"0","ENDTAB",
			"0","TABLE", "2","STYLE", "5","4", "330","0", "100","AcDbSymbolTable", "70","1",
			"0","STYLE", "5","D", "330","4", "100","AcDbSymbolTableRecord", "100","AcDbTextStyleTableRecord", "2","STANDARD", "70","0", "40","0.0", "41","1.0", "50","0.0", "71","0", "42","2.5", "3","msgothic.ttc", "4","",
			"0","ENDTAB",
			"0","TABLE", "2","VIEW", "5","5", "330","0", "100","AcDbSymbolTable", "70","0", "0","ENDTAB",
			"0","TABLE", "2","UCS", "5","6", "330","0", "100","AcDbSymbolTable", "70","0", "0","ENDTAB",
			"0","TABLE", "2","APPID", "5","7", "330","0", "100","AcDbSymbolTable", "70","1",
			"0","APPID", "5","E", "330","7", "100","AcDbSymbolTableRecord", "100","AcDbRegAppTableRecord", "2","ACAD", "70","0",
			"0","ENDTAB",
			"0","TABLE", "2","DIMSTYLE", "5","8", "330","0", "100","AcDbSymbolTable", "70","1", "100","AcDbDimStyleTable",
			"0","DIMSTYLE", "105","F", "330","8", "100","AcDbSymbolTableRecord", "100","AcDbDimStyleTableRecord", "2","STANDARD", "70","0",
			"0","ENDTAB",
			"0","TABLE", "2","BLOCK_RECORD", "5","9", "330","0", "100","AcDbSymbolTable", "70","2",
			"0","BLOCK_RECORD", "5","10", "330","9", "100","AcDbSymbolTableRecord", "100","AcDbBlockTableRecord", "2","*Model_Space", "340","0",
			"0","BLOCK_RECORD", "5","11", "330","9", "100","AcDbSymbolTableRecord", "100","AcDbBlockTableRecord", "2","*Paper_Space", "340","0",
			"0","ENDTAB" };
		private static readonly string[] m_NewBlocks = {
			"0","BLOCK", "5","12", "330","10", "100","AcDbEntity", "8","0", "100","AcDbBlockBegin", "2","*Model_Space", "70","0", "10","0.0", "20","0.0", "30","0.0", "3","*Model_Space", "1","",
			"0","ENDBLK", "5","13", "330","10", "100","AcDbEntity", "8","0", "100","AcDbBlockEnd",
			"0","BLOCK", "5","14", "330","11", "100","AcDbEntity", "67","1", "8","0", "100","AcDbBlockBegin", "2","*Paper_Space", "70","0", "10","0.0", "20","0.0", "30","0.0", "3","*Paper_Space", "1","",
			"0","ENDBLK", "5","15", "330","11", "100","AcDbEntity", "67","1", "8","0", "100","AcDbBlockEnd" };
		#endregion //.メンバ変数

		#region コンストラクタ
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DxfTables(Dxf dxf)
		{
			// A new drawing gets the tables and blocks every CAD program expects, so it can be
			// written without reading a file first. Read replaces them with the file's own pairs.
			m_Dxf = dxf ;
			AddData(m_NewTables) ;
			dxf.Blocks.AddData(m_NewBlocks) ;
			if(dxf.Handle < m_FixedHandles) dxf.Handle = m_FixedHandles ;
			Analyze() ;
		}
		#endregion //.コンストラクタ

		#region プロパティ
		/// <summary>
		/// 線種リストプロパティ（DxfLineType）
		/// </summary>
		public ArrayList LineType
		{
			get{ return m_LineType ;}
		}

		/// <summary>
		/// レイヤーリストプロパティ（DxfLayer）
		/// </summary>
		public ArrayList Layer
		{
			get{ return m_Layer ;}
		}
		#endregion //.プロパティ

		#region メソッド
		/// <summary>
		/// 線種とレイヤーを解析
		/// </summary>
		public void Analyze()
		{
			// Each "0/LTYPE" or "0/LAYER" pair starts a record; its group 5 and 2 give the handle
			// and the name. "0/TABLE" starts no record, so the table's own name is not taken.
			m_LineType.Clear() ;
			m_Layer.Clear() ;
			DxfTableBase record = null ;
			for(int i=0 ; i<Data.Count ; i++)
			{
				DxfData d = (DxfData)Data[i] ;
				if(d.GCode == "0")
				{
					record = null ;
					if(d.Data.ToUpper() == "LTYPE")
					{
						record = new DxfLineType() ;
						m_LineType.Add(record) ;
					}
					else if(d.Data.ToUpper() == "LAYER")
					{
						record = new DxfLayer() ;
						m_Layer.Add(record) ;
					}
				}
				else if(record != null && d.GCode == "5") record.Handle.Data = d.Data ;
				else if(record is DxfLineType && d.GCode == "2") ((DxfLineType)record).Name.Data = d.Data ;
				else if(record is DxfLayer && d.GCode == "2") ((DxfLayer)record).Name.Data = d.Data ;
			}
		}

		/// <summary>
		/// レコードを追加
		/// </summary>
		public void AddRecord(string table , string name)
		{
			// Adds an LTYPE, LAYER or STYLE record named name before the table's ENDTAB, unless
			// the table already holds that name (names compare without case, as in CAD). Nothing
			// is added when the table is missing or the name is empty.
			table = table.ToUpper() ;
			if(name == string.Empty)return ;
			string current = string.Empty ;
			string tableHandle = "0" ;
			bool inHeader = false ;
			string record = string.Empty ;
			for(int i=0 ; i<Data.Count ; i++)
			{
				DxfData d = (DxfData)Data[i] ;
				if(d.GCode == "0")
				{
					record = d.Data.ToUpper() ;
					inHeader = (record == "TABLE") ;
					if(inHeader) current = string.Empty ;
					if(record == "ENDTAB" && current == table)
					{
						m_Dxf.Handle ++ ;
						string handle = System.Convert.ToString(m_Dxf.Handle,16).ToUpper() ;
						string[] pairs = { "0",table, "5",handle, "330",tableHandle, "100","AcDbSymbolTableRecord" } ;
						if(table == "LTYPE")
							pairs = Join(pairs , "100","AcDbLinetypeTableRecord", "2",name, "70","0", "3","", "72","65", "73","0", "40","0.0") ;
						else if(table == "LAYER")
							pairs = Join(pairs , "100","AcDbLayerTableRecord", "2",name, "70","0", "62","7", "6","Continuous") ;
						else
							pairs = Join(pairs , "100","AcDbTextStyleTableRecord", "2",name, "70","0", "40","0.0", "41","1.0", "50","0.0", "71","0", "42","2.5", "3","msgothic.ttc", "4","") ;
						for(int j=0 ; j<pairs.Length ; j+=2)
						{
							Data.Insert(i + j/2 , new DxfData(pairs[j],pairs[j+1])) ;
						}
						NofLines += pairs.Length ;
						Analyze() ;
						return ;
					}
				}
				else if(inHeader && d.GCode == "2" && current == string.Empty) current = d.Data.ToUpper() ;
				else if(inHeader && d.GCode == "5") tableHandle = d.Data ;
				else if(!inHeader && current == table && record == table && d.GCode == "2" && d.Data.ToUpper() == name.ToUpper()) return ;
			}
		}

		/// <summary>
		/// 配列を連結
		/// </summary>
		private static string[] Join(string[] first , params string[] second)
		{
			string[] result = new string[first.Length + second.Length] ;
			first.CopyTo(result , 0) ;
			second.CopyTo(result , first.Length) ;
			return result ;
		}

		/// <summary>
		/// 全データを保存
		/// </summary>
		public int Write(StreamWriter sw)
		{
			int lines = 0;
			try
			{
				sw.WriteLine("0");
				sw.WriteLine("SECTION");
				sw.WriteLine("2");
				sw.WriteLine("TABLES");
				lines = 4;
				// The records of the generated dimension blocks go into the BLOCK_RECORD table,
				// just before its ENDTAB, owned by that table's handle.
				string current = string.Empty ;
				string tableHandle = "0" ;
				bool inHeader = false ;
				for(int i=0 ; i<Data.Count ; i++)
				{
					string gcode=((DxfData)Data[i]).GCode;
					string data =((DxfData)Data[i]).Data;
					if(gcode == "0")
					{
						inHeader = (data.ToUpper() == "TABLE") ;
						if(inHeader) current = string.Empty ;
						if(data.ToUpper() == "ENDTAB" && current == "BLOCK_RECORD")
							lines += m_Dxf.Blocks.Dimensions.WriteTables(sw , tableHandle) ;
					}
					else if(inHeader && gcode == "2" && current == string.Empty) current = data.ToUpper() ;
					else if(inHeader && gcode == "5") tableHandle = data ;
					sw.WriteLine(gcode);
					sw.WriteLine(data);
					lines += 2;
				}
				sw.WriteLine("0");
				sw.WriteLine("ENDSEC");
				lines += 2;
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException(error.Message + "\n(DxfTables.Write)" , error) ;
			}
		}
		#endregion //.メソッド
	}
}
