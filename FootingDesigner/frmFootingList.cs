/*
 * Builds a list with one row for each footing-beam line and one for each vent-hole point on the
 * drawing, and lets the user edit only the code column. The constructor walks m_Dp's lines on the
 * footing layer and turns each into a Footing to fill the section and bar columns. Vent holes
 * found on each line are collected once and appended after all beam rows. Blank codes are then
 * filled by SetCode(false); the renumber button clears every code and assigns them again. The
 * caller reads Cancel, and when it is false reads Table.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 基礎リスト（基礎梁と人通口の断面・配筋と符号）
    /// </summary>
    public partial class frmFootingList : Form
    {
        /// <summary>
        /// m_Fd and m_Dp are handed to each Footing and VentHole so they can work out sections and
        /// bars; m_Dp also supplies the lines and points that are listed.
        /// </summary>
        Fd m_Fd = null;
        DrawingPanel m_Dp = null;
        DataTable m_Table = null;
        /// <summary>
        /// Stays true unless OK is pressed, so closing with the window button also counts as
        /// cancel.
        /// </summary>
        bool m_Cancel = true;

        public frmFootingList(Fd fd, DrawingPanel dp)
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：基礎リスト";
            m_Fd = fd;
            m_Dp = dp;
            CreateTable();
            SetCode(false);
        }

        public bool Cancel { get { return m_Cancel; } }

        /// <summary>
        /// 1行が1本の基礎梁(線)か1つの人通口(点)。F_Name がその図形の名前で、呼び出し側は F_Code を
        /// その図形の符号として書き戻す。
        /// </summary>
        public DataTable Table { get { return m_Table; } }

        private void frmFootingList_Load(object sender, EventArgs e)
        {
            dgv.DataSource = m_Table;
            foreach (DataGridViewColumn col in dgv.Columns)
            {
                // Only the code column is editable; every other column shows values worked out
                // from the drawing.
                col.ReadOnly = col.Name != "F_Code";
                col.SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            dgv.Columns["F_Name"].Visible = false;
            // Headers are applied by position, so this order must match the column order in
            // CreateTable; the blank entry belongs to the hidden F_Name column.
            string[] headers = { "種類", "", "位置", "形状", "断面", "上端筋", "下端筋", "腹筋", "ｽﾀｰﾗｯﾌﾟ", "ﾍﾞｰｽ筋", "配力筋", "符号" };
            for (int i = 0; i < headers.Length; i++) dgv.Columns[i].HeaderText = headers[i];
        }

        private void CreateTable()
        {
            m_Table = new DataTable("FootingList");
            string[] cols = { "F_Type", "F_Name", "F_Location", "F_Shape", "F_Spec", "F_UpperMainBar", "F_LowerMainBar",
                "F_MidBar", "F_Stirrup", "F_BaseBar", "F_TransmitBar", "F_Code" };
            foreach (string col in cols) m_Table.Columns.Add(col, typeof(string));

            string[] ventHoleLayer = { LayerEnum.VentHole.ToString() };
            List<string> ventHoleNames = new List<string>();
            List<DataRow> ventHoleRows = new List<DataRow>();
            for (int i = 0; i < m_Dp.Lines.Count; i++)
            {
                LineObject lo = m_Dp.Lines[i];
                // Only lines on the footing layer become beam rows.
                if (lo.Layer != LayerEnum.LineFooting.ToString()) continue;
                using (Footing ft = new Footing(m_Fd, m_Dp, lo))
                {
                    m_Table.Rows.Add("基礎梁", lo.Name, ft.LocationAndRange, Footing.GetShape(ft.Type, ft.Shape),
                        GetSpec(ft.Type, ft.b, ft.D, ft.B), ft.UpperMainBar, ft.LowerMainBar, ft.MidBar, ft.Stirrup,
                        ft.BaseBar, ft.TransmitBar, ft.Code);

                    // A vent hole at a junction lies on two footing lines; it is listed once.
                    Points pts = m_Dp.Points.SearchOnLine(ventHoleLayer, lo);
                    for (int j = 0; j < pts.Count; j++)
                    {
                        // A name already seen on an earlier line is skipped, so each vent hole is
                        // built with the Footing of the first line it was found on.
                        if (ventHoleNames.Contains(pts[j].Name)) continue;
                        ventHoleNames.Add(pts[j].Name);
                        VentHole vh = new VentHole(m_Fd, m_Dp, pts[j], ft);
                        // The row is created here but held back, so that every vent hole lands
                        // after all beam rows.
                        DataRow row = m_Table.NewRow();
                        row.ItemArray = new object[] { "人通口", pts[j].Name, vh.Location, Footing.GetShape(vh.FootingType, vh.Shape),
                            GetSpec(vh.FootingType, vh.b, vh.D, vh.B), vh.UpperMainBar, vh.LowerMainBar, vh.MidBar, vh.Stirrup,
                            vh.BaseBar, vh.TransmitBar, vh.Code };
                        ventHoleRows.Add(row);
                    }
                }
            }
            // 人通口は基礎梁の後に並べる
            foreach (DataRow row in ventHoleRows) m_Table.Rows.Add(row);
        }

        private static string GetSpec(string type, float b, float d, float bb)
        {
            // Example: b=150, D=450, B=450 on a 布基礎 gives "b=150,D=450,B=450"; any other type
            // leaves out the B part.
            string spec = "b=" + b.ToString() + ",D=" + d.ToString();
            if (type == "布基礎") spec += ",B=" + bb.ToString();
            return spec;
        }

        /// <summary>
        /// 断面と配筋が同じ行に同じ符号を付ける。all が false なら符号の空いた行だけに、同じ断面の行の
        /// 符号か新しい番号を付ける。新しい符号は基礎梁が FG、人通口が VH に続く番号。
        /// </summary>
        private void SetCode(bool all)
        {
            if (all)
                foreach (DataRow row in m_Table.Rows) row["F_Code"] = string.Empty;

            Dictionary<string, string> codes = new Dictionary<string, string>();
            foreach (DataRow row in m_Table.Rows)
            {
                string code = row["F_Code"].ToString();
                // When rows with the same key already carry different codes, the first one in
                // table order is the code reused for blank rows; the later ones keep their own
                // codes.
                if (code != string.Empty && !codes.ContainsKey(GetKey(row))) codes.Add(GetKey(row), code);
            }
            foreach (DataRow row in m_Table.Rows)
            {
                if (row["F_Code"].ToString() != string.Empty) continue;
                string key = GetKey(row);
                if (!codes.ContainsKey(key))
                {
                    string prefix = row["F_Type"].ToString() == "人通口" ? "VH" : "FG";
                    int n = 1;
                    while (codes.ContainsValue(prefix + n.ToString())) n++;
                    codes.Add(key, prefix + n.ToString());
                }
                row["F_Code"] = codes[key];
            }
        }

        private static string GetKey(DataRow row)
        {
            List<string> key = new List<string>();
            for (int i = 0; i < row.ItemArray.Length; i++)
            {
                string name = row.Table.Columns[i].ColumnName;
                // Name, location and code are left out, so two rows match when type, shape,
                // section and all bar texts are equal; because the type is in the key, a beam and
                // a vent hole never share a code.
                if (name != "F_Name" && name != "F_Location" && name != "F_Code") key.Add(row[i].ToString());
            }
            return string.Join("|", key.ToArray());
        }

        private void btnSetCode_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited before SetCode(true) clears all codes and renumbers
            // them from 1 in table order, beams first.
            dgv.EndEdit();
            SetCode(true);
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits the cell being edited, so a code typed just before OK reaches the Table.
            dgv.EndEdit();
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
