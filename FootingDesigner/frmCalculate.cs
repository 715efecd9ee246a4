/*
 * Chooses which report sections to output and the font sizes for the plan and stress drawings. The
 * section list comes from GetItems, and its order defines the indices that Selected returns.
 * OutputItems maps those indices back to the headings in the list. With 全項目 chosen, Selected
 * returns every index whatever the check marks. OK refuses to close on an empty selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// 計算書出力（出力項目と文字サイズの選択）
    /// </summary>
    public partial class frmCalculate : Form
    {
        Fd m_Fd = null;
        bool m_Cancel = true;

        public frmCalculate(Fd fd)
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：計算書出力";
            m_Fd = fd;
            List<string> items = GetItems();
            for (int i = 0; i < items.Count; i++)
            {
                // The policy page has nothing below its heading while the job has no policy text.
                clbItems.Items.Add(items[i], !(i == 1 && string.IsNullOrEmpty(m_Fd.Policy)));
            }
            // This raises rdo_CheckedChanged, which disables the list while all items are
            // selected.
            rdoAllItems.Checked = true;
        }

        /// <summary>
        /// 計算書の項目の見出し。番号は frmResult が項目ごとの出力処理を選ぶのに使う。
        /// </summary>
        public static List<string> GetItems()
        {
            List<string> items = new List<string>();
            items.Add("1.1 建物概要");
            items.Add("1.2 設計方針");
            items.Add("1.3 使用材料と許容応力度");
            items.Add("1.4 荷重計算");
            items.Add("1.5 地震力・風圧力");
            items.Add("2.1 基礎伏図");
            // The second heading under 2 depends on the static footing type at the time of the
            // call, so the list reflects whichever type is set then.
            if (Footing.FootingType == "べた基礎") items.Add("2.2 スラブの検定");
            else items.Add("2.2 底盤の検定");
            items.Add("2.3 基礎梁の検定");
            return items;
        }

        public bool Cancel { get { return m_Cancel; } }
        public bool AllItems { get { return rdoAllItems.Checked; } }

        /// <summary>出力する項目の番号（GetItems の並び）</summary>
        public int[] Selected
        {
            get
            {
                List<int> list = new List<int>();
                for (int i = 0; i < clbItems.Items.Count; i++)
                    if (rdoAllItems.Checked || clbItems.GetItemChecked(i)) list.Add(i);
                return list.ToArray();
            }
        }

        /// <summary>出力する項目の見出し（Selected と同じ並び）</summary>
        public List<string> OutputItems
        {
            get
            {
                List<string> list = new List<string>();
                foreach (int i in Selected) list.Add(clbItems.Items[i].ToString());
                return list;
            }
        }

        /// <summary>
        /// The spin boxes keep values between 4 and 12 pt in steps of 0.5, starting at 6.
        /// </summary>
        public float PlanFontSize { get { return (float)nudPlanFontSize.Value; } }
        public float StressFontSize { get { return (float)nudStressFontSize.Value; } }

        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            clbItems.Enabled = rdoSelected.Checked;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // An empty result can only happen with 選択項目 and nothing checked, since 全項目 selects
            // every item.
            if (Selected.Length == 0)
            {
                err.SetError(clbItems, "出力する項目を選択して下さい。");
                return;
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
