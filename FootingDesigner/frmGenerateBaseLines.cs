/*
 * Asks for the count, pitch and name prefix of evenly spaced grid lines in the X and Y directions,
 * and returns them through properties once OK passes validation. Both pitches start at twice the
 * drawing grid pitch, and the name arrays are rebuilt from the prefix and the current count each
 * time they are read.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>
    /// 通り芯の生成（等間隔、名称は記号＋連番）
    /// </summary>
    public partial class frmGenerateBaseLines : Form
    {
        Fd m_Fd = null;
        /// <summary>
        /// True until OK passes validation; the close button and Cancel both leave it true.
        /// </summary>
        bool m_Cancel = true;

        public frmGenerateBaseLines(Fd fd)
        {
            InitializeComponent();
            m_Fd = fd;
            this.Text = Application.ProductName + "：通り芯の生成";
            // One module is two grid pitches (910 for the 455 grid), as the span tables take it.
            txtXPitch.Text = (2 * m_Fd.GridPitch).ToString();
            txtYPitch.Text = (2 * m_Fd.GridPitch).ToString();
        }

        public bool Cancel { get { return m_Cancel; } }
        /// <summary>Ｘ間隔</summary>
        public float XPitch { get { return Convert.ToSingle(txtXPitch.Text); } }
        /// <summary>Ｙ間隔</summary>
        public float YPitch { get { return Convert.ToSingle(txtYPitch.Text); } }
        /// <summary>Ｘ位置名称の配列（X1, X2, …）</summary>
        public string[] XNameArray { get { return GetNames(txtXName.Text, (int)nudXCount.Value); } }
        /// <summary>Ｙ位置名称の配列（Y1, Y2, …）</summary>
        public string[] YNameArray { get { return GetNames(txtYName.Text, (int)nudYCount.Value); } }

        private static string[] GetNames(string prefix, int count)
        {
            string[] names = new string[count];
            // Example: prefix "X" with count 3 gives X1, X2, X3; the count comes from a spin box
            // limited to 1 through 99.
            for (int i = 0; i < count; i++) names[i] = prefix + (i + 1).ToString();
            return names;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // Removes the icons left by an earlier attempt.
            err.Clear();
            bool valid = true;
            foreach (TextBox txt in new TextBox[] { txtXPitch, txtYPitch })
            {
                // IsNumeric runs first, so Convert.ToSingle only sees numeric text; both boxes are
                // checked, so each bad one gets its own icon.
                if (!Information.IsNumeric(txt.Text) || Convert.ToSingle(txt.Text) <= 0)
                {
                    err.SetError(txt, "0より大きい数値を入力して下さい。");
                    valid = false;
                }
            }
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
