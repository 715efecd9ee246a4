/*
 * Turns the selected output items into pages by running one drawing step per call. Each item maps
 * to a list of steps, and a step that sets m_Break is called again for the next page while the
 * cursor fields record where it stopped. The preview draws every page into A4 bitmaps when the
 * form is first shown and then pages through them at a chosen zoom. Printing resets the cursor and
 * replays the same steps onto printer pages; closing frees the bitmaps and the span table and sets
 * the flag the caller waits on.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.Windows.Forms;

namespace FootingDesigner
{
	public partial class frmResult : System.Windows.Forms.Form
	{
		/// <summary>
		/// 画面表示用に描いたﾍﾟｰｼﾞ(A4縦、100dpi)
		/// </summary>
		private List<Bitmap> m_Pages = new List<Bitmap>();
		private int m_Page = 0;
		/// <summary>
		/// 出力項目の中で何番目の出力処理か
		/// </summary>
		private int m_Step = 0;

		#region ﾍﾟｰｼﾞ送り

		/// <summary>
		/// 出力項目(frmCalculate.GetItems の番号)ごとの出力処理を順に返す。
		/// 処理はそれぞれ新しいﾍﾟｰｼﾞから始まり、m_Break が立っている間は同じ処理で次のﾍﾟｰｼﾞを描く。
		/// </summary>
		private List<Action<Graphics>> GetSteps(int item)
		{
			List<Action<Graphics>> steps = new List<Action<Graphics>>();
			bool hasVentHole = m_VentHoleList != null && m_VentHoleList.Count > 0;
			switch (item)
			{
				case 0: steps.Add(OutputOutline); break;
				case 1: steps.Add(OutputPolicy); break;
				case 2: steps.Add(OutputAllowableStress); break;
				// GetSteps is rebuilt on each OutputPage call, so this item has one step until
				// OutputDeadLoad leaves 設計荷重 in m_ProcItem and two afterwards, which keeps
				// OutputPage from moving on to the next item.
				case 3:
					steps.Add(OutputDeadLoad);
					// 固定荷重を出し終えると OutputDeadLoad が次の出力を m_ProcItem に残す
					if (m_ProcItem == "設計荷重") steps.Add(OutputDesignLoad);
					break;
				case 4: steps.Add(OutputQuakeForce); break;
				case 5: steps.Add(g => OutputFootingPlan(g, PlanOptionEnum.DrawFootingPlan)); break;
				case 6:
					if (Footing.FootingType == "べた基礎")
					{
						if (m_Fd.UseSpanTable) steps.Add(OutputCheck4GoSlab);
						else
						{
							steps.Add(OutputCheckSlabList);
							steps.Add(OutputCheckSlab);
						}
					}
					else
					{
						if (m_Fd.UseSpanTable) steps.Add(OutputCheck4GoBase);
						else steps.Add(OutputCheckBase);
					}
					break;
				// Example without span tables: with vent holes the steps are the 基礎梁 list, the 人通口
				// list, OutputCheckFooting and OutputCheckVentHole (four); without vent holes only
				// the first and third remain (two).
				case 7:
					if (m_Fd.UseSpanTable)
					{
						steps.Add(OutputCheck4GoFooting);
						if (hasVentHole) steps.Add(OutputCheck4GoVentHole);
					}
					else
					{
						steps.Add(g => OutputCheckFootingList(g, "基礎梁"));
						if (hasVentHole) steps.Add(g => OutputCheckFootingList(g, "人通口"));
						steps.Add(OutputCheckFooting);
						if (hasVentHole) steps.Add(OutputCheckVentHole);
					}
					break;
			}
			return steps;
		}

		/// <summary>
		/// 最初のﾍﾟｰｼﾞから出力し直す状態にする
		/// </summary>
		private void BeginOutput()
		{
			// Must run before each full pass, because drawing the preview leaves the cursor past
			// the last item and printing would otherwise produce nothing.
			m_CurrentIndex = 0;
			m_Step = 0;
			m_Break = false;
			m_ProcIndex = 0;
			m_ProcSubIndex = 0;
			m_ProcItem = string.Empty;
		}

		/// <summary>
		/// 1ﾍﾟｰｼﾞ分を g (用紙の左上が原点) に描き、続きのﾍﾟｰｼﾞがあれば true を返す。
		/// </summary>
		private bool OutputPage(Graphics g)
		{
			// Millimetre units let every step draw to the same coordinates on the 100 dpi bitmap
			// and on the printer.
			g.PageUnit = GraphicsUnit.Millimeter;
			if (m_CurrentIndex >= m_OutputItems.Count) return false;

			// m_Selected and m_OutputItems are read as parallel lists: the count comes from
			// m_OutputItems while the item number comes from m_Selected.
			GetSteps(m_Selected[m_CurrentIndex])[m_Step](g);
			if (m_Break) return true;

			// 処理が終わったので次の処理(なければ次の項目)へ進む
			m_Step++;
			m_ProcIndex = 0;
			m_ProcSubIndex = 0;
			// Skips to the next item once its steps are used up; for example item 7 with two steps
			// moves on when m_Step reaches 2.
			while (m_CurrentIndex < m_OutputItems.Count && m_Step >= GetSteps(m_Selected[m_CurrentIndex]).Count)
			{
				m_CurrentIndex++;
				m_Step = 0;
				m_ProcItem = string.Empty;
			}
			// Returns false after the last step of the last item, which ends both the preview loop
			// and printing.
			return m_CurrentIndex < m_OutputItems.Count;
		}

		#endregion

		#region 画面表示

		private void frmResult_Shown(object sender, EventArgs e)
		{
			Text = Application.ProductName + "：計算書" + (m_AllItems ? "" : "（選択項目）");
			try
			{
				Cursor = Cursors.WaitCursor;
				// The printers come from the print dialog; a machine without one only previews.
				tbtPrint.Enabled = PrinterSettings.InstalledPrinters.Count > 0;
				// Created before any page is drawn when span tables are in use, and disposed in
				// frmResult_FormClosed.
				if (m_Fd.UseSpanTable) m_St = new SpanTable(m_Fd, m_Dp);

				BeginOutput();
				bool more = m_OutputItems.Count > 0;
				while (more)
				{
					// 827 by 1170 pixels at 100 dpi is about 210 by 297 mm, an A4 portrait sheet.
					Bitmap page = new Bitmap(827, 1170);
					page.SetResolution(100f, 100f);
					m_Pages.Add(page);
					using (Graphics g = Graphics.FromImage(page))
					{
						g.Clear(Color.White);
						g.SmoothingMode = SmoothingMode.AntiAlias;
						g.TextRenderingHint = TextRenderingHint.AntiAlias;
						more = OutputPage(g);
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
			// A zoom must be selected before ShowPage parses tcbZoom.Text; choosing index 1 (75%)
			// also raises SelectedIndexChanged, which shows the current page.
			tcbZoom.SelectedIndex = 1;
			ShowPage(0);
		}

		private void ShowPage(int page)
		{
			if (m_Pages.Count == 0)
			{
				tslPage.Text = "0 / 0";
				return;
			}
			// Clamps the request; for example page 7 of 5 pages shows index 4.
			m_Page = Math.Max(0, Math.Min(page, m_Pages.Count - 1));
			float zoom = Convert.ToSingle(tcbZoom.Text.TrimEnd('%')) / 100f;
			picPage.Image = m_Pages[m_Page];
			// StretchImage scales the bitmap to this size: at 75% a page shows as 620 by 877
			// pixels.
			picPage.Size = new Size((int)(m_Pages[m_Page].Width * zoom), (int)(m_Pages[m_Page].Height * zoom));
			tslPage.Text = (m_Page + 1).ToString() + " / " + m_Pages.Count.ToString();
			tbtPrev.Enabled = m_Page > 0;
			tbtNext.Enabled = m_Page < m_Pages.Count - 1;
		}

		private void tbtPrev_Click(object sender, EventArgs e)
		{
			ShowPage(m_Page - 1);
		}

		private void tbtNext_Click(object sender, EventArgs e)
		{
			ShowPage(m_Page + 1);
		}

		private void tcbZoom_SelectedIndexChanged(object sender, EventArgs e)
		{
			ShowPage(m_Page);
		}

		private void tbtClose_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void frmResult_FormClosed(object sender, FormClosedEventArgs e)
		{
			// The image is detached before the bitmaps it refers to are disposed.
			picPage.Image = null;
			foreach (Bitmap page in m_Pages) page.Dispose();
			m_Pages.Clear();
			if (m_St != null) m_St.Dispose();
			// The designer waits on this flag and disposes the result tables once it is set, so it
			// is set only after the last page has been drawn or printed.
			m_EndPrint = true;
		}

		#endregion

		#region 印刷

		private void tbtPrint_Click(object sender, EventArgs e)
		{
			try
			{
				if (dlgPrint.ShowDialog(this) != DialogResult.OK) return;
				// 計算書はA4縦で組まれている
				foreach (PaperSize size in pd.PrinterSettings.PaperSizes)
				{
					// The last A4 entry the printer lists is used; a printer without one keeps its
					// default paper.
					if (size.Kind == PaperKind.A4) pd.DefaultPageSettings.PaperSize = size;
				}
				pd.DefaultPageSettings.Landscape = false;
				Cursor = Cursors.WaitCursor;
				BeginOutput();
				pd.Print();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
			finally
			{
				Cursor = Cursors.Default;
			}
		}

		private void pd_PrintPage(object sender, PrintPageEventArgs e)
		{
			// Each PrintPage event draws one page and asks for another while steps remain.
			e.HasMorePages = OutputPage(e.Graphics);
		}

		#endregion
	}
}
