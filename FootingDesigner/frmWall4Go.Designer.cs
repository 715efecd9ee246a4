namespace FootingDesigner
{
    partial class frmWall4Go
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
            this.lblNC = new System.Windows.Forms.Label();
            this.txtNC = new System.Windows.Forms.TextBox();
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
            this.lblPrompt.Text = "壁種別と軸力を入力して下さい。";
            // 
            // lblLocation
            // 
            this.lblLocation.Location = new System.Drawing.Point(10, 35);
            this.lblLocation.Name = "lblLocation";
            this.lblLocation.Size = new System.Drawing.Size(90, 20);
            this.lblLocation.Text = "配置(長さ):";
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
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(10, 60);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(90, 20);
            this.lblType.Text = "壁種別:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Location = new System.Drawing.Point(100, 60);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(120, 20);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // lblNC
            // 
            this.lblNC.Location = new System.Drawing.Point(10, 85);
            this.lblNC.Name = "lblNC";
            this.lblNC.Size = new System.Drawing.Size(90, 20);
            this.lblNC.Text = "軸力 Nc:";
            this.lblNC.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNC
            // 
            this.txtNC.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNC.Location = new System.Drawing.Point(100, 85);
            this.txtNC.Name = "txtNC";
            this.txtNC.Size = new System.Drawing.Size(80, 19);
            this.txtNC.TabIndex = 1;
            this.txtNC.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtNC.TextChanged += new System.EventHandler(this.txtNC_TextChanged);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(190, 88);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "(kN)";
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.OldLace;
            this.btnUpdate.Location = new System.Drawing.Point(230, 115);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 2;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmWall4Go
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(310, 150);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblNC);
            this.Controls.Add(this.txtNC);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmWall4Go";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWall4Go_FormClosed);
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
        private System.Windows.Forms.Label lblNC;
        private System.Windows.Forms.TextBox txtNC;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider err;
    }
}
