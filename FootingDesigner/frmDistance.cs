/*
 * Asks for a relative distance as an X and a Y value, and optionally a base-line name, then hands
 * them back through properties. The constructor writes its own defaults first, so the caller sets
 * the title, prompt, starting values, enabled axes and name visibility after constructing it. On
 * OK, every enabled box must be numeric and a shown name must be non-empty. Only then are the
 * values copied into the fields and Cancel turns false. Callers should check Cancel before reading
 * X, Y or BaseLineName.
 */
using System;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>
    /// 距離 (移動・複写・ｽﾄﾚｯﾁの相対量、長さ) の入力
    /// </summary>
    public partial class frmDistance : Form
    {
        private float m_X = 0f;
        private float m_Y = 0f;
        /// <summary>
        /// OK で閉じた時だけ false になる
        /// </summary>
        private bool m_Cancel = true;
        private bool m_ShowBaseLineName = false;

        public frmDistance()
        {
            this.InitializeComponent();
            // Some callers set neither the title nor the prompt (the vent-hole offset).
            this.Text = Application.ProductName + "：距離";
            this.lblPrompt.Text = "距離を入力して下さい。";
            this.txtX.Text = "0";
            this.txtY.Text = "0";
            // Goes through the property so that both name controls start hidden and the name check
            // in btnOK_Click starts switched off.
            this.ShowBaseLineName = false;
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
        /// X 方向の距離 (相対量)
        /// </summary>
        public float X
        {
            // Returns the stored field, not the box text, so after a cancel it still holds the
            // caller's value or 0.
            get { return this.m_X; }
            set
            {
                this.m_X = value;
                this.txtX.Text = value.ToString();
            }
        }

        public float Y
        {
            get { return this.m_Y; }
            set
            {
                this.m_Y = value;
                this.txtY.Text = value.ToString();
            }
        }

        public bool XEnabled
        {
            set { this.txtX.Enabled = value; }
        }

        public bool YEnabled
        {
            set { this.txtY.Enabled = value; }
        }

        public bool ShowBaseLineName
        {
            set
            {
                // Kept in a field because the name check on OK reads this flag rather than the
                // controls' Visible state.
                this.m_ShowBaseLineName = value;
                this.lblBaseLineName.Visible = value;
                this.txtBaseLineName.Visible = value;
            }
        }

        /// <summary>
        /// 複写する通り芯の名称
        /// </summary>
        public string BaseLineName
        {
            get { return this.txtBaseLineName.Text.Trim(); }
            set { this.txtBaseLineName.Text = value; }
        }

        #endregion

        #region イベント

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Removes marks left by an earlier failed click, so a corrected box does not keep its
            // error icon.
            this.err.Clear();
            bool flag = true;
            foreach (TextBox t in new TextBox[] { this.txtX, this.txtY })
            {
                if (t.Enabled && !Information.IsNumeric(t.Text))
                {
                    flag = false;
                    this.err.SetError(t, "数値を入力して下さい。");
                }
            }
            if (this.m_ShowBaseLineName && this.txtBaseLineName.Text.Trim() == string.Empty)
            {
                flag = false;
                this.err.SetError(this.txtBaseLineName, "通り芯名称を入力して下さい。");
            }
            if (!flag) return;
            // A disabled axis keeps the value it was given (0 unless the caller set one).
            if (this.txtX.Enabled) this.m_X = Convert.ToSingle(this.txtX.Text);
            if (this.txtY.Enabled) this.m_Y = Convert.ToSingle(this.txtY.Text);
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
