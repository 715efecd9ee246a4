/*
 * Asks for a license key for the serial code shown, checks it with a key checker built from values
 * on Fd, rejects expired keys, and on success stores the key through Fd and keeps its expiration
 * date. Callers set SerialCode and Launched before showing the dialog, and read Cancel and
 * ExpirationDate after it closes. Cancel stays true unless OK accepts a key, so closing the window
 * any other way counts as a cancel.
 */
using System;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// ﾗｲｾﾝｽｷｰの入力
    /// </summary>
    public partial class frmLicenseKey : Form
    {
        /// <summary>
        /// Starts true, so only a successful OK turns it false.
        /// </summary>
        bool m_Cancel = true;
        bool m_Launched = false;
        /// <summary>
        /// Stays at this initial value unless a key is accepted.
        /// </summary>
        DateTime m_ExpirationDate = new DateTime(2000, 1, 1);

        public frmLicenseKey()
        {
            InitializeComponent();
        }

        /// <summary>表示するｼﾘｱﾙｺｰﾄﾞ（このｺｰﾄﾞに対して発行されたｷｰだけが通る）</summary>
        public string SerialCode
        {
            get { return txtSerialCode.Text; }
            set { txtSerialCode.Text = value; }
        }

        /// <summary>ｱﾌﾟﾘｹｰｼｮﾝ起動後にﾒﾆｭｰから開かれたとき true。false（起動時）のｷｬﾝｾﾙはｱﾌﾟﾘｹｰｼｮﾝの終了になる。</summary>
        public bool Launched
        {
            // Read only in the Load handler to pick the Cancel button text, so it must be set
            // before the form is shown.
            set { m_Launched = value; }
        }

        public bool Cancel
        {
            get { return m_Cancel; }
        }

        /// <summary>受け付けたｷｰの有効期限</summary>
        public DateTime ExpirationDate
        {
            get { return m_ExpirationDate; }
        }

        private void frmLicenseKey_Load(object sender, EventArgs e)
        {
            this.Text = Application.ProductName + "：ﾗｲｾﾝｽｷｰ";
            lblPrompt.Text = "ｼﾘｱﾙｺｰﾄﾞを " + Fd.MailAddress + " までお送り下さい。\n発行されたﾗｲｾﾝｽｷｰを入力して下さい。";
            btnCancel.Text = m_Launched ? "ｷｬﾝｾﾙ" : "終了";
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            string key = txtLicenseKey.Text.Trim();
            // The key is trimmed first, so a key of only spaces counts as empty.
            if (key == string.Empty)
            {
                lblMessage.Text = "ﾗｲｾﾝｽｷｰを入力して下さい。";
                return;
            }
            // Set up exactly as Program.Main does, so a key accepted here passes the next start.
            SYRALIO.LicenseKey licenseKey = new SYRALIO.LicenseKey();
            licenseKey.OfflineCode = Fd.OfflineCode;
            licenseKey.ProductsCode = Fd.ProductsCode;
            licenseKey.Shift = Fd.Shift;
            licenseKey.SerialCode = SerialCode;
            if (!licenseKey.CheckKey(key))
            {
                lblMessage.Text = "ﾗｲｾﾝｽｷｰが正しくありません。";
                return;
            }
            // The check is strictly later than, so a key whose expiration date is today is still
            // accepted.
            if (DateTime.Today > licenseKey.ExpirationDate)
            {
                lblMessage.Text = "ﾗｲｾﾝｽｷｰ有効期限 " + licenseKey.ExpirationDate.ToString("yyyy/MM/dd") + " を過ぎています。";
                return;
            }
            // Nothing else stores the key, so it is kept here for the next start.
            Fd.LicenseKey = key;
            Fd.WriteSetup();
            // The date and Cancel are set only after the key is saved, so a failed save leaves
            // Cancel true.
            m_ExpirationDate = licenseKey.ExpirationDate;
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
