/*
 * Dialog for editing a line object's name, dash style and width. Setting Line loads the object
 * into the controls and fills the read-only location box. OK checks the width and clears the
 * cancel flag before closing. Reading Line then writes the control values back into that same
 * object and returns it, so every read changes the object in place.
 */
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 補助線の設定 (名称、線種、線幅)
    /// </summary>
    public partial class frmSubLine : Form
    {
        /// <summary>
        /// Matches the combo items added in the constructor by index: item 0 is Solid, item 1 Dash,
        /// and so on. Reordering one list without the other maps the styles wrongly.
        /// </summary>
        private static readonly DashStyle[] Styles = { DashStyle.Solid, DashStyle.Dash, DashStyle.Dot, DashStyle.DashDot, DashStyle.DashDotDot };

        private DrawingPanel m_Dp = null;
        private LineObject m_Line = null;
        /// <summary>
        /// Stays true unless OK passes validation, so closing by Esc, by the Cancel button or from
        /// the title bar all report a cancel.
        /// </summary>
        private bool m_Cancel = true;

        public frmSubLine(DrawingPanel dp)
        {
            this.InitializeComponent();
            this.m_Dp = dp;
            this.Text = Application.ProductName + "：補助線設定";
            this.cboStyle.Items.AddRange(new object[] { "実線", "破線", "点線", "一点鎖線", "二点鎖線" });
        }

        public bool Cancel
        {
            get { return this.m_Cancel; }
        }

        /// <summary>
        /// 読み出すと入力を補助線へ書き込んで返す。呼び出し側は読み出す前に元に戻すための複製を取る
        /// </summary>
        public LineObject Line
        {
            get
            {
                this.m_Line.Name = this.txtName.Text.Trim();
                this.m_Line.Style = Styles[this.cboStyle.SelectedIndex];
                // The text is converted here without its own check; btnOK_Click confirms it is a
                // number above zero before it clears the cancel flag.
                this.m_Line.Width = Convert.ToSingle(this.txtWidth.Text);
                return this.m_Line;
            }
            set
            {
                this.m_Line = value;
                this.txtName.Text = value.Name;
                // A style missing from Styles, such as Custom, makes IndexOf return -1, which Max
                // turns into 0. It then shows as solid and reads back as Solid.
                this.cboStyle.SelectedIndex = Math.Max(0, Array.IndexOf(Styles, value.Style));
                this.txtWidth.Text = value.Width.ToString();
                // Set first so the length stays shown if the call below throws.
                this.txtLocation.Text = "L=" + value.GetLength().ToString();
                try
                {
                    this.txtLocation.Text = Fd.GetLineInfo(this.m_Dp, value, false);
                }
                catch (Exception)
                {
                    // Without grid lines to name the position, only the length is shown.
                }
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.err.Clear();
            // The OR short-circuits, so the conversion runs only on numeric text: "abc" and "0"
            // are rejected, while "0.5" passes.
            if (!Information.IsNumeric(this.txtWidth.Text) || Convert.ToSingle(this.txtWidth.Text) <= 0)
            {
                this.err.SetError(this.txtWidth, "0より大きい数値を入力して下さい。");
                return;
            }
            this.m_Cancel = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
