namespace FootingDesigner
{
    partial class frmColumn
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
            this.lblNL = new System.Windows.Forms.Label();
            this.txtNL = new System.Windows.Forms.TextBox();
            this.lblNSPlus = new System.Windows.Forms.Label();
            this.txtNSPlus = new System.Windows.Forms.TextBox();
            this.lblNSMinus = new System.Windows.Forms.Label();
            this.txtNSMinus = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.btnUpdate = new System.Windows.Forms.Button();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPrompt
            // 
            this.lblPrompt.AutoSize = true;
            this.lblPrompt.Location = new System.Drawing.Point(10, 10);
            this.lblPrompt.Name = "lblPrompt";
            this.lblPrompt.Text = "柱の軸力を入力して下さい。";
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(10, 35);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(90, 20);
            this.lblLocation.Text = "配置:";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(100, 35);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(190, 19);
            this.txtLocation.TabStop = false;
            // 
            // lblNL
            // 
            this.lblNL.Location = new System.Drawing.Point(10, 60);
            this.lblNL.Name = "lblNL";
            this.lblNL.Size = new System.Drawing.Size(90, 20);
            this.lblNL.Text = "長期軸力 NL:";
            this.lblNL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNL
            // 
            this.txtNL.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNL.Location = new System.Drawing.Point(100, 60);
            this.txtNL.Name = "txtNL";
            this.txtNL.Size = new System.Drawing.Size(80, 19);
            this.txtNL.TabIndex = 1;
            this.txtNL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSPlus
            // 
            this.lblNSPlus.Location = new System.Drawing.Point(10, 85);
            this.lblNSPlus.Name = "lblNSPlus";
            this.lblNSPlus.Size = new System.Drawing.Size(90, 20);
            this.lblNSPlus.Text = "短期軸力 NS＋:";
            this.lblNSPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSPlus
            // 
            this.txtNSPlus.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSPlus.Location = new System.Drawing.Point(100, 85);
            this.txtNSPlus.Name = "txtNSPlus";
            this.txtNSPlus.Size = new System.Drawing.Size(80, 19);
            this.txtNSPlus.TabIndex = 2;
            this.txtNSPlus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSMinus
            // 
            this.lblNSMinus.Location = new System.Drawing.Point(10, 110);
            this.lblNSMinus.Name = "lblNSMinus";
            this.lblNSMinus.Size = new System.Drawing.Size(90, 20);
            this.lblNSMinus.Text = "短期軸力 NS－:";
            this.lblNSMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSMinus
            // 
            this.txtNSMinus.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSMinus.Location = new System.Drawing.Point(100, 110);
            this.txtNSMinus.Name = "txtNSMinus";
            this.txtNSMinus.Size = new System.Drawing.Size(80, 19);
            this.txtNSMinus.TabIndex = 3;
            this.txtNSMinus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(190, 63);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "(kN)";
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.OldLace;
            this.btnUpdate.Location = new System.Drawing.Point(230, 140);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmColumn
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(310, 175);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblNL);
            this.Controls.Add(this.txtNL);
            this.Controls.Add(this.lblNSPlus);
            this.Controls.Add(this.txtNSPlus);
            this.Controls.Add(this.lblNSMinus);
            this.Controls.Add(this.txtNSMinus);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmColumn";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmColumn_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblNL;
        private System.Windows.Forms.TextBox txtNL;
        private System.Windows.Forms.Label lblNSPlus;
        private System.Windows.Forms.TextBox txtNSPlus;
        private System.Windows.Forms.Label lblNSMinus;
        private System.Windows.Forms.TextBox txtNSMinus;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider err;
    }
}
