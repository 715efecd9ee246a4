namespace FootingDesigner
{
    public partial class frmStress
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblFooting = new System.Windows.Forms.Label();
            this.lblLoadCase = new System.Windows.Forms.Label();
            this.cboLoadCase = new System.Windows.Forms.ComboBox();
            this.dpStress = new SYRALIO.DrawingPanel();
            this.btnClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 基礎梁
            this.lblFooting.Location = new System.Drawing.Point(12, 9);
            this.lblFooting.Name = "lblFooting";
            this.lblFooting.Size = new System.Drawing.Size(500, 18);
            this.lblFooting.Text = "基礎梁をｸﾘｯｸするとその通りの応力図を表示します。";
            // 荷重状態
            this.lblLoadCase.AutoSize = true;
            this.lblLoadCase.Location = new System.Drawing.Point(12, 36);
            this.lblLoadCase.Name = "lblLoadCase";
            this.lblLoadCase.Text = "荷重状態:";
            this.cboLoadCase.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLoadCase.Items.AddRange(new object[] { "長期", "水平荷重時", "全て" });
            this.cboLoadCase.Location = new System.Drawing.Point(80, 33);
            this.cboLoadCase.Name = "cboLoadCase";
            this.cboLoadCase.Size = new System.Drawing.Size(120, 20);
            this.cboLoadCase.SelectedIndexChanged += new System.EventHandler(this.cboLoadCase_SelectedIndexChanged);
            // 応力図
            this.dpStress.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.dpStress.BackColor = System.Drawing.Color.White;
            this.dpStress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.dpStress.Location = new System.Drawing.Point(12, 60);
            this.dpStress.Name = "dpStress";
            this.dpStress.Size = new System.Drawing.Size(600, 320);
            this.dpStress.Resize += new System.EventHandler(this.dpStress_Resize);
            // ボタン
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnClose.Location = new System.Drawing.Point(537, 388);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "閉じる";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // フォーム
            this.ClientSize = new System.Drawing.Size(624, 420);
            this.Controls.Add(this.lblFooting);
            this.Controls.Add(this.lblLoadCase);
            this.Controls.Add(this.cboLoadCase);
            this.Controls.Add(this.dpStress);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.MinimizeBox = false;
            this.Name = "frmStress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmStress_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblFooting;
        private System.Windows.Forms.Label lblLoadCase;
        private System.Windows.Forms.ComboBox cboLoadCase;
        private SYRALIO.DrawingPanel dpStress;
        private System.Windows.Forms.Button btnClose;
    }
}
