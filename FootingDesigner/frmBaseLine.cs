/*
 * Edits a grid line's name and, when the check box is visible, its locked flag. BaseLine and
 * NofBaseLines can be set in either order, because each setter calls SetDefaultName. That method
 * fills an empty name box only once both the line and the counts are known. OK rejects a blank
 * trimmed name and clears the Cancel flag before closing. Cancel, the Esc key or the window's
 * close button all leave Cancel true.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 通り芯の設定 (名称)
    /// </summary>
    public partial class frmBaseLine : Form
    {
        private LineObject m_Line = null;
        private Size m_NofBaseLines = Size.Empty;
        /// <summary>
        /// Stays true unless OK passes validation, so any other way of closing reads as cancelled.
        /// </summary>
        private bool m_Cancel = true;

        public frmBaseLine()
        {
            this.InitializeComponent();
        }

        #region プロパティ

        public bool Cancel
        {
            get { return this.m_Cancel; }
        }

        public string Prompt
        {
            set { this.lblPrompt.Text = value; }
        }

        /// <summary>
        /// ﾛｯｸ欄を表示するか (新しく描いた通り芯では表示しない)
        /// </summary>
        public bool ShowCheckBox
        {
            set { this.chkLocked.Visible = value; }
        }

        /// <summary>
        /// 通り芯の本数。Width が X 通り (縦線)、Height が Y 通り (横線) の本数
        /// </summary>
        public Size NofBaseLines
        {
            set
            {
                this.m_NofBaseLines = value;
                this.SetDefaultName();
            }
        }

        /// <summary>
        /// 読み出すと入力した名称とﾛｯｸを通り芯へ書き込んで返す。呼び出し側は読み出す前に元に戻す
        /// ための複製を取る
        /// </summary>
        public LineObject BaseLine
        {
            get
            {
                // The name is trimmed. The locked flag is written back only while the check box is
                // visible, so a line edited with ShowCheckBox false keeps its Locked value.
                this.m_Line.Name = this.txtName.Text.Trim();
                if (this.chkLocked.Visible) this.m_Line.Locked = this.chkLocked.Checked;
                return this.m_Line;
            }
            set
            {
                this.m_Line = value;
                this.txtName.Text = value.Name;
                this.chkLocked.Checked = value.Locked;
                // Runs after the name box is filled, so a blank existing name gets a default and a
                // non-blank one is kept.
                this.SetDefaultName();
            }
        }

        #endregion

        /// <summary>
        /// 名称の無い通り芯には、その方向の本数から X1, Y1 … の名称を出す
        /// </summary>
        private void SetDefaultName()
        {
            // Returns early when there is no line yet, when the box already has text, or when both
            // counts are zero. Example: with counts Width 3 and Height 4, a horizontal line gets
            // "Y4" and a vertical one gets "X3".
            if (this.m_Line == null || this.txtName.Text.Trim() != string.Empty || this.m_NofBaseLines.IsEmpty) return;
            if (this.m_Line.IsHorizontal)
                this.txtName.Text = "Y" + this.m_NofBaseLines.Height.ToString();
            else
                this.txtName.Text = "X" + this.m_NofBaseLines.Width.ToString();
        }

        #region イベント

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.err.Clear();
            if (this.txtName.Text.Trim() == string.Empty)
            {
                // The dialog stays open with an icon beside the box; err.Clear at the top removes
                // the icon on the next attempt.
                this.err.SetError(this.txtName, "通り芯名称を入力して下さい。");
                return;
            }
            this.m_Cancel = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion
    }
}
