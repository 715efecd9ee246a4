/*
 * Shows a read-only list of estimated quantities for the footings that Fd returns for the drawing
 * panel. On load it reads the parts of each footing and merges parts with the same category, name
 * and cut length into one row of a DataTable. It then binds the grid to a sorted view of that
 * table. Any exception during this is shown as a warning message instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 見積り結果一覧（基礎のｺﾝｸﾘｰﾄ量と鉄筋の径・長さ別の本数）
    /// </summary>
    public partial class frmEstimate : Form
    {
        Fd m_Fd = null;
        DrawingPanel m_Dp = null;
        DataTable m_Table = null;

        public frmEstimate(Fd fd, DrawingPanel dp)
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：見積り結果一覧";
            m_Fd = fd;
            m_Dp = dp;
        }

        private void frmEstimate_Load(object sender, EventArgs e)
        {
            try
            {
                m_Table = new DataTable("Estimate");
                m_Table.Columns.Add("F_Category", typeof(string));
                m_Table.Columns.Add("F_Name", typeof(string));
                m_Table.Columns.Add("F_Length", typeof(float));
                m_Table.Columns.Add("F_Count", typeof(int));
                m_Table.Columns.Add("F_Quantity", typeof(float));

                // Footings are taken split at the vent holes, as the parts of each piece differ.
                // Parts of the same kind, bar and cut length are added up into one row.
                Dictionary<string, DataRow> rows = new Dictionary<string, DataRow>();
                List<Footing> footings = m_Fd.GetFootingList(m_Dp);
                foreach (Footing ft in footings)
                {
                    foreach (Parts parts in ft.GetParts())
                    {
                        // Rounding to three places before building the key lets lengths that
                        // differ only past the third decimal share a row; for example 2.0004
                        // becomes 2.000, and the key ends in "|2.000".
                        float length = (float)Math.Round(parts.Length, 3);
                        string key = parts.Category + "|" + parts.Name + "|" + length.ToString("0.000");
                        if (!rows.ContainsKey(key))
                        {
                            // Concrete is a volume only; its length and count cells stay empty.
                            if (parts.Length == 0) rows.Add(key, m_Table.Rows.Add(parts.Category, parts.Name, DBNull.Value, DBNull.Value, parts.Quantity));
                            else rows.Add(key, m_Table.Rows.Add(parts.Category, parts.Name, length, parts.Count, parts.Quantity));
                        }
                        else
                        {
                            // Count is added only for bar rows, since a zero-length row holds
                            // DBNull there, while quantity is summed for every part.
                            if (parts.Length != 0) rows[key]["F_Count"] = (int)rows[key]["F_Count"] + parts.Count;
                            rows[key]["F_Quantity"] = (float)rows[key]["F_Quantity"] + parts.Quantity;
                        }
                    }
                    // Each footing is disposed as soon as its parts are read, and nothing below
                    // uses the list again.
                    ft.Dispose();
                }

                m_Table.DefaultView.Sort = "F_Category, F_Name, F_Length DESC";
                dgv.DataSource = m_Table.DefaultView;
                string[] headers = { "分類", "名称", "長さ(m)", "本数", "数量(m³・m)" };
                // Headers are matched by position, so the grid's columns must follow the table's
                // column order. Sorting by header click is turned off so that the fixed category,
                // name and length order stays.
                for (int i = 0; i < headers.Length; i++)
                {
                    dgv.Columns[i].HeaderText = headers[i];
                    dgv.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
                }
                dgv.Columns["F_Length"].DefaultCellStyle.Format = "0.000";
                dgv.Columns["F_Quantity"].DefaultCellStyle.Format = "0.00";
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
