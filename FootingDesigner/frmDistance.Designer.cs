namespace FootingDesigner
{
    partial class frmDistance
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lblPrompt = new System.Windows.Forms.Label();
            this.lblX = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.lblXUnit = new System.Windows.Forms.Label();
            this.lblY = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.lblYUnit = new System.Windows.Forms.Label();
            this.lblBaseLineName = new System.Windows.Forms.Label();
            this.txtBaseLineName = new System.Windows.Forms.TextBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Text = "";
            // 
            // lblX
            // 
            this.lblX.Location = new System.Drawing.Point(10, 35);
            this.lblX.Name = "lblX";
            this.lblX.Size = new System.Drawing.Size(60, 20);
            this.lblX.Text = "X:";
            this.lblX.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtX
            // 
            this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtX.Location = new System.Drawing.Point(70, 35);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(90, 19);
            this.txtX.TabIndex = 0;
            this.txtX.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblXUnit
            // 
            this.lblXUnit.AutoSize = true;
            this.lblXUnit.Location = new System.Drawing.Point(170, 38);
            this.lblXUnit.Name = "lblXUnit";
            this.lblXUnit.Text = "(mm)";
            // 
            // lblY
            // 
            this.lblY.Location = new System.Drawing.Point(10, 60);
            this.lblY.Name = "lblY";
            this.lblY.Size = new System.Drawing.Size(60, 20);
            this.lblY.Text = "Y:";
            this.lblY.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtY
            // 
            this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtY.Location = new System.Drawing.Point(70, 60);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(90, 19);
            this.txtY.TabIndex = 1;
            this.txtY.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblYUnit
            // 
            this.lblYUnit.AutoSize = true;
            this.lblYUnit.Location = new System.Drawing.Point(170, 63);
            this.lblYUnit.Name = "lblYUnit";
            this.lblYUnit.Text = "(mm)";
            // 
            // lblBaseLineName
            // 
            this.lblBaseLineName.Location = new System.Drawing.Point(10, 85);
            this.lblBaseLineName.Name = "lblBaseLineName";
            this.lblBaseLineName.Size = new System.Drawing.Size(60, 20);
            this.lblBaseLineName.Text = "名称:";
            this.lblBaseLineName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtBaseLineName
            // 
            this.txtBaseLineName.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBaseLineName.Location = new System.Drawing.Point(70, 85);
            this.txtBaseLineName.Name = "txtBaseLineName";
            this.txtBaseLineName.Size = new System.Drawing.Size(90, 19);
            this.txtBaseLineName.TabIndex = 2;
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.OldLace;
            this.btnOK.Location = new System.Drawing.Point(90, 115);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 25);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.OldLace;
            this.btnCancel.Location = new System.Drawing.Point(170, 115);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmDistance
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(260, 150);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblX);
            this.Controls.Add(this.txtX);
            this.Controls.Add(this.lblXUnit);
            this.Controls.Add(this.lblY);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.lblYUnit);
            this.Controls.Add(this.lblBaseLineName);
            this.Controls.Add(this.txtBaseLineName);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDistance";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblX;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label lblXUnit;
        private System.Windows.Forms.Label lblY;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label lblYUnit;
        private System.Windows.Forms.Label lblBaseLineName;
        private System.Windows.Forms.TextBox txtBaseLineName;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider err;
    }
}
