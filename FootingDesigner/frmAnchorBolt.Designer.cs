namespace FootingDesigner
{
    partial class frmAnchorBolt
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
            this.lblLocation = new System.Windows.Forms.Label();
            this.txtLocation = new System.Windows.Forms.TextBox();
            this.lblType = new System.Windows.Forms.Label();
            this.cboType = new System.Windows.Forms.ComboBox();
            this.lblStart = new System.Windows.Forms.Label();
            this.txtStart = new System.Windows.Forms.TextBox();
            this.lblStartUnit = new System.Windows.Forms.Label();
            this.lblPitch = new System.Windows.Forms.Label();
            this.txtPitch = new System.Windows.Forms.TextBox();
            this.lblPitchUnit = new System.Windows.Forms.Label();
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
            this.lblPrompt.Text = "ｱﾝｶｰﾎﾞﾙﾄを設定して下さい。";
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(10, 35);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(70, 20);
            this.lblLocation.Text = "配置:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(80, 35);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(210, 19);
            this.txtLocation.TabStop = false;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(10, 60);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(70, 20);
            this.lblType.Text = "種類:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
            this.cboType.Location = new System.Drawing.Point(80, 60);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(150, 20);
            this.cboType.TabIndex = 1;
            // 
            // lblStart
            // 
            this.lblStart.Location = new System.Drawing.Point(10, 85);
            this.lblStart.Name = "lblStart";
            this.lblStart.Size = new System.Drawing.Size(70, 20);
            this.lblStart.Text = "始点から:";
            this.lblStart.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStart
            // 
            this.txtStart.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtStart.Location = new System.Drawing.Point(80, 85);
            this.txtStart.Name = "txtStart";
            this.txtStart.Size = new System.Drawing.Size(70, 19);
            this.txtStart.TabIndex = 2;
            this.txtStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblStartUnit
            // 
            this.lblStartUnit.AutoSize = true;
            this.lblStartUnit.Location = new System.Drawing.Point(160, 88);
            this.lblStartUnit.Name = "lblStartUnit";
            this.lblStartUnit.Text = "(mm)";
            // 
            // lblPitch
            // 
            this.lblPitch.Location = new System.Drawing.Point(10, 110);
            this.lblPitch.Name = "lblPitch";
            this.lblPitch.Size = new System.Drawing.Size(70, 20);
            this.lblPitch.Text = "間隔:";
            this.lblPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtPitch
            // 
            this.txtPitch.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtPitch.Location = new System.Drawing.Point(80, 110);
            this.txtPitch.Name = "txtPitch";
            this.txtPitch.Size = new System.Drawing.Size(70, 19);
            this.txtPitch.TabIndex = 3;
            this.txtPitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblPitchUnit
            // 
            this.lblPitchUnit.AutoSize = true;
            this.lblPitchUnit.Location = new System.Drawing.Point(160, 113);
            this.lblPitchUnit.Name = "lblPitchUnit";
            this.lblPitchUnit.Text = "(mm)";
            // 
            // btnOK
            // 
            this.btnOK.BackColor = System.Drawing.Color.OldLace;
            this.btnOK.Location = new System.Drawing.Point(140, 140);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(70, 25);
            this.btnOK.TabIndex = 4;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = System.Drawing.Color.OldLace;
            this.btnCancel.Location = new System.Drawing.Point(220, 140);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(70, 25);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmAnchorBolt
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(310, 175);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblStart);
            this.Controls.Add(this.txtStart);
            this.Controls.Add(this.lblStartUnit);
            this.Controls.Add(this.lblPitch);
            this.Controls.Add(this.txtPitch);
            this.Controls.Add(this.lblPitchUnit);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAnchorBolt";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblType;
        private System.Windows.Forms.ComboBox cboType;
        private System.Windows.Forms.Label lblStart;
        private System.Windows.Forms.TextBox txtStart;
        private System.Windows.Forms.Label lblStartUnit;
        private System.Windows.Forms.Label lblPitch;
        private System.Windows.Forms.TextBox txtPitch;
        private System.Windows.Forms.Label lblPitchUnit;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.ErrorProvider err;
    }
}
