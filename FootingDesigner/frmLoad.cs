/*
 * Lets the user edit three load tables (dead, live and snow) in grids bound to the form's own
 * tables, and hands them back to the caller. The constructor builds the empty tables. On Load,
 * ShowTables fills each one from the given load file, else from the job's current table on Fd,
 * else from the template file, copying rows in F_Order order. The combo boxes offer items for the
 * selected row's type, and the two buttons rewrite a row's breakdown or its live-load values. OK
 * commits the grid edits, renumbers F_Order to follow the grid, checks that every snow value is
 * numeric and clears Cancel, after which the caller reads the three table properties.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>
    /// 荷重設定（固定荷重・積載荷重・積雪荷重）
    /// </summary>
    public partial class frmLoad : Form
    {
        Fd m_Fd = null;
        string m_FileName = string.Empty;
        /// <summary>
        /// Starts true, so closing by any means other than a successful OK counts as a cancel.
        /// </summary>
        bool m_Cancel = true;
        /// <summary>
        /// The three tables are created once and only refilled in place by Fill, so the grids stay
        /// bound to the same objects.
        /// </summary>
        DataTable m_DeadLoadTable = null;
        DataTable m_LiveLoadTable = null;
        DataTable m_SnowLoadTable = null;

        /// <param name="fd">Fd</param>
        /// <param name="fileName">最初に表示する荷重ﾌｧｲﾙ。空なら現在の荷重（無ければ標準荷重）</param>
        public frmLoad(Fd fd, string fileName)
        {
            InitializeComponent();
            m_Fd = fd;
            m_FileName = fileName;
            this.Text = Application.ProductName + "：荷重設定";
            m_DeadLoadTable = NewTable("DeadLoad", "F_Type", "F_Name", "F_Detail", "F_Order");
            m_LiveLoadTable = NewTable("LiveLoad", "F_Type", "F_Name", "F_Use", "F_Floor", "F_Structure", "F_Quake", "F_Order");
            m_SnowLoadTable = NewTable("SnowLoad", "F_Item", "F_Value", "F_Order");
        }

        public bool Cancel { get { return m_Cancel; } }
        public DataTable DeadLoadTable { get { return m_DeadLoadTable; } }
        public DataTable LiveLoadTable { get { return m_LiveLoadTable; } }
        public DataTable SnowLoadTable { get { return m_SnowLoadTable; } }

        /// <summary>荷重ﾌｧｲﾙと同じ列の表。積載荷重の値だけ数値列（Fd.CreateLiveLoadTable と同じ）。</summary>
        private static DataTable NewTable(string name, params string[] columns)
        {
            DataTable dt = new DataTable(name);
            // Only the three live-load value columns are float; every other column, snow F_Value
            // included, is a string, so snow values are checked at OK rather than by the grid.
            foreach (string c in columns)
                dt.Columns.Add(c, c == "F_Floor" || c == "F_Structure" || c == "F_Quake" ? typeof(float) : typeof(string));
            return dt;
        }

        /// <summary>src の行（F_Order 順）を dest の列へ写す。</summary>
        private static void Fill(DataTable dest, DataTable src)
        {
            dest.Rows.Clear();
            if (src == null) return;
            // F_Order holds text, so the sort is textual; the zero-padded numbers written at OK
            // keep it numeric, e.g. 002 sorts before 010.
            string sort = src.Columns.Contains("F_Order") ? "F_Order" : string.Empty;
            foreach (DataRow r in src.Select(string.Empty, sort))
            {
                DataRow nr = dest.NewRow();
                foreach (DataColumn c in dest.Columns)
                {
                    // A column that the source lacks, or that holds null, is left empty in the new
                    // row.
                    if (!src.Columns.Contains(c.ColumnName) || r[c.ColumnName] == DBNull.Value) continue;
                    string value = r[c.ColumnName].ToString();
                    // Text that isn't numeric in a float column is dropped, e.g. "abc" leaves the
                    // cell empty instead of failing the assignment.
                    if (c.DataType == typeof(float) && !Information.IsNumeric(value)) continue;
                    nr[c] = value;
                }
                dest.Rows.Add(nr);
            }
            // Marks the loaded rows as unchanged, so the AcceptChanges at OK commits only the
            // user's edits and deletions.
            dest.AcceptChanges();
        }

        private static DataSet ReadLoadFile(string fileName)
        {
            DataSet ds = new DataSet("FootingDesigner");
            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                XmlTextReader reader = new XmlTextReader(fs);
                // With no resolver, the reader doesn't fetch external resources named in the file.
                reader.XmlResolver = null;
                ds.ReadXml(reader);
                reader.Close();
            }
            return ds;
        }

        private void ShowTables(DataSet file, bool useCurrent)
        {
            // The template fills any table that neither the file nor the job provides.
            DataSet template = File.Exists(m_Fd.TemplateLoadFileName) ? ReadLoadFile(m_Fd.TemplateLoadFileName) : new DataSet();
            // Must list the tables in the same order as tables below, so that currents[i] pairs
            // with tables[i].
            DataTable[] currents = { m_Fd.DeadLoadTable, m_Fd.LiveLoadTable, m_Fd.SnowLoadTable };
            DataTable[] tables = { m_DeadLoadTable, m_LiveLoadTable, m_SnowLoadTable };
            for (int i = 0; i < tables.Length; i++)
            {
                string name = tables[i].TableName;
                // Priority per table: file, then the job's table if it has rows and useCurrent is
                // set, then the template. For example, a file holding only DeadLoad gives dead
                // loads from the file and the other two from the job or the template. A table
                // found in none of them is cleared.
                if (file != null && file.Tables.Contains(name)) Fill(tables[i], file.Tables[name]);
                else if (useCurrent && currents[i] != null && currents[i].Rows.Count > 0) Fill(tables[i], currents[i]);
                else Fill(tables[i], template.Tables.Contains(name) ? template.Tables[name] : null);
            }
        }

        private void frmLoad_Load(object sender, EventArgs e)
        {
            try
            {
                // A missing or empty file name gives null, so only the job and the template are
                // used. Read errors are shown as a warning.
                ShowTables(File.Exists(m_FileName) ? ReadLoadFile(m_FileName) : null, true);
                SetGrid(dgvDead, m_DeadLoadTable, new string[] { "種類", "名称", "内訳（名称: 項目 値 + … = 合計）" }, new int[] { 80, 120, 420 });
                SetGrid(dgvLive, m_LiveLoadTable, new string[] { "種類", "名称", "用途", "床用(N/m2)", "架構用(N/m2)", "地震用(N/m2)" }, new int[] { 80, 120, 160, 80, 80, 80 });
                // Runs after each binding, like the SetGrid handler, to keep the snow item names
                // fixed; with adding and deleting turned off, the snow rows are exactly those
                // loaded.
                dgvSnow.DataBindingComplete += (s, ev) => dgvSnow.Columns["F_Item"].ReadOnly = true;
                SetGrid(dgvSnow, m_SnowLoadTable, new string[] { "項目", "値" }, new int[] { 200, 100 });
                dgvSnow.AllowUserToAddRows = false;
                dgvSnow.AllowUserToDeleteRows = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Headers and widths match the table's columns by position, and columns past the headers
        /// are hidden; for example, dead has four columns and three headers, so F_Order is hidden.
        /// widths must be at least as long as headers.
        /// </summary>
        private static void SetGrid(DataGridView dgv, DataTable dt, string[] headers, int[] widths)
        {
            // 列はﾀﾌﾞを初めて表示した時に作り直されるので、結合が済む度に設定する
            dgv.DataBindingComplete += (s, e) =>
            {
                for (int i = 0; i < dgv.Columns.Count; i++)
                {
                    dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                    if (i < headers.Length)
                    {
                        dgv.Columns[i].HeaderText = headers[i];
                        dgv.Columns[i].Width = widths[i];
                    }
                    else dgv.Columns[i].Visible = false;
                }
            };
            // The handler is attached before binding so that the first binding also gets it.
            dgv.DataSource = dt;
        }

        /// <summary>選択行の種類に合う選択肢（LoadItem.xml）</summary>
        private static void SetItems(ComboBox cbo, string list)
        {
            cbo.Items.Clear();
            // The list is split on '|' and empty pieces are skipped, e.g. "A||B" gives two items;
            // the first is then selected, so Text is non-empty whenever any item exists.
            foreach (string s in list.Split('|')) if (s != string.Empty) cbo.Items.Add(s);
            if (cbo.Items.Count > 0) cbo.SelectedIndex = 0;
        }

        private string CurrentType(DataGridView dgv)
        {
            DataRowView drv = dgv.CurrentRow == null ? null : dgv.CurrentRow.DataBoundItem as DataRowView;
            // Empty when no row is current or the row isn't bound to a table row.
            return drv == null ? string.Empty : drv["F_Type"].ToString();
        }

        private void dgvDead_CurrentCellChanged(object sender, EventArgs e)
        {
            SetItems(cboDeadItem, m_Fd.GetLoadItemString(m_Fd.DeadLoadItemTable, CurrentType(dgvDead), true));
        }

        private void dgvLive_CurrentCellChanged(object sender, EventArgs e)
        {
            SetItems(cboLiveItem, m_Fd.GetLoadItemString(m_Fd.LiveLoadItemTable, CurrentType(dgvLive), true));
        }

        /// <summary>
        /// 選択した項目を内訳に加え、合計を計算し直す。Fd.GetDeadLoad は "=" の後の合計を読む。
        /// </summary>
        private void btnAddDeadItem_Click(object sender, EventArgs e)
        {
            DataRowView drv = dgvDead.CurrentRow == null ? null : dgvDead.CurrentRow.DataBoundItem as DataRowView;
            if (drv == null || cboDeadItem.Text == string.Empty) return;
            string detail = drv["F_Detail"].ToString();
            string label = drv["F_Name"].ToString();
            List<string> parts = new List<string>();
            // Reads a detail written as "label: item + item = total". The old total after "=" is
            // thrown away and worked out again. With no ":", the old text is dropped and the label
            // comes from F_Name.
            int i = detail.IndexOf(":");
            if (i != -1)
            {
                if (detail.Substring(0, i).Trim() != string.Empty) label = detail.Substring(0, i).Trim();
                int j = detail.IndexOf("=", i);
                string items = j == -1 ? detail.Substring(i + 1) : detail.Substring(i + 1, j - i - 1);
                foreach (string s in items.Split('+')) if (s.Trim() != string.Empty) parts.Add(s.Trim());
            }
            parts.Add(cboDeadItem.Text);
            float total = 0;
            // Each item's load is element 1 of GetItemLoad; for example, old items X and Y plus
            // the new Z give a total of all three values.
            foreach (string s in parts) total += Convert.ToSingle(m_Fd.GetItemLoad(s)[1]);
            drv["F_Detail"] = label + ": " + string.Join(" + ", parts.ToArray()) + " = " + total.ToString();
            drv.EndEdit();
        }

        /// <summary>選択した用途の積載荷重（床用・架構用・地震用）を入れる。</summary>
        private void btnSetLiveItem_Click(object sender, EventArgs e)
        {
            DataRowView drv = dgvLive.CurrentRow == null ? null : dgvLive.CurrentRow.DataBoundItem as DataRowView;
            if (drv == null || cboLiveItem.Text == string.Empty) return;
            // Elements 0, 1 and 2 go to the floor, frame and earthquake columns, in that order.
            float[] lives = m_Fd.GetLiveLoadArray(cboLiveItem.Text);
            drv["F_Use"] = cboLiveItem.Text;
            drv["F_Floor"] = lives[0];
            drv["F_Structure"] = lives[1];
            drv["F_Quake"] = lives[2];
            drv.EndEdit();
        }

        private void btnTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                if (MessageBox.Show("標準の荷重に戻します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    ShowTables(null, false);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void dgv_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            lblMessage.Text = "数値を入力して下さい。";
            // Stops the grid from raising the conversion error; the message is shown instead.
            e.ThrowException = false;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Pushes any cell still being edited into the tables before they are committed and
            // checked.
            dgvDead.EndEdit();
            dgvLive.EndEdit();
            dgvSnow.EndEdit();
            foreach (DataTable dt in new DataTable[] { m_DeadLoadTable, m_LiveLoadTable, m_SnowLoadTable })
            {
                // Rows deleted in the grid are dropped, and the order follows the grid.
                dt.AcceptChanges();
                // Numbers run 001, 002 and so on, so that the text sort in Fill gives back the
                // grid order.
                for (int i = 0; i < dt.Rows.Count; i++) dt.Rows[i]["F_Order"] = (i + 1).ToString("000");
            }
            foreach (DataRow dr in m_SnowLoadTable.Rows)
            {
                // F_Value is a string column, so this is the only numeric check on snow values.
                // The commit and renumbering above have already been applied when it fails, and
                // the first bad row is reported.
                if (!Information.IsNumeric(dr["F_Value"]))
                {
                    tab.SelectedTab = tabSnow;
                    lblMessage.Text = dr["F_Item"].ToString() + "に数値を入力して下さい。";
                    return;
                }
            }
            m_Cancel = false;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            m_Cancel = true;
            Close();
        }
    }
}
