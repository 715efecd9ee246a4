/*
 * Writes the foundation plan, footing-beam plan and footing section list as DXF files into a
 * chosen folder. The constructor fills in defaults from the job settings. btnOutput_Click checks
 * the input, builds the full list of target file names, asks once about overwriting, then draws
 * each sheet on a Drawing from CreateDrawing and writes it. The file list and the running index
 * must follow the same order as the drawing blocks. Coded footings are gathered once by
 * GetCodedFootings and disposed in the finally block.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 出図（基礎伏図・基礎梁伏図・基礎断面リストをDXFﾌｧｲﾙに書く）
    /// </summary>
    public partial class frmOutputDxf : Form
    {
        Fd m_Fd = null;
        DrawingPanel m_Dp = null;

        public frmOutputDxf(Fd fd, DrawingPanel dp)
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：出図";
            m_Fd = fd;
            m_Dp = dp;
            cboPaper.Items.AddRange(new object[] { PaperEnum.A1.ToString(), PaperEnum.A2.ToString(), PaperEnum.A3.ToString() });
            cboPaper.SelectedItem = PaperEnum.A3.ToString();
            cboPlanScale.SelectedItem = "1/100";
            cboListScale.SelectedItem = "1/20";
            // An empty recent folder falls back to the job folder; the recent folder is only
            // updated after a successful output.
            txtFolder.Text = m_Fd.RecentOutputFolder != string.Empty ? m_Fd.RecentOutputFolder : m_Fd.JobFolder;
            lblCad.Text = "CAD: " + m_Fd.Cad.ToString() + "    文字: " + m_Fd.TextSize;
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            // Only an existing folder is preselected, so the dialog is not given a path it cannot
            // open.
            if (Directory.Exists(txtFolder.Text)) fbd.SelectedPath = txtFolder.Text;
            if (fbd.ShowDialog(this) == DialogResult.OK) txtFolder.Text = fbd.SelectedPath;
        }

        /// <summary>
        /// 図面を作る。図枠ﾌｫﾙﾀﾞに用紙名のDXF(例 A3.dxf)があれば、それを読んだ上に作図する。
        /// </summary>
        private SYRALIO.Drawing CreateDrawing(string paper, float scale)
        {
            SYRALIO.Drawing dwg = new SYRALIO.Drawing();
            string frame = Path.Combine(m_Fd.DrawingFrameFolder, paper + ".dxf");
            // Without the empty check, Path.Combine would give a bare "A3.dxf", which resolves
            // against the current directory. The frame is read first so the sheet is drawn on top
            // of it.
            if (m_Fd.DrawingFrameFolder != string.Empty && File.Exists(frame)) dwg.Read(frame);
            dwg.Scale = scale;
            // The text size setting is a style name such as "3x3", whose first number is the
            // height on paper.
            dwg.TextStyle = m_Fd.TextSize;
            // "3x3" gives "3" and a height of 3, and "2.5x2" gives 2.5. A style with no 'x' yields
            // the whole string, and a non-numeric part leaves the Drawing's own text height.
            string height = m_Fd.TextSize.Split('x')[0];
            if (Microsoft.VisualBasic.Information.IsNumeric(height)) dwg.TextHeight = Convert.ToSingle(height);
            return dwg;
        }

        /// <summary>"1/100" → 100</summary>
        private static float GetScale(string text)
        {
            // IndexOf returns 1 for "1/100", so Substring(2) gives "100". A non-numeric remainder
            // throws, and btnOutput_Click catches and reports it.
            return Convert.ToSingle(text.Substring(text.IndexOf('/') + 1));
        }

        /// <summary>
        /// 符号ごとに1本ずつ、符号順に並べた基礎梁（断面ﾘｽﾄの欄）
        /// </summary>
        private List<Footing> GetCodedFootings()
        {
            List<Footing> list = new List<Footing>();
            for (int i = 0; i < m_Dp.Lines.Count; i++)
            {
                if (m_Dp.Lines[i].Layer != LayerEnum.LineFooting.ToString()) continue;
                Footing ft = new Footing(m_Fd, m_Dp, m_Dp.Lines[i]);
                // The first line carrying a code wins; lines with no code or a repeated code are
                // disposed at once. The caller owns the returned footings and must dispose them.
                if (ft.Code == string.Empty || list.Exists(f => f.Code == ft.Code)) ft.Dispose();
                else list.Add(ft);
            }
            // Ordinal order compares character codes, so "F10" sorts before "F2".
            list.Sort((a, b) => string.CompareOrdinal(a.Code, b.Code));
            return list;
        }

        private void btnOutput_Click(object sender, EventArgs e)
        {
            List<Footing> coded = null;
            try
            {
                string folder = txtFolder.Text;
                if (!Directory.Exists(folder))
                {
                    MessageBox.Show("出力先のﾌｫﾙﾀﾞがありません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                if (!chkPlan.Checked && !chkFootingPlan.Checked && !chkFootingList.Checked)
                {
                    MessageBox.Show("出力する図面を選択して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                string paper = cboPaper.Text;
                float planScale = GetScale(cboPlanScale.Text);
                float listScale = GetScale(cboListScale.Text);
                // 断面ﾘｽﾄは A3 の 4列×3段
                const int nx = 4, ny = 3;
                int nofPages = 0;
                if (chkFootingList.Checked)
                {
                    coded = GetCodedFootings();
                    if (coded.Count == 0)
                    {
                        MessageBox.Show("符号の付いた基礎梁がありません。基礎ﾘｽﾄで符号を付けて下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                    // Rounds up to whole pages of 12 cells: 13 footings give (13 + 11) / 12 = 2
                    // pages.
                    nofPages = (coded.Count + nx * ny - 1) / (nx * ny);
                }

                List<string> files = new List<string>();
                if (chkPlan.Checked) files.Add(Path.Combine(folder, "基礎伏図.dxf"));
                if (chkFootingPlan.Checked) files.Add(Path.Combine(folder, "基礎梁伏図.dxf"));
                // Names are added in the order the sheets are drawn below, because each write
                // takes files[index++].
                for (int p = 1; p <= nofPages; p++) files.Add(Path.Combine(folder, "基礎断面リスト" + p.ToString() + ".dxf"));
                if (files.Exists(f => File.Exists(f)))
                {
                    if (MessageBox.Show("同じ名前のﾌｧｲﾙがあります。上書きしますか？", Application.ProductName,
                        MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK) return;
                }

                // The early returns above all happen before the wait cursor is set; after this
                // point both the success path and the catch path restore it.
                Cursor = Cursors.WaitCursor;
                int index = 0;
                // Sheets are centred on the origin, so the plan is moved to put its drawing area in
                // the middle.
                PointF planOrigin = new PointF(-m_Fd.DrawingArea.Width / 2, -m_Fd.DrawingArea.Height / 2);
                if (chkPlan.Checked)
                {
                    using (SYRALIO.Drawing dwg = CreateDrawing(paper, planScale))
                    {
                        Plan plan = new Plan(m_Fd, m_Dp, dwg);
                        plan.Paper = paper;
                        plan.DrawingTitle = "基礎伏図";
                        // Numbers run across every sheet written in this run: with the plan and
                        // two list pages, these are 1, 2 and 3.
                        plan.DrawingNumber = (index + 1).ToString();
                        plan.Origin = planOrigin;
                        plan.Draw();
                        dwg.Write(files[index++]);
                    }
                }
                if (chkFootingPlan.Checked)
                {
                    using (SYRALIO.Drawing dwg = CreateDrawing(paper, planScale))
                    {
                        for (int i = 0; i < m_Dp.Lines.Count; i++)
                        {
                            if (m_Dp.Lines[i].Layer != LayerEnum.LineFooting.ToString()) continue;
                            // Every footing-layer line is drawn here, coded or not, and each
                            // Footing is disposed right after drawing.
                            using (Footing ft = new Footing(m_Fd, m_Dp, m_Dp.Lines[i]))
                            {
                                ft.Drawing = dwg;
                                ft.Origin = planOrigin;
                                ft.DrawPlan(true);
                            }
                        }
                        dwg.Write(files[index++]);
                    }
                }
                if (nofPages > 0)
                {
                    Footing[,,] footings = new Footing[nofPages, nx, ny];
                    for (int i = 0; i < coded.Count; i++)
                    {
                        int cell = i % (nx * ny);
                        // The array is indexed [page, column, row] and fills rows left to right: i
                        // = 13 lands on page index 1, cell 1, which is column 1, row 0. Unused
                        // cells on the last page stay null.
                        footings[i / (nx * ny), cell % nx, cell / nx] = coded[i];
                    }
                    for (int p = 1; p <= nofPages; p++)
                    {
                        // The list is always on A3, whatever paper is chosen for the plans.
                        using (SYRALIO.Drawing dwg = CreateDrawing(PaperEnum.A3.ToString(), listScale))
                        {
                            FootingList list = new FootingList(m_Fd, m_Dp, dwg);
                            list.Paper = PaperEnum.A3.ToString();
                            list.DrawingTitle = "基礎断面リスト";
                            list.DrawingNumber = (index + 1).ToString();
                            list.Footings = footings;
                            list.Page = p;
                            list.Draw();
                            dwg.Write(files[index++]);
                        }
                    }
                }

                // Files written before an exception stay on disk, but the recent folder is only
                // saved after every sheet is written.
                m_Fd.RecentOutputFolder = folder;
                Cursor = Cursors.Default;
                MessageBox.Show(files.Count.ToString() + "枚の図面を出力しました。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                Close();
            }
            catch (Exception ex)
            {
                Cursor = Cursors.Default;
                // On failure the form stays open with the user's choices kept.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The finally block also runs on the early returns inside try. The footings in the
                // page array are these same objects.
                if (coded != null) foreach (Footing ft in coded) ft.Dispose();
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
