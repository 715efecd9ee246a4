/*
 * Dialog that collects a text string, a font and a rotation angle in degrees. The font is kept in
 * a field, shown as its name and point size, and changed through a font dialog. The angle is shown
 * as text and is copied back into its field only when OK validates it. Cancel stays true unless OK
 * passes both checks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>
    /// ﾃｷｽﾄ入力 (文字列、ﾌｫﾝﾄ、角度)
    /// </summary>
    public partial class frmText : Form
    {
        /// <summary>
        /// Used until DrawingFont is set or the font dialog returns OK.
        /// </summary>
        private Font m_Font = new Font("ＭＳ ゴシック", 9f);
        private float m_Angle = 0f;
        private bool m_Cancel = true;

        /// <param name="angle">初期の角度 (度)</param>
        public frmText(float angle)
        {
            this.InitializeComponent();
            // Going through the property also fills txtAngle, so the box starts in step with the
            // field.
            this.DrawingAngle = angle;
            this.ShowFont();
        }

        public bool Cancel
        {
            get { return this.m_Cancel; }
        }

        public string DrawingText
        {
            get { return this.txtText.Text; }
            set { this.txtText.Text = value; }
        }

        public Font DrawingFont
        {
            get { return this.m_Font; }
            set
            {
                // A null value leaves the current font and its display unchanged.
                if (value == null) return;
                this.m_Font = value;
                this.ShowFont();
            }
        }

        /// <summary>
        /// 角度 (度)
        /// </summary>
        public float DrawingAngle
        {
            // Returns the value set through this property or by the last successful OK; an edit
            // typed into txtAngle is picked up only when OK accepts it.
            get { return this.m_Angle; }
            set
            {
                this.m_Angle = value;
                this.txtAngle.Text = value.ToString();
            }
        }

        private void ShowFont()
        {
            this.txtFont.Text = this.m_Font.Name + " " + this.m_Font.SizeInPoints.ToString() + "pt";
        }

        private void btnFont_Click(object sender, EventArgs e)
        {
            using (FontDialog fd = new FontDialog())
            {
                fd.Font = this.m_Font;
                if (fd.ShowDialog(this) == DialogResult.OK) this.DrawingFont = fd.Font;
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            this.err.Clear();
            bool flag = true;
            // Both fields are checked before returning, so each invalid field gets its own error
            // icon at the same time.
            if (this.txtText.Text.Trim() == string.Empty)
            {
                flag = false;
                this.err.SetError(this.txtText, "ﾃｷｽﾄを入力して下さい。");
            }
            if (!Information.IsNumeric(this.txtAngle.Text))
            {
                flag = false;
                this.err.SetError(this.txtAngle, "数値を入力して下さい。");
            }
            if (!flag) return;
            // For example, typing "45" and pressing OK sets the angle to 45.
            this.m_Angle = Convert.ToSingle(this.txtAngle.Text);
            this.m_Cancel = false;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
