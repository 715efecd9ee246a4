/*
 * Edits the initial settings in a fixed dialog whose values go in and out through the properties,
 * each of which reads or writes its control directly. The CAD list is filled with the names of
 * CadEnum, and Cad converts between those names and the enum. OK closes the form only after
 * company name, user and CAD pass the checks, and it is the only path that sets Cancel to false.
 * The Cancel button, Esc or the close box leave it true.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// 初期設定（会社・設計者・ﾌｫﾙﾀﾞ・CAD）
    /// </summary>
    public partial class frmConfig : Form
    {
        /// <summary>
        /// Starts true, so closing by any route other than a valid OK reports a cancel.
        /// </summary>
        bool m_Cancel = true;

        public frmConfig()
        {
            InitializeComponent();
            this.Text = Application.ProductName + "：初期設定";
            // The combo items are exactly the enum names, which is what lets Cad parse the
            // selected text back into a CadEnum.
            cboCad.Items.AddRange(Enum.GetNames(typeof(CadEnum)));
        }

        public bool Cancel { get { return m_Cancel; } }
        // Form.CompanyName is the read-only assembly company, so the setting hides it.
        public new string CompanyName { get { return txtCompanyName.Text; } set { txtCompanyName.Text = value; } }
        public string CompanyAddress { get { return txtCompanyAddress.Text; } set { txtCompanyAddress.Text = value; } }
        public string CompanyPhone { get { return txtCompanyPhone.Text; } set { txtCompanyPhone.Text = value; } }
        public string CompanyUrl { get { return txtCompanyUrl.Text; } set { txtCompanyUrl.Text = value; } }
        public string User { get { return txtUser.Text; } set { txtUser.Text = value; } }
        public string OfficeInfo { get { return txtOfficeInfo.Text; } set { txtOfficeInfo.Text = value; } }
        public string ArchitectInfo { get { return txtArchitectInfo.Text; } set { txtArchitectInfo.Text = value; } }
        public string JobFolder { get { return txtJobFolder.Text; } set { txtJobFolder.Text = value; } }
        public string DrawingFrameFolder { get { return txtDrawingFrameFolder.Text; } set { txtDrawingFrameFolder.Text = value; } }
        public CadEnum Cad
        {
            // Enum.Parse throws when nothing is selected, because the text is then empty; read
            // this only after an OK, which requires a selection.
            get { return (CadEnum)Enum.Parse(typeof(CadEnum), cboCad.Text); }
            set { cboCad.Text = value.ToString(); }
        }

        private void btnFolder_Click(object sender, EventArgs e)
        {
            // Both folder buttons share this handler, and the sender picks which text box to use.
            TextBox txt = sender == btnJobFolder ? txtJobFolder : txtDrawingFrameFolder;
            // A path that does not exist is ignored, so the dialog opens at its previous or
            // default folder.
            if (Directory.Exists(txt.Text)) fbd.SelectedPath = txt.Text;
            // Cancelling the folder dialog leaves the text box unchanged.
            if (fbd.ShowDialog(this) == DialogResult.OK) txt.Text = fbd.SelectedPath;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The designer opens this dialog at start while the user name is empty, so the name is
            // required; the company name is printed on every sheet.
            err.Clear();
            bool valid = true;
            // All three checks run before returning, so every missing entry is marked at once;
            // text made only of spaces counts as empty.
            if (txtCompanyName.Text.Trim() == string.Empty) { err.SetError(txtCompanyName, "入力して下さい。"); valid = false; }
            if (txtUser.Text.Trim() == string.Empty) { err.SetError(txtUser, "入力して下さい。"); valid = false; }
            if (cboCad.SelectedIndex == -1) { err.SetError(cboCad, "選択して下さい。"); valid = false; }
            if (!valid) return;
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
