/*
 * Loads and saves DXF drawings, which are stored as pairs of lines: a group code followed by its
 * value. The pairs are held in six section objects. Initialize creates these objects, so it must
 * run before Read or Write. Read walks the file two lines at a time and changes the current
 * section when it meets a group-code-2 section name or a 0/ENDSEC pair. It appends every other
 * pair to that section's Data list and tracks the highest hexadecimal handle and the highest *D
 * block number. Collections given this instance raise the shared Handle before each new entity, so
 * new handles start above the ones read. Write emits the sections in a fixed order and ends with
 * 0/EOF.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Collections;
using Microsoft.VisualBasic;

namespace SYRALIO
{
	/// <summary>
	/// DXFファイルクラス
	/// </summary>
	public class Dxf
	{
		#region プライベート変数宣言

		private DxfHeader      m_Header   ;    // ヘッダー
		private DxfClasses     m_Classes  ;    // クラス
		private DxfTables      m_Tables   ;    // テーブル
		private DxfBlocks      m_Blocks   ;    // ブロック
		private DxfEntities    m_Entities ;    // エンティティ
		private DxfObjects     m_Objects  ;    // オブジェクト

		/// <summary>
		/// Which section Read is inside (a Read* value) or has just closed (a Complete* value).
		/// Pairs are stored only while it holds a Read* value.
		/// </summary>
		private StatusEnum     m_Status    = StatusEnum.Neutral ; //  現状
		/// <summary>
		/// Read resets this to false and then checks it after every pair, so a handler that sets
		/// Cancel stops the load at the next pair.
		/// </summary>
		private bool           m_Cancel    = false;               //  中止
		/// <summary>
		/// Lines consumed by the last Read, counted two per pair, section markers and dropped pairs
		/// included.
		/// </summary>
		private int            m_NofLines  = 0;                   //  データ数
		private int            m_GeneratedLines = 0;              //  出力済みデータ数
		/// <summary>
		/// Highest handle Read found in group-code-5 values outside the header. New entities take
		/// Handle+1, and Write stores Handle+1 as the header's HandSeed.
		/// </summary>
		private int            m_Handle    = 0 ;                  //  通し番号
		/// <summary>
		/// Highest n taken from a BLOCKS group-2 name of the form *Dn; it stays -1 when no such
		/// name was read.
		/// </summary>
		private int            m_DimIndex  = -1;                  //  寸法線番号
		private int            m_HatchIndex  = -1;                //  ハッチング番号
		/// <summary>
		/// These drawing settings are only stored here; Read and Write leave them unchanged.
		/// </summary>
		private float          m_Scale     = 1f;                  //  スケール
		private string         m_DimensionStyle = "STANDARD";     //  寸法線スタイル
		private float          m_DimensionOffset = 6f;            //  寸法線オフセット
		private float          m_DimensionExtLength = 6f;         //  寸法線長さ
		private float          m_DimensionTextHeight = 3f;        //  寸法線文字高さ
		private bool           m_DimensionUseText = false;        //  寸法線小数点以下対応

		#endregion //プライベート変数宣言

		#region イベント定義

		/// <summary>
		/// セクション開始イベント
		/// </summary>
		public event System.EventHandler SectionStart;
		/// <summary>
		/// セクション終了イベント
		/// </summary>
		public event System.EventHandler SectionFinish;

		/// <summary>
		/// 読込み終了イベント
		/// </summary>
		public event System.EventHandler AfterRead;

		#endregion //.イベント定義

		/// <summary>
		/// DXFファイルクラスのコンストラクタ
		/// </summary>
		public Dxf()
		{
		}

		/// <summary>
		/// 初期化
		/// </summary>
		public void Initialize()
		{
			//Shift-jisで文字化けする対策
			System.Text.Encoding.RegisterProvider(
				System.Text.CodePagesEncodingProvider.Instance);

			// Read and Write open Shift_JIS, which Encoding.GetEncoding resolves only after the
			// provider above is registered. Blocks, Tables and Entities receive this instance, and
			// the Blocks collections use it to draw handles from the shared counter. Calling
			// Initialize again replaces all six sections and drops loaded data.
			m_Header   = new DxfHeader() ;
			m_Classes  = new DxfClasses();
			m_Blocks   = new DxfBlocks(this);
			m_Tables   = new DxfTables(this);
			m_Entities = new DxfEntities(this);
			m_Objects  = new DxfObjects();
		}

		/// <summary>
		/// 処理中止プロパティ
		/// </summary>
		public bool Cancel
		{
			get{ return m_Cancel ;}
			set{ m_Cancel = value ;}
		}

		/// <summary>
		/// データ数プロパティ
		/// </summary>
		public int NofLines
		{
			get{ return m_NofLines ;}
		}

		/// <summary>
		/// 出力済みデータ数プロパティ
		/// </summary>
		public int WrittenLines
		{
			get{ return m_GeneratedLines ;}
		}

		/// <summary>
		/// 現状プロパティ
		/// </summary>
		public StatusEnum Status
		{
			get{ return m_Status ;}
		}

		/// <summary>
		/// ヘッダープロパティ
		/// </summary>
		public DxfHeader Header
		{
			get{ return m_Header ;}
		}

		/// <summary>
		/// クラスプロパティ
		/// </summary>
		public DxfClasses Classes
		{
			get{ return m_Classes ;}
		}

		/// <summary>
		/// テーブルプロパティ
		/// </summary>
		public DxfTables Tables
		{
			get{ return m_Tables ;}
		}

		/// <summary>
		/// ブロックプロパティ
		/// </summary>
		public DxfBlocks Blocks
		{
			get{ return m_Blocks ;}
		}

		/// <summary>
		/// エンティティプロパティ
		/// </summary>
		public DxfEntities Entities
		{
			get{ return m_Entities ;}
		}

		/// <summary>
		/// オブジェクトプロパティ
		/// </summary>
		public DxfObjects Objects
		{
			get{ return m_Objects ;}
		}

		/// <summary>
		/// 通し番号プロパティ
		/// </summary>
		public int Handle
		{
			get{ return m_Handle ;}
			set{ m_Handle = value;}
		}
		/// <summary>
		/// 寸法線番号プロパティ
		/// </summary>
		public int DimIndex
		{
			get{ return m_DimIndex ;}
			set{ m_DimIndex = value;}
		}
		/// <summary>
		/// ハッチング番号プロパティ
		/// </summary>
		public int HatchIndex
		{
			get{ return m_HatchIndex ;}
			set{ m_HatchIndex = value;}
		}

		/// <summary>
		/// スケールプロパティ
		/// </summary>
		public float Scale
		{
			get{ return m_Scale ;}
			set{ m_Scale = value;}
		}

		/// <summary>
		/// 寸法線スタイルプロパティ
		/// </summary>
		public string DimensionStyle
		{
			get{ return m_DimensionStyle ;}
			set{ m_DimensionStyle = value;}
		}

		/// <summary>
		/// 寸法線オフセットプロパティ
		/// </summary>
		public float DimensionOffset
		{
			get{ return m_DimensionOffset ;}
			set{ m_DimensionOffset = value;}
		}

		/// <summary>
		/// 寸法線長さプロパティ
		/// </summary>
		public float DimensionExtLength
		{
			get{ return m_DimensionExtLength ;}
			set{ m_DimensionExtLength = value;}
		}

		/// <summary>
		/// 寸法高さプロパティ
		/// </summary>
		public float DimensionTextHeight
		{
			get{ return m_DimensionTextHeight ;}
			set{ m_DimensionTextHeight = value;}
		}

		/// <summary>
		/// 寸法使用プロパティ
		/// </summary>
		public bool DimensionUseText
		{
			get{ return m_DimensionUseText ;}
			set{ m_DimensionUseText = value;}
		}

		#region 静的メソッド

		/// <summary>
		/// 線種を取得（DXF用）
		/// </summary>
		public static string ConvertLineType(System.Drawing.Drawing2D.DashStyle style)
		{
			// Mapping: Solid to CONTINUOUS, Dash to DASHED, Dot to HIDDEN, DashDot to CENTER and
			// DashDotDot to PHANTOM. Custom and any other style fall back to CONTINUOUS.
			if(style == System.Drawing.Drawing2D.DashStyle.Solid)
			{
				return LineTypeEnum.CONTINUOUS.ToString() ;
			}
			if(style == System.Drawing.Drawing2D.DashStyle.Dash)
			{
				return LineTypeEnum.DASHED.ToString() ;
			}
            else if(style == System.Drawing.Drawing2D.DashStyle.Dot)
			{
				return LineTypeEnum.HIDDEN.ToString() ;
			}
            else if(style == System.Drawing.Drawing2D.DashStyle.DashDot)
			{
				return LineTypeEnum.CENTER.ToString() ;
			}
            else if(style == System.Drawing.Drawing2D.DashStyle.DashDotDot)
			{
				return LineTypeEnum.PHANTOM.ToString() ;
			}
			else
			{
				return LineTypeEnum.CONTINUOUS.ToString() ;
			}
		}

		/// <summary>
		/// 色の取得
		/// </summary>
		public static ColorEnum GetColor(int index)
		{
			// Wraps index by the number of ColorEnum names. A remainder of 0 gives Orange;
			// otherwise the result is the value at that position in GetValues order. With 8 names,
			// index 10 gives remainder 2 and so the third value. A negative index leaves a
			// negative remainder, which matches no position and falls through to Orange.
			int color_nof = Enum.GetNames( typeof(ColorEnum) ).Length ;
			index %= color_nof ;
			if(index == 0)return ColorEnum.Orange ;
			int cnt = 0;
			foreach(ColorEnum enm in Enum.GetValues( typeof(ColorEnum) ))
			{
				if(cnt == index)return enm;
				cnt++;
			}
            return ColorEnum.Orange;
		}

		/// <summary>
		/// 回転移動
		/// </summary>
		public static PointF GetRotatedPoint(PointF point,PointF center,float angle)
		{
			if(angle==0f)return point ;
			double x = point.X ;
			double y = point.Y ;
			//中心に原点を移動
			x -= center.X;
			y -= center.Y;
			//回転移動（原点中心）
			double theta = System.Math.PI*angle/180.0; //角度からラジアンへ変換
			double sinth = System.Math.Sin(theta);
			double costh = System.Math.Cos(theta);
			// Exact sine and cosine for 180, 90 and -90 avoid residues such as cos(pi/2) of about
			// 6e-17, so quarter turns land on whole coordinates. Other angles, 270 included, use
			// the Math results.
			if(angle == 180f)
			{
				sinth = 0.0;
				costh = -1.0;
			}
			else if(angle == 90f)
			{
				sinth = 1.0;
				costh = 0.0;
			}
			else if(angle == -90f)
			{
				sinth = -1.0;
				costh = 0.0;
			}
			// Standard 2D rotation about the shifted origin. For example, (2,1) about (1,1) by 90
			// gives offset (1,0), which becomes (0,1) and then (1,2).
			double x2 = x*costh - y*sinth;
			double y2 = y*costh + x*sinth;
			//中心の位置から座標を移動
			x2 += center.X;
			y2 += center.Y;
			return new PointF((float)x2,(float)y2);
		}

		#endregion //.静的メソッド

		/// <summary>
		/// 読込
		/// </summary>
		public int Read(string fileName)
		{
			// The Null sentinel lets finally tell whether a file was actually opened before
			// closing it.
			System.IO.StreamReader sr = System.IO.StreamReader.Null ;
			try
			{
				// Counters, the cancel flag and all six Data lists are reset before the file is
				// opened, so a failed or cancelled read leaves only partial data from this file.
				m_NofLines = 0 ;
				m_Cancel = false ;
				m_Header.Data.Clear() ;
				m_Classes.Data.Clear() ;
				m_Tables.Data.Clear() ;
				m_Blocks.Data.Clear() ;
				m_Entities.Data.Clear() ;
				m_Objects.Data.Clear() ;
				sr = new System.IO.StreamReader(fileName, System.Text.Encoding.GetEncoding("Shift_JIS"));
				//ストリームの最後までループ
				while(sr.Peek() != -1)
				{
					// Reads two lines per iteration. If the file ends on an odd line, the second
					// ReadLine returns null and Trim throws, and the catch rethrows that as
					// ApplicationException. Trimming also drops leading spaces from stored values.
					string gcode = sr.ReadLine().Trim() ;
					string data  = sr.ReadLine().Trim();
					m_NofLines += 2 ;

					//Windowsの処理を実行する
					System.Windows.Forms.Application.DoEvents() ;
					if( m_Cancel )return 0 ;

					//セクション判定
					bool IsSection = false;
					// Group code 2 starts a section only when its value is one of the six section
					// names, compared case-insensitively. Other group-2 values, such as block or
					// table names, reach default and are stored as ordinary data.
					if (gcode == "2")
					{
						IsSection = true ;
						switch(data.ToUpper())
						{
							case "HEADER":			//ヘッダーセクション開始
								m_Status = StatusEnum.ReadHeader ;
								// The 0/SECTION pair just before this one went unstored because
								// the status was then Neutral or a Complete* value. Starting at 4
								// counts that pair plus this 2/name pair, and ENDSEC adds 2 more.
								// A HEADER with 10 data pairs therefore ends at 4+20+2=26.
								m_Header.NofLines = 4 ;	//SECTION、HEADER、ENDSEC、行数
								OnSectionStart() ;
								break;
							case "CLASSES":			//クラスセクション開始
								m_Status = StatusEnum.ReadClasses ;
								m_Classes.NofLines = 4 ; //SECTION、CLASSES、ENDSEC、行数
								OnSectionStart() ;
								break;
							case "TABLES":			//テーブルセクション開始
								m_Status = StatusEnum.ReadTables ;
								m_Tables.NofLines = 4 ; //SECTION、TABLES、ENDSEC、行数
								OnSectionStart() ;
								break;
							case "BLOCKS":			//ブロックセクション開始
								m_Status = StatusEnum.ReadBlocks ;
								m_Blocks.NofLines = 4 ; //SECTION、BLOCKS、ENDSEC、行数
								OnSectionStart() ;
								break;
							case "ENTITIES":		//エンティティセクション開始
								m_Status = StatusEnum.ReadEntities ;
								m_Entities.NofLines = 4 ; //SECTION、ENTITIES、ENDSEC、行数
								OnSectionStart() ;
								break;
							case "OBJECTS":			//オブジェクトセクション開始
								m_Status = StatusEnum.ReadObjects ;
								m_Objects.NofLines = 4 ; //SECTION、OBJECTS、ENDSEC、行数
								OnSectionStart() ;
								break;
							default:
								IsSection = false;
								break;
						}
					}
					else if(gcode == "0" && data.ToUpper() == "ENDSEC")
					{
						IsSection = true;
						switch (m_Status)
						{
							case StatusEnum.ReadHeader:		//ヘッダーセクション終了
								m_Status = StatusEnum.CompleteHeader ;
								m_Header.NofLines += 2 ;
								OnSectionFinish() ;
								break;
							case StatusEnum.ReadClasses:	//クラスセクション終了
								m_Status = StatusEnum.CompleteClasses ;
								m_Classes.NofLines += 2 ;
								OnSectionFinish() ;
								break;
							case StatusEnum.ReadTables:		//テーブルセクション終了
								m_Status = StatusEnum.CompleteTables ;
								m_Tables.NofLines += 2 ;
								OnSectionFinish() ;
								break;
							case StatusEnum.ReadBlocks:		//ブロックセクション終了
								m_Status = StatusEnum.CompleteBlocks ;
								m_Blocks.NofLines += 2 ;
								OnSectionFinish() ;
								break;
							case StatusEnum.ReadEntities:	//エンティティセクション終了
								m_Status = StatusEnum.CompleteEntities ;
								m_Entities.NofLines += 2 ;
								OnSectionFinish() ;
								break;
							case StatusEnum.ReadObjects:	//オブジェクトセクション終了
								m_Status = StatusEnum.CompleteObjects ;
								m_Objects.NofLines += 2 ;
								OnSectionFinish() ;
								break;
						}
					}

					//セクションでない場合は、データ格納
					if( !IsSection )
					{
						// In Neutral or Complete* states no case matches, so pairs such as
						// 0/SECTION and the final 0/EOF are discarded, though m_NofLines still
						// counts them.
						switch (m_Status)
						{
							case StatusEnum.ReadHeader:		//ヘッダー読込
								m_Header.NofLines += 2 ;
								m_Header.Data.Add( new DxfData(gcode,data) ) ;
								break;
							case StatusEnum.ReadClasses:	//クラス読込
								m_Classes.NofLines += 2 ;
								m_Classes.Data.Add( new DxfData(gcode,data) ) ;
								break;
							case StatusEnum.ReadTables:		//テーブル読込
								m_Tables.NofLines += 2 ;
								m_Tables.Data.Add( new DxfData(gcode,data) ) ;
								break;
							case StatusEnum.ReadBlocks:		//ブロック読込
								m_Blocks.NofLines += 2 ;
								m_Blocks.Data.Add( new DxfData(gcode,data) ) ;
								break;
							case StatusEnum.ReadEntities:	//エンティティ読込
								m_Entities.NofLines += 2 ;
								m_Entities.Data.Add( new DxfData(gcode,data) ) ;
								break;
							case StatusEnum.ReadObjects:	//オブジェクト読込
								m_Objects.NofLines += 2 ;
								m_Objects.Data.Add( new DxfData(gcode,data) ) ;
								break;
						}
						//通し番号を求める
						if( m_Status != StatusEnum.ReadHeader )
						{
							// HEADER is skipped because header variables such as $HANDSEED also
							// carry group code 5.
							if( gcode == "5" )
							{
								System.Text.RegularExpressions.Match m ;
								// Only values made entirely of hex digits count; values 1F and 2A
								// leave m_Handle at 42. A value longer than eight hex digits
								// overflows ToInt32 and aborts the read through the catch.
								m = System.Text.RegularExpressions.Regex.Match(data,"^[0-9A-Fa-f]+$");
								if( m.Success )
								{
									if( System.Convert.ToInt32(data,16) > m_Handle )
										m_Handle = System.Convert.ToInt32(data,16);
								}
							}
						}
						//寸法線番号を求める
						if( m_Status == StatusEnum.ReadBlocks )
						{
							if( gcode == "2" )
							{
								// Example: block name *D12 gives Substring(2) = 12, so m_DimIndex
								// becomes at least 12.
								int index = data.IndexOf("*D");
								if(index != -1 && Information.IsNumeric(data.Substring(2)))
								{
									int index2 = System.Convert.ToInt32(data.Substring(2));
									if(index2 > m_DimIndex)
										m_DimIndex = index2;
								}
							}
						}
					}
				}
				// AfterRead fires before the reader closes and before Tables.Analyze runs.
				OnAfterRead() ;
				sr.Close();
				// Analyze works on the table pairs just collected. The return value counts every
				// line read.
				Tables.Analyze() ;
				return m_NofLines;
			}
			catch(System.Exception error)
			{
				// Any failure is rewrapped with the same message, and the original is kept as the
				// inner exception.
				throw new System.ApplicationException( error.Message , error) ;
			}
			finally
			{
				if (sr != System.IO.StreamReader.Null)
					sr.Close();
			}
		}

		/// <summary>
		/// 書込み
		/// </summary>
		public int Write(string fileName)
		{
			System.IO.StreamWriter sw = System.IO.StreamWriter.Null;
			int lines = 0;
			try
			{
				//通し番号
				int hand = this.m_Handle + 1;
				// HandSeed is one past the highest handle, written in uppercase hex: m_Handle 42
				// gives 2B. Entities added through the collections have already raised m_Handle.
				m_Header.HandSeed = System.Convert.ToString(hand, 16).ToUpper() ;
				// Passing false overwrites an existing file instead of appending.
				sw = new System.IO.StreamWriter(fileName, false, System.Text.Encoding.GetEncoding("Shift_JIS"));
				// Each section writes its own SECTION/ENDSEC framing and returns the number of
				// lines it emitted. The total, plus 2 for 0/EOF, is returned.
				lines = m_Header.Write(sw)   ;
				lines += m_Classes.Write(sw) ;
				lines += m_Tables.Write(sw)  ;
				lines += m_Blocks.Write(sw)  ;
				lines += m_Entities.Write(sw);
				lines += m_Objects.Write(sw) ;
				sw.WriteLine("0"  );
				sw.WriteLine("EOF");
				lines += 2;
				return lines;
			}
			catch(System.Exception error)
			{
				throw new System.ApplicationException( error.Message , error) ;
			}
			finally
			{
				if (sw != System.IO.StreamWriter.Null)
					sw.Close();
			}
		}

		/// <summary>
		/// 線種リストを取得
		/// </summary>
		public System.Collections.ArrayList GetLineTypeList()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList() ;
			// Names are returned in table order. Every element is cast to DxfLineType, so the list
			// may hold only that type.
			for(int i=0 ; i<m_Tables.LineType.Count ; i++)
			{
				list.Add( ((DxfLineType)m_Tables.LineType[i]).Name.Data ) ;
			}
			return list;
		}

		/// <summary>
		/// レイヤーリストを取得
		/// </summary>
		public System.Collections.ArrayList GetLayerList()
		{
			System.Collections.ArrayList list = new System.Collections.ArrayList() ;
			// Layer names are returned in table order, and each element must be a DxfLayer.
			for(int i=0 ; i<m_Tables.Layer.Count ; i++)
			{
				list.Add( ((DxfLayer)m_Tables.Layer[i]).Name.Data ) ;
			}
			return list;
		}
        
		#region イベント処理
		/// <summary>
		/// セクション開始イベント
		/// </summary>
		protected virtual  void OnSectionStart()
		{
			// Raised synchronously after m_Status is updated, so handlers can read Status to learn
			// which section began.
			if(SectionStart != null)
			{
				SectionStart(this,System.EventArgs.Empty);
			}
		}
		/// <summary>
		/// セクション終了イベント
		/// </summary>
		protected virtual  void OnSectionFinish()
		{
			// Raised after m_Status moves to the matching Complete* value and the section's
			// NofLines has gained its ENDSEC pair.
			if(SectionFinish != null)
			{
				SectionFinish(this,System.EventArgs.Empty);
			}
		}
		/// <summary>
		/// 読込み終了イベント
		/// </summary>
		protected virtual  void OnAfterRead()
		{
			if(AfterRead != null)
			{
				AfterRead(this,System.EventArgs.Empty);
			}
		}
		#endregion //.イベント処理
	}
}
