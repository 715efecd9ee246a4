namespace FootingDesigner
{
    public partial class frmOutputDxf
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
            this.grpDrawings = new System.Windows.Forms.GroupBox();
            this.chkPlan = new System.Windows.Forms.CheckBox();
            this.chkFootingPlan = new System.Windows.Forms.CheckBox();
            this.chkFootingList = new System.Windows.Forms.CheckBox();
            this.lblPaper = new System.Windows.Forms.Label();
            this.cboPaper = new System.Windows.Forms.ComboBox();
            this.lblPlanScale = new System.Windows.Forms.Label();
            this.cboPlanScale = new System.Windows.Forms.ComboBox();
            this.lblListScale = new System.Windows.Forms.Label();
            this.cboListScale = new System.Windows.Forms.ComboBox();
            this.lblFolder = new System.Windows.Forms.Label();
            this.txtFolder = new System.Windows.Forms.TextBox();
            this.btnFolder = new System.Windows.Forms.Button();
            this.lblCad = new System.Windows.Forms.Label();
            this.btnOutput = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.grpDrawings.SuspendLayout();
            this.SuspendLayout();
            // 図面
            this.grpDrawings.Controls.Add(this.chkPlan);
            this.grpDrawings.Controls.Add(this.chkFootingPlan);
            this.grpDrawings.Controls.Add(this.chkFootingList);
            this.grpDrawings.Location = new System.Drawing.Point(12, 12);
            this.grpDrawings.Name = "grpDrawings";
            this.grpDrawings.Size = new System.Drawing.Size(380, 50);
            this.grpDrawings.Text = "出力する図面";
            this.chkPlan.AutoSize = true;
            this.chkPlan.Checked = true;
            this.chkPlan.Location = new System.Drawing.Point(12, 20);
            this.chkPlan.Name = "chkPlan";
            this.chkPlan.Text = "基礎伏図";
            this.chkFootingPlan.AutoSize = true;
            this.chkFootingPlan.Location = new System.Drawing.Point(120, 20);
            this.chkFootingPlan.Name = "chkFootingPlan";
            this.chkFootingPlan.Text = "基礎梁伏図";
            this.chkFootingList.AutoSize = true;
            this.chkFootingList.Checked = true;
            this.chkFootingList.Location = new System.Drawing.Point(240, 20);
            this.chkFootingList.Name = "chkFootingList";
            this.chkFootingList.Text = "基礎断面リスト";
            // 用紙・縮尺
            this.lblPaper.AutoSize = true;
            this.lblPaper.Location = new System.Drawing.Point(12, 77);
            this.lblPaper.Name = "lblPaper";
            this.lblPaper.Text = "用紙(伏図):";
            this.cboPaper.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPaper.Location = new System.Drawing.Point(140, 74);
            this.cboPaper.Name = "cboPaper";
            this.cboPaper.Size = new System.Drawing.Size(80, 20);
            this.lblPlanScale.AutoSize = true;
            this.lblPlanScale.Location = new System.Drawing.Point(12, 104);
            this.lblPlanScale.Name = "lblPlanScale";
            this.lblPlanScale.Text = "縮尺(伏図):";
            this.cboPlanScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPlanScale.Items.AddRange(new object[] { "1/50", "1/100", "1/200" });
            this.cboPlanScale.Location = new System.Drawing.Point(140, 101);
            this.cboPlanScale.Name = "cboPlanScale";
            this.cboPlanScale.Size = new System.Drawing.Size(80, 20);
            this.lblListScale.AutoSize = true;
            this.lblListScale.Location = new System.Drawing.Point(12, 131);
            this.lblListScale.Name = "lblListScale";
            this.lblListScale.Text = "縮尺(断面ﾘｽﾄ A3):";
            this.cboListScale.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListScale.Items.AddRange(new object[] { "1/10", "1/20", "1/30" });
            this.cboListScale.Location = new System.Drawing.Point(140, 128);
            this.cboListScale.Name = "cboListScale";
            this.cboListScale.Size = new System.Drawing.Size(80, 20);
            // 出力先
            this.lblFolder.AutoSize = true;
            this.lblFolder.Location = new System.Drawing.Point(12, 158);
            this.lblFolder.Name = "lblFolder";
            this.lblFolder.Text = "出力先ﾌｫﾙﾀﾞ:";
            this.txtFolder.Location = new System.Drawing.Point(12, 176);
            this.txtFolder.Name = "txtFolder";
            this.txtFolder.Size = new System.Drawing.Size(340, 19);
            this.btnFolder.Location = new System.Drawing.Point(356, 174);
            this.btnFolder.Name = "btnFolder";
            this.btnFolder.Size = new System.Drawing.Size(36, 23);
            this.btnFolder.Text = "...";
            this.btnFolder.Click += new System.EventHandler(this.btnFolder_Click);
            this.lblCad.AutoSize = true;
            this.lblCad.Location = new System.Drawing.Point(12, 206);
            this.lblCad.Name = "lblCad";
            // ボタン
            this.btnOutput.Location = new System.Drawing.Point(236, 232);
            this.btnOutput.Name = "btnOutput";
            this.btnOutput.Size = new System.Drawing.Size(75, 23);
            this.btnOutput.Text = "出力";
            this.btnOutput.Click += new System.EventHandler(this.btnOutput_Click);
            this.btnClose.Location = new System.Drawing.Point(317, 232);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 23);
            this.btnClose.Text = "閉じる";
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // フォーム
            this.AcceptButton = this.btnOutput;
            this.CancelButton = this.btnClose;
            this.ClientSize = new System.Drawing.Size(404, 268);
            this.Controls.Add(this.grpDrawings);
            this.Controls.Add(this.lblPaper);
            this.Controls.Add(this.cboPaper);
            this.Controls.Add(this.lblPlanScale);
            this.Controls.Add(this.cboPlanScale);
            this.Controls.Add(this.lblListScale);
            this.Controls.Add(this.cboListScale);
            this.Controls.Add(this.lblFolder);
            this.Controls.Add(this.txtFolder);
            this.Controls.Add(this.btnFolder);
            this.Controls.Add(this.lblCad);
            this.Controls.Add(this.btnOutput);
            this.Controls.Add(this.btnClose);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmOutputDxf";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.grpDrawings.ResumeLayout(false);
            this.grpDrawings.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox grpDrawings;
        private System.Windows.Forms.CheckBox chkPlan;
        private System.Windows.Forms.CheckBox chkFootingPlan;
        private System.Windows.Forms.CheckBox chkFootingList;
        private System.Windows.Forms.Label lblPaper;
        private System.Windows.Forms.ComboBox cboPaper;
        private System.Windows.Forms.Label lblPlanScale;
        private System.Windows.Forms.ComboBox cboPlanScale;
        private System.Windows.Forms.Label lblListScale;
        private System.Windows.Forms.ComboBox cboListScale;
        private System.Windows.Forms.Label lblFolder;
        private System.Windows.Forms.TextBox txtFolder;
        private System.Windows.Forms.Button btnFolder;
        private System.Windows.Forms.Label lblCad;
        private System.Windows.Forms.Button btnOutput;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.FolderBrowserDialog fbd;
    }
}
