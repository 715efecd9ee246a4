/*
 * Small dialog that points to a web page with tutorial videos. Clicking the link opens its text as
 * an address, and the close button ends the dialog.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// 操作説明動画の案内（ｳｪﾌﾞｻｲﾄを開く）
    /// </summary>
    public partial class frmTutorialVideo : Form
    {
        public frmTutorialVideo()
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：操作説明動画";
        }

        private void lnkSite_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // UseShellExecute lets the shell open the address with the default handler. Any
                // failure is shown as a warning instead of being thrown.
                Process.Start(new ProcessStartInfo(lnkSite.Text) { UseShellExecute = true });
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
