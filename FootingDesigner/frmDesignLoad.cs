using System;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// 基礎梁の設計荷重（伏図でｸﾘｯｸした基礎梁の Footing.TraceW を表示する）
    /// </summary>
    public partial class frmDesignLoad : Form
    {
        frmDesigner m_FormDesigner = null;

        public frmDesignLoad(frmDesigner designer)
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：設計荷重";
            m_FormDesigner = designer;
        }

        /// <summary>表示する設計荷重の算定過程</summary>
        public string Value
        {
            set { txtValue.Text = value; txtValue.Select(0, 0); }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void frmDesignLoad_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The designer saved its mode and layer before switching to the design-load view; they
            // are given back here, together with the highlighted load areas.
            m_FormDesigner.Mode = m_FormDesigner.PrevMode;
            m_FormDesigner.Layer = m_FormDesigner.PrevLayer;
            m_FormDesigner.ClearSelectedObjects();
        }
    }
}
