/*
 * Imports a .Wdo file into the drawing, saves the drawing as an .ftd file, and prints it. The
 * import clears the drawing and then copies job settings from the Wdo reader into dp.JobInfo. It
 * then builds base lines, walls, spandrels, columns and posts from the first entry of each Wdo
 * collection, and copies the load tables into m_Fd. It then calls mnuInfo_Click and, when a job
 * title exists, saves the load data and chains into mnuSave_Click. Both save paths call EraseCode
 * and EraseAxForce before SaveData, and overwrite falls back to save-as when m_FileName does not
 * name an existing file.
 */
using System;
using System.Text;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.IO;

using SYRALIO;

namespace FootingDesigner
{
	public partial class frmDesigner : System.Windows.Forms.Form
	{
		#region [kizukuri2x4インポート]

		private void mnuImportWdo_Click(object sender, System.EventArgs e)
		{
			try
			{
				// 図面データが変更されている場合は確認
				if (dp.Changed == true)
				{
					// Confirmation is asked only when dp.Changed is true; cancelling returns from
					// inside the try, so the finally block still runs SetLayerStatus and resets
					// the cursor.
					DialogResult rc = MessageBox.Show("ﾃﾞｰﾀは変更されています。破棄してよろしいですか？",
						Application.ProductName,
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Question);
					if (rc == DialogResult.Cancel) return;
				}

				ofd.Title = "KIZUKURI2x4ﾃﾞｰﾀ";
				ofd.FileName = string.Empty;
				ofd.Filter = "KIZUKURI2x4ﾌｧｲﾙ (*.Wdo)|*.Wdo";

				// The start folder falls back in order: current job folder, then job folder, then
				// the desktop.
				if (Directory.Exists(m_Fd.CurrentJobFolder) == true) ofd.InitialDirectory = m_Fd.CurrentJobFolder;
				else
				{
					if (Directory.Exists(m_Fd.JobFolder) == true) ofd.InitialDirectory = m_Fd.JobFolder;
					else ofd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}

				if (ofd.ShowDialog() == DialogResult.OK)
				{
					this.Cursor = Cursors.WaitCursor;

					// 図面を初期化
					dp.New();
					m_FileName = string.Empty;
					m_Fd.Structure = "壁構造";

					Wdo wdo = new Wdo();
					wdo.Read(ofd.FileName);
					
					// CreationDate is always set to today, formatted like 2024/05/01, regardless
					// of the file.
					dp.JobInfo.Set("CreationDate", DateTime.Today.ToString("yyyy/MM/dd"));
					// Empty text fields in the file leave the values set by dp.New untouched.
					if (wdo.JobTitle != string.Empty)
					{
						dp.JobInfo.Set("JobTitle", wdo.JobTitle);
						dp.JobInfo.Set("Title", wdo.JobTitle + " 計算書");
					}
					if (wdo.Client != string.Empty)
						dp.JobInfo.Set("Client", wdo.Client);
					if (wdo.BuildAddress != string.Empty)
						dp.JobInfo.Set("BuildAddress", wdo.BuildAddress);
					if (wdo.Office != string.Empty)
						dp.JobInfo.Set("Company", wdo.Office);
					if (wdo.StructuralDesigner != string.Empty)
						dp.JobInfo.Set("Staff", wdo.StructuralDesigner);
					if (wdo.StructuralDesignerInfo != string.Empty)
						dp.JobInfo.Set("StructuralDesignerInfo", wdo.StructuralDesignerInfo);
					dp.JobInfo.Set("DrawingAreaX", (object)wdo.DrawingArea.Width);
					dp.JobInfo.Set("DrawingAreaY", (object)wdo.DrawingArea.Height);
					// The stored grid pitch is half the file's value, e.g. 910 becomes 455.
					dp.JobInfo.Set("GridPitch", (object)(wdo.GridPitch / 2f));
					dp.JobInfo.Set("Construction", "枠組壁工法");
					dp.JobInfo.Set("Structure", "壁構造");
					dp.JobInfo.Set("BuildSize", wdo.BuildSize.Replace("小屋裏", ""));
					// Only a true flag is written; false leaves HasPentHouse as dp.New left it.
					if (wdo.HasPentHouse == true) dp.JobInfo.Set("HasPentHouse", true);
					if (wdo.BuildRegion != string.Empty)
						dp.JobInfo.Set("BuildRegion", wdo.BuildRegion);
					dp.JobInfo.Set("QuakeZoneCoef", wdo.QuakeZoneCoef);
					dp.JobInfo.Set("Roughness", wdo.Roughness);
					dp.JobInfo.Set("WindSpeed", wdo.WindSpeed);
					dp.JobInfo.Set("MaxHeight", wdo.MaxHeight);
					dp.JobInfo.Set("EaveHeight", wdo.EaveHeight);

					StringBuilder sb = new StringBuilder();
					// Floor heights are joined with "|", e.g. {2900, 2800} gives "2900|2800".
					for (int i = 0; i < wdo.FloorHeight.Length; i++)
					{
						sb.Append(wdo.FloorHeight[i].ToString());
						if (i < wdo.FloorHeight.Length - 1) sb.Append(@"|");
					}
					dp.JobInfo.Set("FloorHeight", sb.ToString());
					dp.JobInfo.Set("FloorLevel", wdo.FloorLevel);
					dp.JobInfo.Set("TotalArea", wdo.TotalArea);
					// Wall height is the first floor height minus floor thickness, e.g. 2900 - 200
					// = 2700.
					dp.JobInfo.Set("WallHeight", wdo.FloorHeight[0] - wdo.FloorThickness);
					dp.JobInfo.Set("Inflection", wdo.InflectionRatioForFooting[0]);
					// Soil type is kept only when at least three characters long, and then cut to
					// its first three; shorter values leave the setting unchanged.
					if (wdo.SoilType.Length >= 3)
						dp.JobInfo.Set("SoilType", wdo.SoilType.Substring(0, 3));
					dp.JobInfo.Set("FootingType", wdo.FootingType);
					dp.JobInfo.Set("SoilCapacity", wdo.SoilCapacity);
					dp.JobInfo.Set("FootingHeight", wdo.StandardFootingHeight);
					dp.JobInfo.Set("FootingDepth", wdo.StandardFootingDepth);
					dp.JobInfo.Set("Fc", wdo.ConcreteFc);
                    SizeF sz = wdo.DrawingArea;
					// Grid counts truncate and add 2, e.g. width 10000 with pitch 455 gives 21.97,
					// which becomes 21 + 2 = 23.
					dp.XGrid = (int)(sz.Width / dp.XPitch) + 2;
					dp.YGrid = (int)(sz.Height / dp.YPitch) + 2;
					
					// 軸線 -----
					for (int i = 0; i < wdo.BaseLineX.Count; i++)
					{
						float x = wdo.BaseLineX[i].Sx;
						// Only X base lines whose Sx lies within [Xmin, Xmax] are kept. Each runs
						// from 0.4 of the bottom margin (in world units) below zero up to 2000
						// above Ymax.
						if (wdo.Xmin <= x && x <= wdo.Xmax)
						{
							// 下(-y)
							PointF sp = new PointF(x, - 0.4f * dp.ConvertToWcs(dp.BottomMargin));
							// 上(+y)
							PointF ep = new PointF(x, wdo.Ymax + 2000);
							LineObject lnObj = new LineObject(sp, ep);
							lnObj.Layer = LayerEnum.BaseLine.ToString();
							lnObj.Name = wdo.BaseLineX[i].Name;
							lnObj.Color = Color.SkyBlue;
							lnObj.Width = 0.5f;
							lnObj.Style = DashStyle.DashDot;
							dp.BaseLines.Add(lnObj);
						}
					}
					for (int i = 0; i < wdo.BaseLineY.Count; i++)
					{
						float y = wdo.BaseLineY[i].Sy;
						// Y base lines follow the same rule along the other axis, starting left of
						// zero and running to 2000 past Xmax.
						if (wdo.Ymin <= y && y <= wdo.Ymax)
						{
							// 左(-x)
							PointF sp = new PointF(- 0.4f * dp.ConvertToWcs(dp.LeftMargin), y);
							// 右(+x)
							PointF ep = new PointF(wdo.Xmax + 2000, y);
							LineObject lnObj = new LineObject(sp, ep);
							lnObj.Layer = LayerEnum.BaseLine.ToString();
							lnObj.Name = wdo.BaseLineY[i].Name;
							lnObj.Color = Color.SkyBlue;
							lnObj.Width = 0.5f;
							lnObj.Style = DashStyle.DashDot;
							dp.BaseLines.Add(lnObj);
						}
					}

					// 壁データとして取り込む
					for (int i = 0; i < wdo.Walls[0].Count; i++)
					{
						KWall wall = wdo.Walls[0][i];
						float ratio = wall.Ratio;
						float nl = wall.NL;
						// NS values are made positive and divided by 1000, e.g. -2500 becomes
						// 2.500 once formatted.
						float nsl = Math.Abs(wall.NSLeft / 1000f);
						float nsr = Math.Abs(wall.NSRight / 1000f);
						LineObject lnObj = new LineObject(wall.Start, wall.End);
						lnObj.Layer = LayerEnum.Wall1.ToString();
						lnObj.Name = Fd.GetLineName(lnObj);
						// A positive Ratio marks a bearing wall, which is filled and stores ratio
						// and NS values. Zero or negative makes a support wall that keeps only NL
						// and is drawn as an outline.
						if (ratio > 0)
						{
							lnObj.Tag = WallTypeEnum.Bearing.ToString();
							lnObj.Info.Set("RatioInitial", ratio);
							lnObj.Info.Set("Ratio", ratio);
							lnObj.Info.Set("NL", nl.ToString("0.000"));
							lnObj.Info.Set("NSLeft", nsl.ToString("0.000"));
							lnObj.Info.Set("NSRight", nsr.ToString("0.000"));
							lnObj.Thickness = 90;
							lnObj.IsFill = true;
							lnObj.FillColor = Fd.ColorWall;
						}
						else
						{
							lnObj.Tag = WallTypeEnum.Support.ToString();
							lnObj.Info.Set("NL", nl.ToString("0.000"));
							lnObj.Color = Fd.ColorWall;
							lnObj.Width = Fd.WidthWall;
							lnObj.Thickness = 90;
							lnObj.IsFill = false;
						}
						// Lines longer than 300 get end extensions of -75, shorter ones -50;
						// exactly 300 takes the -50 branch.
						if (lnObj.GetLength() > 300f)
						{
							lnObj.ExtLeftTopLength = -75;
							lnObj.ExtRightBottomLength = -75;
						}
						else
						{
							lnObj.ExtLeftTopLength = -50;
							lnObj.ExtRightBottomLength = -50;
						}
						dp.Lines.Add(lnObj);
					}
					// 腰壁データとして取り込む
					for (int i = 0; i < wdo.Lintels[0].Count; i++)
					{
						// Lintels become spandrel lines on the Lintel1 layer with the same
						// length-based end extensions as walls.
						KLintel lntel = wdo.Lintels[0][i];
						LineObject lnObj = new LineObject(lntel.Start, lntel.End);
						lnObj.Layer = LayerEnum.Lintel1.ToString();
						lnObj.Name = Fd.GetLineName(lnObj);
						lnObj.Tag = LintelTypeEnum.Spandrel.ToString();
						lnObj.Color = Fd.ColorLintel;
						lnObj.Width = Fd.WidthSpandrel;
						lnObj.Style = Fd.StyleSpandrel;
						if (lnObj.GetLength() > 300f)
						{
							lnObj.ExtLeftTopLength = -75;
							lnObj.ExtRightBottomLength = -75;
						}
						else
						{
							lnObj.ExtLeftTopLength = -50;
							lnObj.ExtRightBottomLength = -50;
						}
						dp.Lines.Add(lnObj);
					}
					// 柱
					for (int i = 0; i < wdo.Columns[0].Count; i++)
					{
						KColumn col = wdo.Columns[0][i];
						float nl = col.NL;
						// Columns become filled 180 x 180 squares carrying NL with three decimals.
						PointObject ppObj = new PointObject(col.Point);
						ppObj.Layer = LayerEnum.Column1.ToString();
						ppObj.Name = Fd.GetPointName(ppObj);
						ppObj.Info.Set("NL", nl.ToString("0.000"));
						ppObj.Shape = PointShapeEnum.FillSquare;
						ppObj.Size = new SizeF(180, 180);
						ppObj.Color = Fd.ColorColumn;
						ppObj.Width = Fd.WidthColumn;
						ppObj.Style = Fd.StyleColumn;
						dp.Points.Add(ppObj);
					}
					// 独立柱
					for (int i = 0; i < wdo.Posts[0].Count; i++)
					{
						KPost post = wdo.Posts[0][i];
						// Posts become crossed 150 x 150 squares with no NL info.
						PointObject ppObj = new PointObject(post.Point);
						ppObj.Layer = LayerEnum.Post.ToString();
						ppObj.Name = Fd.GetPointName(ppObj);
						ppObj.Shape = PointShapeEnum.SquareCrossed;
						ppObj.Size = new SizeF(150, 150);
						ppObj.Color = Fd.ColorPost;
						ppObj.Width = Fd.WidthPost;
						ppObj.Style = Fd.StylePost;
						dp.Points.Add(ppObj);
					}

					// 荷重データ -----

					if (wdo.DeadLoad != null) m_Fd.DeadLoadTable = wdo.DeadLoad.Copy();
					if (wdo.LiveLoad != null) m_Fd.LiveLoadTable = wdo.LiveLoad.Copy();
					if (wdo.SnowLoad != null) m_Fd.SnowLoadTable = wdo.SnowLoad.Copy();
					if (wdo.LiveLoadItem != null) m_Fd.LiveLoadItemTable = wdo.LiveLoadItem.Copy();

					// 条件データ反映
					mnuInfo_Click(this, EventArgs.Empty);

					// 保存
					if (m_Fd.JobTitle != string.Empty)
					{
						string file = m_Fd.AppDataFolder + @"\wdo.Load.xml";
						SaveLoadData(file);
						mnuSave_Click(this, EventArgs.Empty);
					}

					// 元に戻す／やり直しクリア
					m_Urm.ClearUndoStack();
					m_Urm.ClearRedoStack();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
			}
			finally
			{
				// Runs on success, on cancel and on failure alike.
				SetLayerStatus();
				this.Cursor = Cursors.Default;
			}
		}

		#endregion

		#region [ファイル保存]

		private void mnuSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				if (Directory.Exists(m_Fd.CurrentJobFolder) == true) sfd.InitialDirectory = m_Fd.CurrentJobFolder;
				else
				{
					if (Directory.Exists(m_Fd.JobFolder) == true) sfd.InitialDirectory = m_Fd.JobFolder;
					else sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
				}
				sfd.Filter = "ﾃﾞｻﾞｲﾅﾌｧｲﾙ (*.ftd)|*.ftd";
				// The job title, when set, is offered as the default file name.
				if (m_Fd.JobTitle != string.Empty) sfd.FileName = m_Fd.JobTitle;
				if (sfd.ShowDialog() == DialogResult.OK)
				{
					this.Cursor = Cursors.WaitCursor;

					// EraseCode and EraseAxForce run before SaveData on both save paths.
					EraseCode();
					EraseAxForce();
					SaveData(sfd.FileName);

					// 開いているファイル名
					m_FileName = sfd.FileName;
					// カレントジョブフォルダ記憶
                    m_Fd.CurrentJobFolder = Path.GetDirectoryName(m_FileName);

					// 最近使ったﾌｧｲﾙ
					if (m_Fd.RecentFiles.Contains(m_FileName) == true)
						m_Fd.RecentFiles.Remove(m_FileName);
					m_Fd.RecentFiles.Add(m_FileName);
					// 最近使ったﾌｧｲﾙﾒﾆｭｰ更新
					UpdateRecentFileMenu();

					// ﾀｲﾄﾙ表示
					this.Text = Application.ProductName + "：" + Fd.GetFileNameWithoutExt(m_FileName);
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void mnuOverWrite_Click(object sender, System.EventArgs e)
		{
			try
			{
				// An empty or missing m_FileName, as right after an import, sends the user to the
				// save-as dialog instead.
				if (File.Exists(m_FileName) == true)
				{
					DialogResult rc = MessageBox.Show(m_FileName + "\nに上書きします。よろしいですか？",
						Application.ProductName,
						MessageBoxButtons.OKCancel,
						MessageBoxIcon.Question);
					if (rc == DialogResult.OK)
					{
						// Overwriting does not touch the recent files list or the window title,
						// unlike mnuSave_Click.
						this.Cursor = Cursors.WaitCursor;

						EraseCode();
						EraseAxForce();
						SaveData(m_FileName);
					}
				}
				else mnuSave_Click(this, System.EventArgs.Empty);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		#endregion


		#region [印刷]

		private void mnuPrint_Click(object sender, System.EventArgs e)
		{
			PrintDialog pdlg = null;
			try
			{
				pdlg = new PrintDialog();
				pdlg.UseEXDialog = true;
				pdlg.Document = pd;
				// Landscape is forced on the shared pd document each time, before the dialog
				// opens, so it is the starting orientation in the dialog.
				pd.DefaultPageSettings.Landscape = true;
				// Printing starts only when the dialog returns OK.
				if (pdlg.ShowDialog() == DialogResult.OK) pd.Print();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message,
					Application.ProductName,
					MessageBoxButtons.OK,
					MessageBoxIcon.Warning);
			}
			finally
			{
				// The dialog is disposed even when printing throws; pd itself is kept for later
				// use.
				if (pdlg != null) pdlg.Dispose();
			}
		}

		#endregion
	}
}
