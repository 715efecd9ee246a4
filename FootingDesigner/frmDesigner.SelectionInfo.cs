/*
 * Manages the text labels and selection-related data on the drawing panel dp, and loads drawing
 * data from a CSV file. Labels belong to objects only through matching their Tag to the object's
 * Name. DrawAxForce creates such labels, the EraseCode and EraseAxForce overloads remove them by
 * that match, and UpdateObjectName re-tags them before renaming so the link survives. The
 * selection helpers report the layer of the selection, validate it, rename it, or shift its stored
 * coordinate info. LoadCsvData splits a Shift-JIS file into named groups, clears the drawing and
 * passes each group to its loader.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Drawing;
using System.IO;

using SYRALIO;

namespace FootingDesigner
{
	public partial class frmDesigner : System.Windows.Forms.Form
	{

        /// <summary>
        /// Adds one label with the column's NL value, placed according to where the column's centre
        /// lies relative to the first Outline polygon.
        /// </summary>
        private void DrawAxForce(PointObject column)
		{
			// This Graphics is used only to measure the label text, and the finally block disposes
			// of it.
			Graphics g = dp.CreateGraphics();
			try
			{
				string layerName = LayerEnum.Column1.ToString();
				Font drawFont = new Font("ＭＳ ゴシック", 9);
				float NL = 0;
				float NS = 0;
				// A missing key leaves the value at 0, and a zero NL adds no label.
				if (column.Info.ContainsKey("NL")) NL = Convert.ToSingle(column.Info["NL"]);
				if (column.Info.ContainsKey("NS")) NS = Convert.ToSingle(column.Info["NS"]);
				if (NL != 0)
				{
					// One decimal place, so 12.345 becomes "12.3".
					string txt = NL.ToString("0.0");
					SizeF sizeF = g.MeasureString(txt, drawFont);
					// The pixel size is truncated to whole pixels and then converted to drawing
					// units, so the offsets below are in the same units as column.Point and
					// column.Size.
					Size size = new Size((int)sizeF.Width, (int)sizeF.Height);
					sizeF = dp.ConvertToWcs(size);
					float strWidth = sizeF.Width;
					float strHeight = sizeF.Height;
					float angle = 0;
					//初期位置は柱の下, 左右の端は４辺
					PointF location = new PointF(column.Point.X + column.Size.Width / 2, column.Point.Y + strHeight);
					//下右辺
					PolygonLocationEnum plc = this.GetPointLocation(column.Point);
					// For bottom-side locations the label is centred on the column in X and pushed
					// past half the column height plus two text heights. For example, a column at
					// (100,200) that is 40 by 40, with text 10 by 5, gives (95,230).
					if (plc == PolygonLocationEnum.BottomRight || plc == PolygonLocationEnum.BottomLeft || plc == PolygonLocationEnum.BottomRightTop || plc == PolygonLocationEnum.BottomLeftTop || plc == PolygonLocationEnum.Bottom) 
					{
                        location = new PointF(column.Point.X - strWidth/2, column.Point.Y + column.Size.Height / 2 + 2*strHeight);
                    }
					else if (plc == PolygonLocationEnum.LeftTopLeft || plc == PolygonLocationEnum.LeftBottomLeft || plc == PolygonLocationEnum.RightTopLeft|| plc == PolygonLocationEnum.RightBottomLeft || plc == PolygonLocationEnum.Top)
					{
                        // Top-side locations: the label is centred in X at the column's opposite
                        // half-height edge.
                        location = new PointF(column.Point.X - strWidth / 2, column.Point.Y - column.Size.Height / 2);
                    }
					else if (plc == PolygonLocationEnum.Left) 
					{
                        // Left side: the label ends at the column's left edge, so strWidth is
                        // subtracted as well as half the width.
                        location = new PointF(column.Point.X - column.Size.Width / 2 - strWidth, column.Point.Y + strHeight);
                    }
					else if (plc == PolygonLocationEnum.Right)
					{
                        // Right side: this matches the default position, starting at the column's
                        // right edge.
                        location = new PointF(column.Point.X + column.Size.Width / 2, column.Point.Y + strHeight);

                    }
					StringObject info = new StringObject(txt, location, angle, drawFont, Color.Black, layerName);
					// This tag is what EraseAxForce(PointObject) and UpdateObjectName use to find
					// the label again.
					info.Tag = column.Name;
					this.dp.Strings.Add(info);
                }
			}
			catch(Exception ex)
			{
				// Any failure is rethrown as an ApplicationException carrying only the original
				// message.
				throw new System.ApplicationException(ex.Message);
			}
			finally
			{
				g.Dispose();
			}
		}


		///<remarks>
		///符号が表示されているラインを削除する
		///</remarks>
		private void EraseCode()
		{
			try
			{
				//符号をクリアする 符号は下線に表示されている
				for (int i = 0; i < this.dp.Lines.Count; i++)
				{
					// Only LineFooting lines and VentHole points are scanned. For each one, every
					// label whose Tag equals its name is removed, whatever layer the label is on.
					if (dp.Lines[i].Layer == LayerEnum.LineFooting.ToString())
					{
						LineObject line = this.dp.Lines[i];
						EraseCode(line);
					}
				}
				//符号をクリアする 符号は気積口に表示されている
				for (int i = 0; i < this.dp.Points.Count; i++)
				{
					if (dp.Points[i].Layer == LayerEnum.VentHole.ToString())
					{
						PointObject point = this.dp.Points[i];
						EraseCode(point);
					}
				}
			}
			catch(Exception ex)
			{
				// The form name and method name are appended to the message so the failure can be
				// located.
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".EraseCode)");
			}
		}

		/// <summary>
		/// Removes the labels tied to Wall1 lines and Column1 points, matching them by name just as
		/// EraseCode does.
		/// </summary>
		private void EraseAxForce()
		{
			try
			{
				//符号をクリアする 符号は壁に表示されている
				for (int i = 0; i < this.dp.Lines.Count; i++)
				{
					if (dp.Lines[i].Layer == LayerEnum.Wall1.ToString())
					{
						LineObject line = this.dp.Lines[i];
						EraseAxForce(line);
					}
				}
				//符号をクリアする 符号は柱に表示されている
				for (int i = 0; i < this.dp.Points.Count; i++)
				{
					if (dp.Points[i].Layer == LayerEnum.Column1.ToString())
					{
						PointObject point = this.dp.Points[i];
						EraseAxForce(point);
					}
				}
			}
			catch(Exception ex)
			{
				throw new System.ApplicationException(ex.Message + "(" + this.Name + ".EraseCode)");
			}
		}

		/// <summary>
		/// 注記を消去する
		/// </summary>
		private void EraseCode(LineObject footing)
		{
			// The loop runs backwards so that removing by index does not shift the elements still
			// to be visited.
			for (int i = this.dp.Strings.Count - 1; i >= 0; i--)
			{
				if (this.dp.Strings[i].Tag == footing.Name)
				{
					this.dp.Strings.Remove(i);
				}
			}
		}

		/// <summary>
		/// 注記を消去する
		/// </summary>
		private void EraseCode(PointObject ventHole)
		{
			for (int i = this.dp.Strings.Count - 1; i >= 0; i--)
			{
				if (this.dp.Strings[i].Tag == ventHole.Name)
				{
					this.dp.Strings.Remove(i);
				}
			}
		}

		/// <summary>
		/// 注記を消去する
		/// </summary>
		private void EraseAxForce(LineObject wall)
		{
			for (int i = this.dp.Strings.Count - 1; i >= 0; i--)
			{
				if (this.dp.Strings[i].Tag == wall.Name)
				{
					this.dp.Strings.Remove(i);
				}
			}
		}

		/// <summary>
		/// 注記を消去する
		/// </summary>
		private void EraseAxForce(PointObject column)
		{
			for (int i = this.dp.Strings.Count - 1; i >= 0; i--)
			{
				if (this.dp.Strings[i].Tag == column.Name)
				{
					this.dp.Strings.Remove(i);
				}
			}
		}

		/// <summary>
		/// 選択ｵﾌﾞｼﾞｪｸﾄの属するﾚｲﾔを返す
		/// </summary>
		private string GetSelectedObjectLayer()
		{

			// Points take priority over lines, and lines over polygons. Only the first selected
			// item's layer is returned, and an empty string means nothing is selected.
			if (this.dp.SelectedPoints.Count > 0)//点が選択されている 
			{
				return this.dp.SelectedPoints[0].Layer;
			}
			else	//線が選択されている 
				if (this.dp.SelectedLines.Count > 0)
			{
				return this.dp.SelectedLines[0].Layer;
			}
			else if (this.dp.SelectedPolygons.Count > 0)//点列が選択されている 
			{
				return this.dp.SelectedPolygons[0].Layer;
			}
			else
			{
				return string.Empty;
			}
		}



		/// <summary>
		/// 選択ｵﾌﾞｼﾞｪｸﾄのﾁｪｯｸをする
		/// </summary>
		private string CheckSelectedObject()
		{
			// Returns the accumulated warnings, one per line. Only the first non-empty selection
			// kind (points, then lines, then polygons) is checked for mixed kinds and mixed
			// layers.
			StringBuilder msg = new StringBuilder();
			string txt = string.Empty;

			//点が選択されている 
			if (this.dp.SelectedPoints.Count > 0)
			{
				if (this.dp.SelectedLines.Count > 0 || this.dp.SelectedPolygons.Count > 0)
				{
					txt = "・種類の異なるｵﾌﾞｼﾞｪｸﾄが選択されています。";
					// The IndexOf check keeps each warning from being appended more than once.
					if (msg.ToString().IndexOf(txt) == -1) msg.Append(txt + "\r\n");
				}

				string layerName = this.dp.SelectedPoints[0].Layer;
				// Every item is compared with the first item's layer, and the loop stops at the
				// first mismatch because one warning is enough.
				for (int i = 0; i < this.dp.SelectedPoints.Count; i++)
				{
					PointObject point = this.dp.SelectedPoints[i];
					if (point.Layer != layerName)
					{
						txt = "・ﾚｲﾔの異なるｵﾌﾞｼﾞｪｸﾄが選択されています。";
						if (msg.ToString().IndexOf(txt) == -1) msg.Append(txt + "\r\n");
						break;
					}
				}
			}
			else	//線が選択されている 
				if (this.dp.SelectedLines.Count > 0)
			{
				if (this.dp.SelectedPoints.Count > 0 || this.dp.SelectedPolygons.Count > 0)
				{
					txt = "・種類の異なるｵﾌﾞｼﾞｪｸﾄが選択されています。";
					if (msg.ToString().IndexOf(txt) == -1) msg.Append(txt + "\r\n");
				}

				string layerName = this.dp.SelectedLines[0].Layer;
				for (int i = 0; i < this.dp.SelectedLines.Count; i++)
				{
					LineObject line = this.dp.SelectedLines[i];
					if (line.Layer != layerName)
					{
						txt = "・ﾚｲﾔの異なるｵﾌﾞｼﾞｪｸﾄが選択されています。";
						if (msg.ToString().IndexOf(txt) == -1) msg.Append(txt + "\r\n");
						break;
					}
				}
			}
			else if (this.dp.SelectedPolygons.Count > 0)//点列が選択されている 
			{
				if (this.dp.SelectedPoints.Count > 0 || this.dp.SelectedLines.Count > 0)
				{
					txt = "・種類の異なるｵﾌﾞｼﾞｪｸﾄが選択されています。";
					if (msg.ToString().IndexOf(txt) == -1) msg.Append(txt + "\r\n");
				}

				string layerName = this.dp.SelectedPolygons[0].Layer;
				for (int i = 0; i < this.dp.SelectedPolygons.Count; i++)
				{
					PolygonObject polygon = this.dp.SelectedPolygons[i];
					if (polygon.Layer != layerName)
					{
						txt = "・ﾚｲﾔの異なるｵﾌﾞｼﾞｪｸﾄが選択されています。";
						if (msg.ToString().IndexOf(txt) == -1) msg.Append(txt + "\r\n");
						break;
					}
				}
			}
			// An empty result means the selection is uniform or empty.
			return msg.ToString();
		}


		/// <summary>
		/// 選択ｵﾌﾞｼﾞｪｸﾄの名称を更新する
		/// </summary>
		private void UpdateObjectName()
		{
			//点が選択されている 
			for (int i = 0; i < this.dp.SelectedPoints.Count; i++)
			{
				// Every selected point, line and polygon is renamed. The per-object overload
				// decides by layer whether a rename applies at all.
				PointObject point = this.dp.SelectedPoints[i];
				this.UpdateObjectName(point);
			}

			for (int i = 0; i < this.dp.SelectedLines.Count; i++)
			{
				LineObject line = this.dp.SelectedLines[i];
				this.UpdateObjectName(line);
			}

			for (int i = 0; i < this.dp.SelectedPolygons.Count; i++)
			{
				PolygonObject polygon = this.dp.SelectedPolygons[i];
				this.UpdateObjectName(polygon);
			}
		}


		/// <summary>
		/// ｵﾌﾞｼﾞｪｸﾄの種類を判定して名称を更新する
		/// </summary>
		private void UpdateObjectName(object obj)
		{
			string layerName = this.tab.SelectedTab.Text;
			// dp classifies the object so that it can be cast to the matching drawing type.
			ObjectEnum objectType = this.dp.GetType(obj);
			//点
			if (objectType == ObjectEnum.DrawingPoint)
			{
				PointObject point = (PointObject)obj;

				// This is a substring match, so any layer whose name contains "Column" takes this
				// branch.
				if (point.Layer.IndexOf("Column") != -1)
				{
					string val = Fd.GetPointName(point);
					string[] layerNames = new string[] { LayerEnum.NL.ToString(), LayerEnum.NS.ToString(), LayerEnum.Column1.ToString() };
					// Labels are looked up under the old name before it is replaced below;
					// otherwise their tags would no longer match the object.
					Strings strings = this.dp.Strings.SearchByTag(layerNames, point.Name);
					for (int i = 0; i < strings.Count; i++)
					{
						strings[i].Tag = val;
					}
                    point.Name = val;
                }

                else if (point.Layer == LayerEnum.PointFooting.ToString())
				{                    
                    // Footing points, vent holes and anchor bolts are only renamed, because no
                    // labels are re-tagged for them.
                    point.Name = Fd.GetPointName(point);
				}
				else if (point.Layer == LayerEnum.VentHole.ToString())
				{
					point.Name = Fd.GetPointName(point);
				}
				else if (point.Layer.IndexOf("AnchorBolt") != -1)
				{
					point.Name = Fd.GetPointName(point);
				}

			}
			//線
			else if (objectType == ObjectEnum.DrawingLine)
			{
				LineObject line = (LineObject)obj;
				// Wall labels are searched only on the NL and NS layers.
				if (line.Layer.IndexOf("Wall") != -1)
				{
					string val = Fd.GetLineName(line);
					string[] layerNames = new string[] { LayerEnum.NL.ToString(), LayerEnum.NS.ToString() };
					Strings strings = this.dp.Strings.SearchByTag(layerNames, line.Name);
					for (int i = 0; i < strings.Count; i++)
					{
						strings[i].Tag = val;
					}
					line.Name = val;
				}
				else if (line.Layer.IndexOf("Lintel") != -1)
				{
					// Lintel and LineFooting lines are renamed without any labels being re-tagged.
					line.Name = Fd.GetLineName(line);
				}
				else if (line.Layer == LayerEnum.LineFooting.ToString())
				{
					line.Name = Fd.GetLineName(line);
				}

			}
			//線列の閉じた図形
			else if (objectType == ObjectEnum.DrawingPolygon)
			{
				PolygonObject polygon = (PolygonObject)obj;
				if (polygon.Layer.IndexOf("Floor") != -1)
				{
					string val = Fd.GetPolygonName(polygon);
					string[] layerNames = new string[] { polygon.Layer };
					// Floor labels are searched on the polygon's own layer, unlike walls and
					// columns, which use the NL and NS layers (columns also Column1).
					Strings strings = this.dp.Strings.SearchByTag(layerNames, polygon.Name);
					for (int i = 0; i < strings.Count; i++)
					{
						strings[i].Tag = val;
					}
					polygon.Name = val;
				}
				else if (polygon.Layer == LayerEnum.SlabArea.ToString())
				{
					// SlabArea polygons are renamed without any labels being re-tagged.
					polygon.Name = Fd.GetPolygonName(polygon);
				}
			}

		}

		/// <summary>
		/// ｵﾌﾞｼﾞｪｸﾄの座標を更新する
		/// </summary>
		private void UpdateCoordinatesInfo(float x, float y)
		{
			// A zero offset changes nothing, so the loops are skipped. Selected polygons are not
			// shifted by this method.
			if (x == 0 && y == 0) return;

			//点が選択されている 
			for (int i = 0; i < this.dp.SelectedPoints.Count; i++)
			{
				PointObject point = this.dp.SelectedPoints[i];
				this.UpdateCoordinatesInfo(point, x, y);
			}

			for (int i = 0; i < this.dp.SelectedLines.Count; i++)
			{
				LineObject line = this.dp.SelectedLines[i];
				this.UpdateCoordinatesInfo(line, x, y);
			}
		}


		/// <summary>
		/// 座標情報を更新する
		/// </summary>
		private void UpdateCoordinatesInfo(object obj, float x, float y)
		{
			if (x == 0 && y == 0) return;

			ObjectEnum objectType = this.dp.GetType(obj);
			//点
			if (objectType == ObjectEnum.DrawingPoint)
			{
				PointObject point = (PointObject)obj;
				// Only points that already carry PX are shifted, and PY is read alongside it. For
				// example, PX 100 and PY 50 with an offset of (5,-2) become 105 and 48.
				if (point.Info.ContainsKey("PX"))
				{
					float px = Convert.ToSingle(point.Info["PX"]);
					float py = Convert.ToSingle(point.Info["PY"]);					
					px += x;
					py += y;
					point.Info.Set("PX", px);
					point.Info.Set("PY", py);
				}
			}
			//線
			else if (objectType == ObjectEnum.DrawingLine)
			{
				LineObject line = (LineObject)obj;
				// Both endpoints move by the same offset, so the line's length and direction stay
				// the same.
				if (line.Info.ContainsKey("SX"))
				{
					float sx = Convert.ToSingle(line.Info["SX"]);
					float sy = Convert.ToSingle(line.Info["SY"]);
					float ex = Convert.ToSingle(line.Info["EX"]);
					float ey = Convert.ToSingle(line.Info["EY"]);
					sx += x;
					sy += y;
					ex += x;
					ey += y;
					line.Info.Set("SX", sx);
					line.Info.Set("SY", sy);
					line.Info.Set("EX", ex);
					line.Info.Set("EY", ey);
				}
			}
		}

		/// <summary>
		/// 線の位置を返す
		/// </summary>
		private PolygonLocationEnum GetFootingLocation(LineObject footing)
		{
			// Only the first Outline polygon decides the result, and None is returned when no
			// Outline polygon exists.
			for (int i = 0; i < this.dp.Polygons.Count; i++)
			{
				if (this.dp.Polygons[i].Layer == LayerEnum.Outline.ToString())
				{
					PolygonObject polygon = this.dp.Polygons[i];
					return polygon.GetDuplicatedLocation(footing);
				}
			}
			return PolygonLocationEnum.None;
		}
		/// <summary>
		/// 壁の位置を返す
		/// </summary>
		private PolygonLocationEnum GetWallLocation(LineObject wall)
		{
			for (int i = 0; i < this.dp.Polygons.Count; i++)
			{
				if (this.dp.Polygons[i].Layer == LayerEnum.Outline.ToString())
				{
					PolygonObject polygon = this.dp.Polygons[i];
					return polygon.GetDuplicatedLocation(wall);
				}
			}
			return PolygonLocationEnum.None;
		}


		/// <summary>
		/// 点の位置を返す
		/// </summary>
		private PolygonLocationEnum GetPointLocation(PointF point)
		{
			// As with lines, only the first Outline polygon is consulted, here through GetLocation
			// on a single point.
			for (int i = 0; i < this.dp.Polygons.Count; i++)
			{
				if (this.dp.Polygons[i].Layer == LayerEnum.Outline.ToString())
				{
					PolygonObject polygon = this.dp.Polygons[i];
					return polygon.GetLocation(point);
				}
			}
			return PolygonLocationEnum.None;
		}


		/// <summary>
		/// Reads the whole file into per-group buffers before touching the drawing, then clears it
		/// and runs the loaders in a fixed order.
		/// </summary>
		private void LoadCsvData(string fileName)
		{
			// The StreamReader.Null sentinel lets the finally block tell whether the file was
			// actually opened.
			StreamReader sr = StreamReader.Null;

			try
			{
				// The file is decoded as Shift-JIS, so its group names and data must be in that
				// encoding.
				sr = new StreamReader(fileName, Encoding.GetEncoding("shift-jis"));
				int i = 0;
				string definedString = string.Empty;
				string groupName = string.Empty;
				StringBuilder jobInfo = new StringBuilder();
				StringBuilder baseLine = new StringBuilder();
				StringBuilder outline = new StringBuilder();
				StringBuilder loads = new StringBuilder();
				StringBuilder columns = new StringBuilder();
				StringBuilder walls = new StringBuilder();

				while (sr.Peek() != -1)
				{
					i++;
					string line = sr.ReadLine().Trim();

					//先頭行は定義文字列
					if (i == 1)
					{
						definedString = line;
					}
					//グループ名
					else if (line.Length > 1 && line.Substring(0, 1) == ":")
					{
						// A line starting with ":" that is longer than one character switches the
						// current group. A lone ":" is treated as data.
						groupName = line.Substring(1);
					}
					else
					{
						//空行で入力終了
						if (line.Trim() == string.Empty)
						{
							// The first blank data line stops reading the whole file, so any
							// groups after it are ignored.
							break;
						}
						// Each data line gets a CRLF. Lines that appear before any header, or
						// under an unrecognised group name, are dropped.
						line = line + "\r\n";
						if (groupName == "物件情報") jobInfo.Append(line);
						else if (groupName == "通り芯") baseLine.Append(line);
						else if (groupName == "外形線") outline.Append(line);
						else if (groupName == "壁") walls.Append(line);
						else if (groupName == "柱") columns.Append(line);
						else if (groupName == "荷重") loads.Append(line);
					}
				}

				//現在の図形を削除する
				dp.ClearAll(false);

				// The drawing has already been cleared at this point, but only after the file was
				// read, so a read failure leaves the drawing untouched. Length > 3 skips empty
				// buffers and a single one-character line such as "a\r\n". The Substring strips
				// the final CRLF, so "1,2\r\n" becomes "1,2".
				if (jobInfo.Length > 3)
				{
					LoadJobInfo(jobInfo.ToString().Substring(0, jobInfo.Length - 2));
				}

				if (baseLine.Length > 3)
				{
					LoadBaseLine(baseLine.ToString().Substring(0, baseLine.Length - 2));
				}

				if (outline.Length > 3)
				{
					LoadOutline(outline.ToString().Substring(0, outline.Length - 2));
				}

				if (walls.Length > 3)
				{
					LoadWalls(walls.ToString().Substring(0, walls.Length - 2));
				}

				if (columns.Length > 3)
				{
					LoadColumns(columns.ToString().Substring(0, columns.Length - 2));
				}

				if (loads.Length > 3)
				{
					CreateLoadTable(loads.ToString().Substring(0, loads.Length - 2));
				}


			}
			catch (Exception ex)
			{
				// Failures from reading or from any loader surface as an ApplicationException with
				// the original message.
				throw new System.ApplicationException(ex.Message);
			}
			finally
			{
				// The reader is closed only if it was opened. SetLayerStatus runs whether or not
				// loading succeeded.
				if (sr != StreamReader.Null) sr.Close();
				//描画停止を解除
				SetLayerStatus();
            }
		}



    }
}
