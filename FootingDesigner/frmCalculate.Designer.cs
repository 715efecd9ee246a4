namespace FootingDesigner
{
    public partial class frmCalculate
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
            this.components = new System.ComponentModel.Container();
            this.grpItems = new System.Windows.Forms.GroupBox();
            this.rdoAllItems = new System.Windows.Forms.RadioButton();
            this.rdoSelected = new System.Windows.Forms.RadioButton();
            this.clbItems = new System.Windows.Forms.CheckedListBox();
            this.lblPlanFontSize = new System.Windows.Forms.Label();
            this.nudPlanFontSize = new System.Windows.Forms.NumericUpDown();
            this.lblStressFontSize = new System.Windows.Forms.Label();
            this.nudStressFontSize = new System.Windows.Forms.NumericUpDown();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.grpItems.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPlanFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStressFontSize)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 出力項目
            this.grpItems.Controls.Add(this.rdoAllItems);
            this.grpItems.Controls.Add(this.rdoSelected);
            this.grpItems.Controls.Add(this.clbItems);
            this.grpItems.Location = new System.Drawing.Point(12, 12);
            this.grpItems.Name = "grpItems";
            this.grpItems.Size = new System.Drawing.Size(300, 215);
            this.grpItems.Text = "出力項目";
            this.rdoAllItems.AutoSize = true;
            this.rdoAllItems.Location = new System.Drawing.Point(12, 20);
            this.rdoAllItems.Name = "rdoAllItems";
            this.rdoAllItems.Text = "全項目";
            this.rdoAllItems.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            this.rdoSelected.AutoSize = true;
            this.rdoSelected.Location = new System.Drawing.Point(100, 20);
            this.rdoSelected.Name = "rdoSelected";
            this.rdoSelected.Text = "選択項目";
            this.rdoSelected.CheckedChanged += new System.EventHandler(this.rdo_CheckedChanged);
            this.clbItems.CheckOnClick = true;
            this.clbItems.Location = new System.Drawing.Point(12, 45);
            this.clbItems.Name = "clbItems";
            this.clbItems.Size = new System.Drawing.Size(270, 160);
            this.clbItems.TabIndex = 2;
            // 文字サイズ
            this.lblPlanFontSize.AutoSize = true;
            this.lblPlanFontSize.Location = new System.Drawing.Point(12, 240);
            this.lblPlanFontSize.Name = "lblPlanFontSize";
            this.lblPlanFontSize.Text = "伏図の文字サイズ(pt):";
            this.nudPlanFontSize.DecimalPlaces = 1;
            this.nudPlanFontSize.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.nudPlanFontSize.Location = new System.Drawing.Point(200, 238);
            this.nudPlanFontSize.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.nudPlanFontSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudPlanFontSize.Name = "nudPlanFontSize";
            this.nudPlanFontSize.Size = new System.Drawing.Size(60, 19);
            this.nudPlanFontSize.Value = new decimal(new int[] { 6, 0, 0, 0 });
            this.lblStressFontSize.AutoSize = true;
            this.lblStressFontSize.Location = new System.Drawing.Point(12, 268);
            this.lblStressFontSize.Name = "lblStressFontSize";
            this.lblStressFontSize.Text = "応力図の文字サイズ(pt):";
            this.nudStressFontSize.DecimalPlaces = 1;
            this.nudStressFontSize.Increment = new decimal(new int[] { 5, 0, 0, 65536 });
            this.nudStressFontSize.Location = new System.Drawing.Point(200, 266);
            this.nudStressFontSize.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.nudStressFontSize.Minimum = new decimal(new int[] { 4, 0, 0, 0 });
            this.nudStressFontSize.Name = "nudStressFontSize";
            this.nudStressFontSize.Size = new System.Drawing.Size(60, 19);
            this.nudStressFontSize.Value = new decimal(new int[] { 6, 0, 0, 0 });
            // ボタン
            this.btnOk.Location = new System.Drawing.Point(156, 300);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(237, 300);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // フォーム
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(326, 336);
            this.Controls.Add(this.grpItems);
            this.Controls.Add(this.lblPlanFontSize);
            this.Controls.Add(this.nudPlanFontSize);
            this.Controls.Add(this.lblStressFontSize);
            this.Controls.Add(this.nudStressFontSize);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCalculate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.grpItems.ResumeLayout(false);
            this.grpItems.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudPlanFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudStressFontSize)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpItems;
        private System.Windows.Forms.RadioButton rdoAllItems;
        private System.Windows.Forms.RadioButton rdoSelected;
        private System.Windows.Forms.CheckedListBox clbItems;
        private System.Windows.Forms.Label lblPlanFontSize;
        private System.Windows.Forms.NumericUpDown nudPlanFontSize;
        private System.Windows.Forms.Label lblStressFontSize;
        private System.Windows.Forms.NumericUpDown nudStressFontSize;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider err;
    }
}
