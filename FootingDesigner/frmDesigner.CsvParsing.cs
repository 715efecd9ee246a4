/*
 * Reads comma-separated text sections of a project file and turns them into design data: job
 * settings as key-value pairs in dp.JobInfo, grid and outline lines, walls and columns as drawing
 * objects, and the three load tables as DataTables handed to m_Fd. Each method first turns CRLF
 * into LF, then splits the text into lines and each line on commas. No quoting is handled, so a
 * field that contains a comma changes the field count. Every method checks field counts and
 * numeric fields, and rethrows any failure, including conversion and index errors, as an
 * ApplicationException whose message ends with the form and method names.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

using System.Xml;
using System.Xml.Serialization;

using System.IO.Compression;
using System.Data.SqlTypes;

namespace FootingDesigner
{
	public partial class frmDesigner : Form
	{
		/// <summary>
		/// 物件情報の読み込み
		/// </summary>
		/// <param name="contents">ﾌｧｲﾙｺﾝﾃﾝﾂ</param>
		private void LoadJobInfo(string contents)
		{
			// Only lines with exactly two fields, a key and a value, are read. Plain text values
			// are stored as they are. Numeric ones are checked with Information.IsNumeric first.
			// Per-floor values are gathered in local arrays and joined into pipe-separated strings
			// once the whole text has been read.
			try
			{
				// Both stay 0 unless a 描画エリア row supplies them, and the drawing area is only
				// redrawn when both are non-zero.
				float AreaX = 0;
				float AreaY = 0;
				// Floor starts at 1, but the per-floor arrays stay null until a 建物階数 row creates
				// them. That row must therefore come before any per-floor row, and must appear at
				// all for the joining loop below to work.
				int Floor = 1;
				float[] HFloor = null;
				float[] QuakeX = null;
				float[] QuakeY = null;
				float[] WindX = null;
				float[] WindY = null;
				float[] YField = null;
				float[] NField = null;
				// Splitting on LF after replacing CRLF handles both line endings. A lone CR stays
				// inside the line text.
				string[] lines = contents.Replace("\r\n", "\n").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					string[] aData = lines[i].Split(',');
					// Blank lines, lines with extra commas and single-field lines fail this check
					// and are skipped without any error, unlike in the other loaders.
					if (aData.Length == 2)
					{
						//物件情報
						if (aData[0] == "日付") { if (Information.IsDate(aData[1])) dp.JobInfo.Set("CreationDate", Convert.ToDateTime(aData[1])); }
						else if (aData[0] == "物件名") dp.JobInfo.Set("JobTitle", aData[1]);
						else if (aData[0] == "建築主") dp.JobInfo.Set("Client", aData[1]);
						else if (aData[0] == "建設地") dp.JobInfo.Set("BuildAddress", aData[1]);
						else if (aData[0] == "会社名") dp.JobInfo.Set("Company", aData[1]);
						else if (aData[0] == "事務所登録No") dp.JobInfo.Set("Office", aData[1]);
						else if (aData[0] == "設計者") dp.JobInfo.Set("Staff", aData[1]);
						else if (aData[0] == "建築士No") dp.JobInfo.Set("Architect", aData[1]);
						else if (aData[0] == "計算書タイトル") dp.JobInfo.Set("Title", aData[1]);
						else if (aData[0] == "描画エリア")
						{
							// The value is width and height joined by a lowercase x. For example,
							// "9100x7280" gives AreaX 9100 and AreaY 7280, and both texts are also
							// stored in JobInfo.
							string[] aStr = aData[1].Split('x');
							if (aStr.Length == 2) { if (Information.IsNumeric(aStr[0]) && Information.IsNumeric(aStr[1])) { AreaX = Convert.ToSingle(aStr[0]); AreaY = Convert.ToSingle(aStr[1]); dp.JobInfo.Set("DrawingAreaX", aStr[0]); dp.JobInfo.Set("DrawingAreaY", aStr[1]); } else { throw new ApplicationException("物件情報ﾃﾞｰﾀ(描画ｴﾘｱ)の型が異なります。(" + this.Name + ".LoadJobInfo)"); } }
							else { throw new ApplicationException("物件情報ﾃﾞｰﾀ(描画ｴﾘｱ)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						}
						else if (aData[0] == "基本グリッド") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("GridPitch", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(基本ｸﾞﾘｯﾄﾞ)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "工法名") dp.JobInfo.Set("Construction", aData[1]);
						else if (aData[0] == "構造区分") dp.JobInfo.Set("Structure", aData[1]);
						else if (aData[0] == "建物階数")
						{
							if (Information.IsNumeric(aData[1]))
							{
								// A later 建物階数 row creates new arrays, which drops any per-floor
								// values read before it. For example, 2 creates two-element
								// arrays, and BuildSize becomes the converted "2" followed by 階建て.
								Floor = Convert.ToInt32(aData[1]);
								HFloor = new float[Floor];
								QuakeX = new float[Floor];
								QuakeY = new float[Floor];
								WindX = new float[Floor];
								WindY = new float[Floor];
								YField = new float[Floor];
								NField = new float[Floor];
								string s = Fd.ToWideString(Floor.ToString());
								// A single floor gets the fixed text 平屋建て instead of the
								// number-based text.
								if (Floor == 1) dp.JobInfo.Set("BuildSize", "平屋建て");
								else dp.JobInfo.Set("BuildSize", s + "階建て");
							}
							else
							{
								throw new ApplicationException("物件情報ﾃﾞｰﾀ(階数)の型が異なります。(" + this.Name + ".LoadJobInfo)");
							}
						}
						else if (aData[0] == "ペントハウス") { if (aData[1].IndexOf("有") != -1) dp.JobInfo.Set("HasPentHouse", true); }
						else if (aData[0] == "建設地域") dp.JobInfo.Set("BuildRegion", aData[1]);
						else if (aData[0] == "防耐火区分") dp.JobInfo.Set("FireProof", aData[1]);
						else if (aData[0] == "地域係数") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("QuakeZoneCoef", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(地域係数)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "粗度区分") dp.JobInfo.Set("Roughness", aData[1]);
						else if (aData[0] == "基準風速") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("WindSpeed", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(基準風速)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "積雪仕様") dp.JobInfo.Set("SnowSpec", aData[1]);
						else if (aData[0] == "建物仕様") dp.JobInfo.Set("BuildSpec", aData[1]);
						else if (aData[0] == "最高高さ") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("MaxHeight", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(最高高さ)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "軒高") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("EaveHeight", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(軒高)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0].IndexOf("階階高") != -1)
						{
							// Rejects a floor-height row seen before the floor count, so the index
							// below always has an array to write into.
							if (HFloor == null) throw new ApplicationException("物件情報ﾃﾞｰﾀ(建物階数)が正しくｾｯﾄされていません。(" + this.Name + ".LoadJobInfo)");
							// Only the first character of the key is read as the floor number, so
							// keys must start with a single digit. For example, "2階階高,2800" gives
							// n = 2 and stores 2800 in HFloor[1]. A digit larger than Floor, or 0,
							// causes an index error that the outer catch rewraps.
							if (Information.IsNumeric(aData[0].Substring(0, 1)) && Information.IsNumeric(aData[1]))
							{
								int n = Convert.ToInt32(aData[0].Substring(0, 1));
								HFloor[n - 1] = Convert.ToSingle(aData[1]);
							}
							else
							{
								throw new ApplicationException("物件情報ﾃﾞｰﾀ(階高)の型が異なります。(" + this.Name + ".LoadJobInfo)");
							}
						}
						else if (aData[0] == "1階床高") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("FloorLevel", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(1階床高)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0].IndexOf("階床面積") != -1)
						{
							if (Information.IsNumeric(aData[0].Substring(0, 1)) && Information.IsNumeric(aData[1]))
							{
								int n = Convert.ToInt32(aData[0].Substring(0, 1));
								// Every 階床面積 row writes the same TotalArea key, so with several
								// floors the last row read wins. The parsed floor number is not
								// used.
								dp.JobInfo.Set("TotalArea", aData[1]);
							}
							else
							{
								throw new ApplicationException("物件情報ﾃﾞｰﾀ(各階床面積)の型が異なります。(" + this.Name + ".LoadJobInfo)");
							}
						}
						else if (aData[0] == "延べ床面積") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("FloorArea", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(延べ床面積)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "1階壁高") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("WallHeight", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(1階壁高)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "反曲点高比") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("Inflection", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(反曲点高比)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0].IndexOf("階地震力X") != -1)
						{
							if (QuakeX == null) throw new ApplicationException("物件情報ﾃﾞｰﾀ(建物階数)が正しくｾｯﾄされていません。(" + this.Name + ".LoadJobInfo)");
							if (Information.IsNumeric(aData[0].Substring(0, 1)) && Information.IsNumeric(aData[1]))
							{
								int n = Convert.ToInt32(aData[0].Substring(0, 1));
								QuakeX[n - 1] = Convert.ToSingle(aData[1]);
							}
							else
							{
								throw new ApplicationException("物件情報ﾃﾞｰﾀ(地震力)の型が異なります。(" + this.Name + ".LoadJobInfo)");
							}
						}
						else if (aData[0].IndexOf("階地震力Y") != -1)
						{
							if (QuakeY == null) throw new ApplicationException("物件情報ﾃﾞｰﾀ(建物階数)が正しくｾｯﾄされていません。(" + this.Name + ".LoadJobInfo)");
							if (Information.IsNumeric(aData[0].Substring(0, 1)) && Information.IsNumeric(aData[1]))
							{
								int n = Convert.ToInt32(aData[0].Substring(0, 1));
								QuakeY[n - 1] = Convert.ToSingle(aData[1]);
							}
							else
							{
								throw new ApplicationException("物件情報ﾃﾞｰﾀ(地震力)の型が異なります。(" + this.Name + ".LoadJobInfo)");
							}
						}
						else if (aData[0].IndexOf("階風圧力X") != -1)
						{
							if (WindX == null) throw new ApplicationException("物件情報ﾃﾞｰﾀ(建物階数)が正しくｾｯﾄされていません。(" + this.Name + ".LoadJobInfo)");
							if (Information.IsNumeric(aData[0].Substring(0, 1)) && Information.IsNumeric(aData[1]))
							{
								int n = Convert.ToInt32(aData[0].Substring(0, 1));
								WindX[n - 1] = Convert.ToSingle(aData[1]);
							}
							else
							{
								throw new ApplicationException("物件情報ﾃﾞｰﾀ(風圧力)の型が異なります。(" + this.Name + ".LoadJobInfo)");
							}
						}
						else if (aData[0].IndexOf("階風圧力Y") != -1)
						{
							if (WindY == null) throw new ApplicationException("物件情報ﾃﾞｰﾀ(建物階数)が正しくｾｯﾄされていません。(" + this.Name + ".LoadJobInfo)");
							if (Information.IsNumeric(aData[0].Substring(0, 1)) && Information.IsNumeric(aData[1]))
							{
								int n = Convert.ToInt32(aData[0].Substring(0, 1));
								WindY[n - 1] = Convert.ToSingle(aData[1]);
							}
							else
							{
								throw new ApplicationException("物件情報ﾃﾞｰﾀ(風圧力)の型が異なります。(" + this.Name + ".LoadJobInfo)");
							}
						}
						else if (aData[0] == "地盤種別") dp.JobInfo.Set("SoilType", aData[1]);
						else if (aData[0] == "基礎種別") dp.JobInfo.Set("FootingType", aData[1]);
						else if (aData[0] == "地耐力") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("SoilCapacity", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(地耐力)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "立上り高") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("FootingTopLevel", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(立上り高)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "根入深さ") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("FootingDepth", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(根入深さ)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "スラブレベル") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("SlabLevel", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(ｽﾗﾌﾞﾚﾍﾞﾙ)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "スラブ厚") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("SlabThickness", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(ｽﾗﾌﾞ厚)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "ベース厚") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("BaseThickness", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(ﾍﾞｰｽ厚)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
						else if (aData[0] == "フック") { if (aData[1].IndexOf("有") != -1) dp.JobInfo.Set("HasStirrupHook", true); }
						else if (aData[0] == "Fc") { if (Information.IsNumeric(aData[1])) dp.JobInfo.Set("Fc", aData[1]); else throw new ApplicationException("物件情報ﾃﾞｰﾀ(Fc)の型が異なります。(" + this.Name + ".LoadJobInfo)"); }
					}
				}

				//各階ﾃﾞｰﾀの登録
				StringBuilder sbHF = new StringBuilder();
				StringBuilder sbQY = new StringBuilder();
				StringBuilder sbQX = new StringBuilder();
				StringBuilder sbWX = new StringBuilder();
				StringBuilder sbWY = new StringBuilder();
				// Joins the per-floor values with "|" and no trailing separator. For example,
				// Floor 3 with heights 2900 and 2800 given and the third floor missing gives
				// "2900|2800|0". Floors with no row stay 0.
				for (int i = 0; i < Floor; i++)
				{
					sbHF.Append(HFloor[i].ToString());
					sbWX.Append(WindX[i].ToString());
					sbWY.Append(WindY[i].ToString());
					sbQY.Append(QuakeY[i].ToString());
					sbQX.Append(QuakeX[i].ToString());
					if (i < Floor - 1)
					{
						sbHF.Append("|");
						sbWX.Append("|");
						sbWY.Append("|");
						sbQY.Append("|");
						sbQX.Append("|");
					}
				}
				dp.JobInfo.Set("FloorHeight", sbHF.ToString());
				dp.JobInfo.Set("QuakeX", sbQX.ToString());
				dp.JobInfo.Set("QuakeY", sbQY.ToString());
				dp.JobInfo.Set("WindX", sbWX.ToString());
				dp.JobInfo.Set("WindY", sbWY.ToString());

				//描画範囲の設定
				if (AreaX != 0 && AreaY != 0)
				{
					// RedrawBaseLine runs after all keys are stored, so it sees the complete job
					// settings.
					RedrawBaseLine(new SizeF(AreaX, AreaY));
				}
			}
			catch (Exception ex)
			{
				// Any error in the loop, such as a null array or a bad index, reaches the caller
				// as an ApplicationException tagged with this method.
				throw new ApplicationException(ex.Message + "(" + this.Name + ".LoadJobInfo)");
			}
		}

		/// <summary>
		/// 通り芯ﾃﾞｰﾀの読み込み
		/// </summary>
		/// <param name="contents">ﾌｧｲﾙｺﾝﾃﾝﾂ</param>
		private void LoadBaseLine(string contents)
		{
			// Each line is axis, label, coordinate. An X line becomes a vertical grid line at that
			// x, and a Y line becomes a horizontal one at that y. Both are added to dp.BaseLines
			// with a 0.5 dash-dot pen.
			try
			{
				//補助線:通り芯
				float LeftX = dp.ConvertToWcs(dp.LeftMargin);
				// The margins and the page size are converted with dp.ConvertToWcs and give the
				// far ends of each line. Each line starts at -0.4 times the converted left or
				// bottom margin.
				float BottomY = dp.ConvertToWcs(dp.BottomMargin);
				float RightX = dp.ConvertToWcs(dp.Width);
				float TopY = dp.ConvertToWcs(dp.Height);
				float WidthL = 0.5f;
				DashStyle StyleL = DashStyle.DashDot;
				string[] lines = contents.Replace("\r\n", "\n").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					string[] aData = lines[i].Split(',');
					// Every line must have exactly three fields. That includes a blank line, such
					// as the one left after a trailing newline, so it stops the load with an
					// error.
					if (aData.Length == 3)
					{
						if (Information.IsNumeric(aData[2]))
						{
							float frmp = Convert.ToSingle(aData[2]);
							Color cl = Color.SkyBlue;
							string layer = LayerEnum.BaseLine.ToString();
							// A line with no label is drawn in black on the SubLine layer instead
							// of sky blue on the BaseLine layer.
							if (aData[1] == string.Empty)
							{
								cl = Color.Black;
								layer = LayerEnum.SubLine.ToString();
							}
							if (aData[0] == "X")
							{
								// For example, "X,A,3640" gives a line from (3640, -0.4·BottomY)
								// to (3640, TopY).
								PointF p1 = new PointF(frmp, -0.4f * BottomY);
								PointF p2 = new PointF(frmp, TopY);
								LineObject lo = new LineObject(p1, p2, aData[1], cl, WidthL, StyleL, layer);
								dp.BaseLines.Add(lo);
							}
							else if (aData[0] == "Y")
							{
								PointF p1 = new PointF(-0.4f * LeftX, frmp);
								PointF p2 = new PointF(RightX, frmp);
								LineObject lo = new LineObject(p1, p2, aData[1], cl, WidthL, StyleL, layer);
								dp.BaseLines.Add(lo);
							}
							else
							{
								throw new ApplicationException("通り芯ﾃﾞｰﾀの項目が異なります。(" + this.Name + ".LoadBaseLine)");
							}
						}
						else
						{
							throw new ApplicationException("通り芯ﾃﾞｰﾀの型が異なります。(" + this.Name + ".LoadBaseLine)");
						}
					}
					else
					{
						throw new ApplicationException("通り芯ﾃﾞｰﾀの数が異なります。(" + this.Name + ".LoadBaseLine)");
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".LoadBaseLine)");
			}
		}

		/// <summary>
		/// 外形線ﾃﾞｰﾀの読み込み
		/// </summary>
		/// <param name="contents">ﾌｧｲﾙｺﾝﾃﾝﾂ</param>
		private void LoadOutline(string contents)
		{
			// Each line is a flat list of x,y pairs forming one polygon. It is drawn as a black
			// dotted outline of width 2 on the Outline layer and added to dp.Polygons.
			try
			{
				string[] lines = contents.Replace("\r\n", "\n").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					string[] aData = lines[i].Split(',');
					// The field count must be even so that every x has a y. A blank line has one
					// field, so it fails this check and raises an error. For example,
					// "0,0,9100,0,9100,7280" gives a three-point polygon.
					if (aData.Length % 2 == 0)
					{
						PointF[] pf = new PointF[aData.Length / 2];
						int j = 0;
						for (int k = 0; k < aData.Length; k += 2)
						{
							if (Information.IsNumeric(aData[k]) && Information.IsNumeric(aData[k + 1]))
							{
								float x = Convert.ToSingle(aData[k]);
								float y = Convert.ToSingle(aData[k + 1]);
								pf[j] = new PointF(x, y);
							}
							else
							{
								throw new ApplicationException("外形線ﾃﾞｰﾀの型が異なります。(" + this.Name + ".LoadOutline)");
							}
							// j counts points while k steps through fields two at a time, so pf
							// fills from index 0 to Length/2 - 1.
							j++;
						}
						Color color = Color.Black;
						DashStyle style = DashStyle.Dot;
						string layer = LayerEnum.Outline.ToString();
						PolygonObject po = new PolygonObject(pf, string.Empty, color, 2, style, layer);
						// The name is built from the polygon's LeftBottom coordinates, so two
						// outlines with the same lower-left corner get the same name.
						po.Name = "PO" + po.LeftBottom.X.ToString() + "," + po.LeftBottom.Y.ToString();
						dp.Polygons.Add(po);
					}
					else
					{
						throw new ApplicationException("外形線ﾃﾞｰﾀの数が異なります。(" + this.Name + ".LoadOutline)");
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".LoadOutline)");
			}
		}

		/// <summary>
		/// 荷重計算書データから数値表を作成する
		/// </summary>
		/// <param name="contents">荷重計算書データ</param>
		private void CreateLoadTable(string contents)
		{
			// Builds three tables, dead, live and snow load, from lines whose first field names
			// the kind. Lines of any other kind, and blank lines, are ignored. The finished tables
			// are copied into m_Fd.
			DataSet ds = null;
			System.IO.FileStream fs = null;
			XmlTextWriter tw = null;
			DataTable dtDL = null;
			DataTable dtLL = null;
			DataTable dtSL = null;
			DataColumn col = null;
			try
			{
				//固定荷重
				dtDL = new DataTable("DeadLoad");
				col = new DataColumn("F_Type", typeof(System.String));
				dtDL.Columns.Add(col);
				col = new DataColumn("F_Name", typeof(System.String));
				dtDL.Columns.Add(col);
				col = new DataColumn("F_Detail", typeof(System.String));
				dtDL.Columns.Add(col);
				col = new DataColumn("F_Order", typeof(System.String));
				dtDL.Columns.Add(col);

				//積載荷重
				dtLL = new DataTable("LiveLoad");
				col = new DataColumn("F_Type", typeof(System.String));
				dtLL.Columns.Add(col);
				col = new DataColumn("F_Name", typeof(System.String));
				dtLL.Columns.Add(col);
				col = new DataColumn("F_Use", typeof(System.String));
				dtLL.Columns.Add(col);
				col = new DataColumn("F_Floor", typeof(System.Single));
				dtLL.Columns.Add(col);
				col = new DataColumn("F_Structure", typeof(System.Single));
				dtLL.Columns.Add(col);
				col = new DataColumn("F_Quake", typeof(System.Single));
				dtLL.Columns.Add(col);
				col = new DataColumn("F_Order", typeof(System.String));
				dtLL.Columns.Add(col);

				//積雪荷重
				dtSL = new DataTable("SnowLoad");
				col = new DataColumn("F_Item", typeof(System.String));
				dtSL.Columns.Add(col);
				col = new DataColumn("F_Value", typeof(System.String));
				dtSL.Columns.Add(col);
				col = new DataColumn("F_Order", typeof(System.String));
				dtSL.Columns.Add(col);

				// Separate counters give each dead-load and live-load row its position among rows
				// of its own kind.
				int DLNo = 0;
				int LLNo = 0;
				string[] lines = contents.Replace("\r\n", "\n").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					string[] aData = lines[i].Split(',');
					if (aData[0] == "固定荷重")
					{
						if (aData.Length == 4)
						{
							DLNo++;
							DataRow dr = dtDL.NewRow();
							dr["F_Type"] = aData[1];
							dr["F_Name"] = aData[2];
							dr["F_Detail"] = aData[3];
							// The running number is padded to three digits, such as 1 to "001", so
							// that ordering by this text column matches input order up to 999
							// rows.
							dr["F_Order"] = DLNo.ToString("000");
							dtDL.Rows.Add(dr);
						}
						else
						{
							throw new ApplicationException("固定荷重ﾃﾞｰﾀの数が異なります。(" + this.Name + ".CreateLoadFile)");
						}
					}
					else if (aData[0] == "積載荷重")
					{
						if (aData.Length == 7)
						{
							LLNo++;
							DataRow dr = dtLL.NewRow();
							dr["F_Type"] = aData[1];
							dr["F_Name"] = aData[2];
							dr["F_Use"] = aData[3];
							// These three columns are typed Single, so the row converts the text
							// when it is assigned. Non-numeric text fails here and is rewrapped by
							// the catch.
							dr["F_Floor"] = aData[4];
							dr["F_Structure"] = aData[5];
							dr["F_Quake"] = aData[6];
							dr["F_Order"] = LLNo.ToString("000");
							dtLL.Rows.Add(dr);
						}
						else
						{
							throw new ApplicationException("積載荷重ﾃﾞｰﾀの数が異なります。(" + this.Name + ".CreateLoadFile)");
						}
					}
					else if (aData[0] == "積雪荷重")
					{
						if (aData.Length == 3)
						{
							string strOrder = string.Empty;
							// Only these three snow items are accepted, and each has a fixed
							// order. Any other item name stops the load. A repeated item adds a
							// second row with the same order.
							if (aData[1] == "垂直積雪量(cm)") strOrder = "001";
							else if (aData[1] == "単位荷重(N/cm/m2)") strOrder = "002";
							else if (aData[1] == "屋根勾配(/10)") strOrder = "003";
							else { throw new ApplicationException("積雪荷重ﾃﾞｰﾀの項目名が異なります。(" + this.Name + ".CreateLoadFile)"); }
							DataRow dr = dtSL.NewRow();
							dr["F_Item"] = aData[1];
							dr["F_Value"] = aData[2];
							dr["F_Order"] = strOrder;
							dtSL.Rows.Add(dr);
						}
						else
						{
							throw new ApplicationException("積雪荷重ﾃﾞｰﾀの数が異なります。(" + this.Name + ".CreateLoadFile)");
						}
					}
				}
				// Copies are stored because the tables built here are disposed in the finally
				// block. Nothing is assigned if any line fails, so m_Fd keeps its earlier tables.
				m_Fd.DeadLoadTable = dtDL.Copy();
				m_Fd.LiveLoadTable = dtLL.Copy();
				m_Fd.SnowLoadTable = dtSL.Copy();
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".CreateLoadTable)");
			}
			finally
			{
				// Runs on success and on failure. Each object is closed only if it was created.
				if (dtDL != null) dtDL.Dispose();
				if (dtLL != null) dtLL.Dispose();
				if (dtSL != null) dtSL.Dispose();
				if (ds != null) ds.Dispose();
				if (tw != null && tw.WriteState != WriteState.Closed) tw.Close();
				if (fs != null) fs.Close();
			}
		}

		/// <summary>
		/// 壁ﾃﾞｰﾀの読み込み
		/// </summary>
		/// <param name="contents">ﾌｧｲﾙｺﾝﾃﾝﾂ</param>
		private void LoadWalls(string contents)
		{
			// Each line is type, x1, y1, x2, y2, NL, NSLeft, NSRight. It becomes a LineObject on
			// the Wall1 layer, styled by wall type, with the type and the three load values kept
			// in its Info.
			try
			{
				string[] lines = contents.Replace("\r\n", "\n").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					string[] aData = lines[i].Split(',');
					if (aData.Length == 8)
					{
						// All fields after the type are checked as numbers before the type is
						// checked, so a line with a bad number and a bad type reports the number
						// error.
						for (int j = 1; j < aData.Length; j++)
						{
							if (!Information.IsNumeric(aData[j]))
							{
								throw new ApplicationException("壁ﾃﾞｰﾀの型が異なります。(" + this.Name + ".LoadWalls)");
							}
						}
						string type = aData[0];
						if (type != "耐力壁" && type != "支持壁" && type != "間仕切壁" && type != "軸組耐力壁")
						{
							throw new ApplicationException("壁種別が不正です 。(" + this.Name + ".LoadWalls)");
						}
						float x1 = Convert.ToSingle(aData[1]);
						float y1 = Convert.ToSingle(aData[2]);
						float x2 = Convert.ToSingle(aData[3]);
						float y2 = Convert.ToSingle(aData[4]);
						PointF p1 = new PointF(x1, y1);
						PointF p2 = new PointF(x2, y2);
						float NL = Convert.ToSingle(aData[5]);
						float NSLeft = Convert.ToSingle(aData[6]);
						float NSRight = Convert.ToSingle(aData[7]);
						// For example, a wall from (0,0) to (3640,0) is named "W-0,0|3640,0". Two
						// walls with the same end points in the same order share a name.
						string name = "W-" + x1.ToString() + "," + y1.ToString() + "|" + x2.ToString() + "," + y2.ToString();
						Color color = Fd.ColorWall;
						DashStyle style = Fd.StyleWall;
						float width = Fd.WidthWall;
						string layer = LayerEnum.Wall1.ToString();
						LineObject lo = new LineObject(p1, p2, name, color, 1.0f, style, layer);
						// Bearing and support walls are 100 thick and partitions are 60. Only
						// bearing walls are filled. Frame bearing walls are dashed, with 150 by
						// 150 aqua cylinders at both ends.
						if (type == "耐力壁")
						{
							lo.Tag = WallTypeEnum.Bearing.ToString();
							lo.Thickness = 100;
							lo.IsFill = true;
							lo.FillColor = color;
						}
						else if (type == "支持壁")
						{
							lo.Tag = WallTypeEnum.Support.ToString();
							lo.Thickness = 100;
							lo.IsFill = false;
							lo.Width = 2;
						}
						else if (type == "間仕切壁")
						{
							lo.Tag = WallTypeEnum.InnerPartition.ToString();
							lo.Thickness = 60;
							lo.IsFill = false;
							lo.Width = 1;
						}
						else if (type == "軸組耐力壁")
						{
							lo.Tag = WallTypeEnum.FrameBearing.ToString();
							lo.Style = DashStyle.Dash;
							lo.Width = 2;
							lo.IsFill = false;
							lo.StartShape = LineEndShapeEnum.Cylinder;
							lo.StartSize = new SizeF(150, 150);
							lo.StartColor = Color.Aqua;
							lo.StartWidth = 1;
							lo.EndShape = LineEndShapeEnum.Cylinder;
							lo.EndSize = new SizeF(150, 150);
							lo.EndColor = Color.Aqua;
							lo.EndWidth = 1;
						}
						// The loads are stored as text after a float round trip, so "12.50" in the
						// file is kept as "12.5".
						lo.Info.Set("Type", type);
						lo.Info.Set("NL", NL.ToString());
						lo.Info.Set("NSLeft", NSLeft.ToString());
						lo.Info.Set("NSRight", NSRight.ToString());
						dp.Lines.Add(lo);
					}
					else
					{
						throw new ApplicationException("壁ﾃﾞｰﾀの数が異なります。(" + this.Name + ".LoadWalls)");
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".LoadWalls)");
			}
		}

		/// <summary>
		/// 柱ﾃﾞｰﾀの読み込み
		/// </summary>
		/// <param name="contents">ﾌｧｲﾙｺﾝﾃﾝﾂ</param>
		private void LoadColumns(string contents)
		{
			// Each line is type, x, y, NL, NS. It becomes a plus-shaped 150 by 150 PointObject on
			// the Column1 layer, with type and loads in Info, added to dp.Points.
			try
			{
				string[] lines = contents.Replace("\r\n", "\n").Split('\n');
				for (int i = 0; i < lines.Length; i++)
				{
					string[] aData = lines[i].Split(',');
					if (aData.Length == 5)
					{
						for (int j = 1; j < aData.Length; j++)
						{
							if (!Information.IsNumeric(aData[j]))
							{
								throw new ApplicationException("柱ﾃﾞｰﾀの型が異なります。(" + this.Name + ".LoadColumns)");
							}
						}
						// Unlike wall types, the column type text is not checked against a list.
						// Any value, including an empty one, is stored.
						string type = aData[0];
						float x = Convert.ToSingle(aData[1]);
						float y = Convert.ToSingle(aData[2]);
						float NL = Convert.ToSingle(aData[3]);
						float NS = Convert.ToSingle(aData[4]);
						PointF pf = new PointF(x, y);
						// For example, a column at (910, 1820) is named "C-910,1820". Columns at
						// the same point share a name.
						string name = "C-" + x.ToString() + "," + y.ToString();
						PointShapeEnum shape = PointShapeEnum.Plus;
						SizeF size = new SizeF(150, 150);
						Color color = Fd.ColorColumn;
						DashStyle style = Fd.StyleColumn;
						float width = Fd.WidthColumn;
						string layer = LayerEnum.Column1.ToString();
						PointObject po = new PointObject(pf, name, shape, size, color, width, style, layer);
						po.Info.Set("Type", type);
						po.Info.Set("NL", NL.ToString());
						po.Info.Set("NS", NS.ToString());
						dp.Points.Add(po);
					}
					else
					{
						throw new ApplicationException("柱ﾃﾞｰﾀの数が異なります。(" + this.Name + ".LoadColumns)");
					}
				}
			}
			catch (Exception ex)
			{
				throw new ApplicationException(ex.Message + "(" + this.Name + ".LoadColumns)");
			}
		}
	}
}
