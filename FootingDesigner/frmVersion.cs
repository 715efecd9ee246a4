/*
 * Shows a version dialog with the product name and Fd.Edition, and the assembly version cut to two
 * parts (for example 1.2) with the executable's last write time as yyyy/MM/dd. It also shows
 * Fd.ExpirationDate in the same format. The OK button, also bound to Enter and Esc, closes it.
 */
using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// ﾊﾞｰｼﾞｮﾝ情報
    /// </summary>
    public partial class frmVersion : Form
    {
        public frmVersion()
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：ﾊﾞｰｼﾞｮﾝ情報";
            Assembly assembly = Assembly.GetExecutingAssembly();
            lblProduct.Text = Application.ProductName + "  (" + Fd.Edition + ")";
            lblVersion.Text = "ﾊﾞｰｼﾞｮﾝ " + assembly.GetName().Version.ToString(2)
                + "  (" + File.GetLastWriteTime(assembly.Location).ToString("yyyy/MM/dd") + ")";
            lblExpiration.Text = "有効期限 " + Fd.ExpirationDate.ToString("yyyy/MM/dd");
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
