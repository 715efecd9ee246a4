namespace FootingDesigner
{
    public partial class frmGenerateBaseLines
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
            this.lblX = new System.Windows.Forms.Label();
            this.lblXCount = new System.Windows.Forms.Label();
            this.nudXCount = new System.Windows.Forms.NumericUpDown();
            this.lblXPitch = new System.Windows.Forms.Label();
            this.txtXPitch = new System.Windows.Forms.TextBox();
            this.lblXName = new System.Windows.Forms.Label();
            this.txtXName = new System.Windows.Forms.TextBox();
            this.lblY = new System.Windows.Forms.Label();
            this.lblYCount = new System.Windows.Forms.Label();
            this.nudYCount = new System.Windows.Forms.NumericUpDown();
            this.lblYPitch = new System.Windows.Forms.Label();
            this.txtYPitch = new System.Windows.Forms.TextBox();
            this.lblYName = new System.Windows.Forms.Label();
            this.txtYName = new System.Windows.Forms.TextBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.nudXCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // Ｘ方向(縦の通り芯)
            this.lblX.AutoSize = true;
            this.lblX.Location = new System.Drawing.Point(12, 15);
            this.lblX.Text = "Ｘ方向(縦の通り芯)";
            this.lblXCount.AutoSize = true;
            this.lblXCount.Location = new System.Drawing.Point(24, 40);
            this.lblXCount.Text = "本数:";
            this.nudXCount.Location = new System.Drawing.Point(70, 37);
            this.nudXCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudXCount.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nudXCount.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudXCount.Size = new System.Drawing.Size(50, 19);
            this.lblXPitch.AutoSize = true;
            this.lblXPitch.Location = new System.Drawing.Point(130, 40);
            this.lblXPitch.Text = "間隔(mm):";
            this.txtXPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtXPitch.Location = new System.Drawing.Point(200, 37);
            this.txtXPitch.Size = new System.Drawing.Size(60, 19);
            this.lblXName.AutoSize = true;
            this.lblXName.Location = new System.Drawing.Point(270, 40);
            this.lblXName.Text = "記号:";
            this.txtXName.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtXName.Location = new System.Drawing.Point(310, 37);
            this.txtXName.Size = new System.Drawing.Size(40, 19);
            this.txtXName.Text = "X";
            // Ｙ方向(横の通り芯)
            this.lblY.AutoSize = true;
            this.lblY.Location = new System.Drawing.Point(12, 75);
            this.lblY.Text = "Ｙ方向(横の通り芯)";
            this.lblYCount.AutoSize = true;
            this.lblYCount.Location = new System.Drawing.Point(24, 100);
            this.lblYCount.Text = "本数:";
            this.nudYCount.Location = new System.Drawing.Point(70, 97);
            this.nudYCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.nudYCount.Maximum = new decimal(new int[] { 99, 0, 0, 0 });
            this.nudYCount.Value = new decimal(new int[] { 5, 0, 0, 0 });
            this.nudYCount.Size = new System.Drawing.Size(50, 19);
            this.lblYPitch.AutoSize = true;
            this.lblYPitch.Location = new System.Drawing.Point(130, 100);
            this.lblYPitch.Text = "間隔(mm):";
            this.txtYPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtYPitch.Location = new System.Drawing.Point(200, 97);
            this.txtYPitch.Size = new System.Drawing.Size(60, 19);
            this.lblYName.AutoSize = true;
            this.lblYName.Location = new System.Drawing.Point(270, 100);
            this.lblYName.Text = "記号:";
            this.txtYName.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtYName.Location = new System.Drawing.Point(310, 97);
            this.txtYName.Size = new System.Drawing.Size(40, 19);
            this.txtYName.Text = "Y";
            // ボタン
            this.btnOk.Location = new System.Drawing.Point(204, 140);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(285, 140);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.err.ContainerControl = this;
            // フォーム
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(374, 174);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.lblXCount);
            this.Controls.Add(this.nudXCount);
            this.Controls.Add(this.lblXPitch);
            this.Controls.Add(this.txtXPitch);
            this.Controls.Add(this.lblXName);
            this.Controls.Add(this.txtXName);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.lblYCount);
            this.Controls.Add(this.nudYCount);
            this.Controls.Add(this.lblYPitch);
            this.Controls.Add(this.txtYPitch);
            this.Controls.Add(this.lblYName);
            this.Controls.Add(this.txtYName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGenerateBaseLines";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.nudXCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudYCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.Label lblXCount;
        private System.Windows.Forms.NumericUpDown nudXCount;
        private System.Windows.Forms.Label lblXPitch;
        private System.Windows.Forms.TextBox txtXPitch;
        private System.Windows.Forms.Label lblXName;
        private System.Windows.Forms.TextBox txtXName;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.Label lblYCount;
        private System.Windows.Forms.NumericUpDown nudYCount;
        private System.Windows.Forms.Label lblYPitch;
        private System.Windows.Forms.TextBox txtYPitch;
        private System.Windows.Forms.Label lblYName;
        private System.Windows.Forms.TextBox txtYName;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider err;
    }
}
