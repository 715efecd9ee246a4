/*
 * Shows a heading over a scrolling read-only text and closes on either button; callers set Prompt,
 * Message and ShowCancelButton before showing it, and neither button sets a DialogResult.
 */
using System;
using System.Windows.Forms;

namespace FootingDesigner
{
    /// <summary>
    /// ﾒｯｾｰｼﾞ一覧（入力の不備、NG箇所、更新情報）。ﾓｰﾀﾞﾙでもﾓｰﾄﾞﾚｽでも使う。
    /// </summary>
    public partial class frmMessage : Form
    {
        public frmMessage()
        {
            InitializeComponent();
            this.Text = Application.ProductName;
        }

        /// <summary>見出し</summary>
        public string Prompt { set { lblPrompt.Text = value; } }
        /// <summary>本文（"\r\n" 区切り）</summary>
        public string Message { set { txtMessage.Text = value; txtMessage.Select(0, 0); } }
        /// <summary>
        /// Hiding Cancel leaves OK in place at the bottom right.
        /// </summary>
        public bool ShowCancelButton { set { btnCancel.Visible = value; } }

        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
