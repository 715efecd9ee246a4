/*
 * Asks whether main bars are to be counted as unit bars, through a single checkbox that UseUnit
 * reads and writes directly. Cancel stays true unless OK closes the form.
 */
using System;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// 見積り条件設定
    /// </summary>
    public partial class frmEstimateCondition : Form
    {
        bool m_Cancel = true;

        public frmEstimateCondition()
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：見積り条件設定";
        }

        public bool Cancel { get { return m_Cancel; } }

        /// <summary>
        /// 主筋をﾕﾆｯﾄ鉄筋(定尺 Footing.UnitMaxLength を継手筋でつなぐ)として拾うか
        /// </summary>
        public bool UseUnit
        {
            get { return chkUseUnit.Checked; }
            set { chkUseUnit.Checked = value; }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            m_Cancel = false;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Set again here so that a cancel reads true even after an earlier OK on the same
            // instance.
            m_Cancel = true;
            Close();
        }
    }
}
