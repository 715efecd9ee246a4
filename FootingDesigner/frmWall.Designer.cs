namespace FootingDesigner
{
    partial class frmWall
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
            this.lblNL = new System.Windows.Forms.Label();
            this.txtNL = new System.Windows.Forms.TextBox();
            this.lblNSLeft = new System.Windows.Forms.Label();
            this.txtNSLeft = new System.Windows.Forms.TextBox();
            this.lblNSRight = new System.Windows.Forms.Label();
            this.txtNSRight = new System.Windows.Forms.TextBox();
            this.lblNLLeft = new System.Windows.Forms.Label();
            this.txtNLLeft = new System.Windows.Forms.TextBox();
            this.lblNLRight = new System.Windows.Forms.Label();
            this.txtNLRight = new System.Windows.Forms.TextBox();
            this.lblNSLeftPlus = new System.Windows.Forms.Label();
            this.txtNSLeftPlus = new System.Windows.Forms.TextBox();
            this.lblNSLeftMinus = new System.Windows.Forms.Label();
            this.txtNSLeftMinus = new System.Windows.Forms.TextBox();
            this.lblNSRightPlus = new System.Windows.Forms.Label();
            this.txtNSRightPlus = new System.Windows.Forms.TextBox();
            this.lblNSRightMinus = new System.Windows.Forms.Label();
            this.txtNSRightMinus = new System.Windows.Forms.TextBox();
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
            this.lblLocation.Size = new System.Drawing.Size(110, 20);
            this.lblLocation.Text = "配置(長さ):";
            this.lblLocation.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLocation
            // 
            this.txtLocation.Location = new System.Drawing.Point(120, 35);
            this.txtLocation.Name = "txtLocation";
            this.txtLocation.ReadOnly = true;
            this.txtLocation.Size = new System.Drawing.Size(170, 19);
            this.txtLocation.TabStop = false;
            // 
            // lblType
            // 
            this.lblType.Location = new System.Drawing.Point(10, 60);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(110, 20);
            this.lblType.Text = "壁種別:";
            this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboType
            // 
            this.cboType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboType.Location = new System.Drawing.Point(120, 60);
            this.cboType.Name = "cboType";
            this.cboType.Size = new System.Drawing.Size(120, 20);
            this.cboType.TabIndex = 0;
            this.cboType.SelectedIndexChanged += new System.EventHandler(this.cboType_SelectedIndexChanged);
            // 
            // lblNL
            // 
            this.lblNL.Location = new System.Drawing.Point(10, 85);
            this.lblNL.Name = "lblNL";
            this.lblNL.Size = new System.Drawing.Size(110, 20);
            this.lblNL.Text = "長期軸力 NL:";
            this.lblNL.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNL
            // 
            this.txtNL.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNL.Location = new System.Drawing.Point(120, 85);
            this.txtNL.Name = "txtNL";
            this.txtNL.Size = new System.Drawing.Size(80, 19);
            this.txtNL.TabIndex = 1;
            this.txtNL.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSLeft
            // 
            this.lblNSLeft.Location = new System.Drawing.Point(10, 110);
            this.lblNSLeft.Name = "lblNSLeft";
            this.lblNSLeft.Size = new System.Drawing.Size(110, 20);
            this.lblNSLeft.Text = "短期軸力 左端:";
            this.lblNSLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSLeft
            // 
            this.txtNSLeft.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSLeft.Location = new System.Drawing.Point(120, 110);
            this.txtNSLeft.Name = "txtNSLeft";
            this.txtNSLeft.Size = new System.Drawing.Size(80, 19);
            this.txtNSLeft.TabIndex = 2;
            this.txtNSLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSRight
            // 
            this.lblNSRight.Location = new System.Drawing.Point(10, 135);
            this.lblNSRight.Name = "lblNSRight";
            this.lblNSRight.Size = new System.Drawing.Size(110, 20);
            this.lblNSRight.Text = "短期軸力 右端:";
            this.lblNSRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSRight
            // 
            this.txtNSRight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSRight.Location = new System.Drawing.Point(120, 135);
            this.txtNSRight.Name = "txtNSRight";
            this.txtNSRight.Size = new System.Drawing.Size(80, 19);
            this.txtNSRight.TabIndex = 3;
            this.txtNSRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNLLeft
            // 
            this.lblNLLeft.Location = new System.Drawing.Point(10, 160);
            this.lblNLLeft.Name = "lblNLLeft";
            this.lblNLLeft.Size = new System.Drawing.Size(110, 20);
            this.lblNLLeft.Text = "長期軸力 左端:";
            this.lblNLLeft.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNLLeft
            // 
            this.txtNLLeft.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNLLeft.Location = new System.Drawing.Point(120, 160);
            this.txtNLLeft.Name = "txtNLLeft";
            this.txtNLLeft.Size = new System.Drawing.Size(80, 19);
            this.txtNLLeft.TabIndex = 4;
            this.txtNLLeft.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNLRight
            // 
            this.lblNLRight.Location = new System.Drawing.Point(10, 185);
            this.lblNLRight.Name = "lblNLRight";
            this.lblNLRight.Size = new System.Drawing.Size(110, 20);
            this.lblNLRight.Text = "長期軸力 右端:";
            this.lblNLRight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNLRight
            // 
            this.txtNLRight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNLRight.Location = new System.Drawing.Point(120, 185);
            this.txtNLRight.Name = "txtNLRight";
            this.txtNLRight.Size = new System.Drawing.Size(80, 19);
            this.txtNLRight.TabIndex = 5;
            this.txtNLRight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSLeftPlus
            // 
            this.lblNSLeftPlus.Location = new System.Drawing.Point(10, 210);
            this.lblNSLeftPlus.Name = "lblNSLeftPlus";
            this.lblNSLeftPlus.Size = new System.Drawing.Size(110, 20);
            this.lblNSLeftPlus.Text = "短期軸力 左端＋:";
            this.lblNSLeftPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSLeftPlus
            // 
            this.txtNSLeftPlus.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSLeftPlus.Location = new System.Drawing.Point(120, 210);
            this.txtNSLeftPlus.Name = "txtNSLeftPlus";
            this.txtNSLeftPlus.Size = new System.Drawing.Size(80, 19);
            this.txtNSLeftPlus.TabIndex = 6;
            this.txtNSLeftPlus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSLeftMinus
            // 
            this.lblNSLeftMinus.Location = new System.Drawing.Point(10, 235);
            this.lblNSLeftMinus.Name = "lblNSLeftMinus";
            this.lblNSLeftMinus.Size = new System.Drawing.Size(110, 20);
            this.lblNSLeftMinus.Text = "短期軸力 左端－:";
            this.lblNSLeftMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSLeftMinus
            // 
            this.txtNSLeftMinus.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSLeftMinus.Location = new System.Drawing.Point(120, 235);
            this.txtNSLeftMinus.Name = "txtNSLeftMinus";
            this.txtNSLeftMinus.Size = new System.Drawing.Size(80, 19);
            this.txtNSLeftMinus.TabIndex = 7;
            this.txtNSLeftMinus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSRightPlus
            // 
            this.lblNSRightPlus.Location = new System.Drawing.Point(10, 260);
            this.lblNSRightPlus.Name = "lblNSRightPlus";
            this.lblNSRightPlus.Size = new System.Drawing.Size(110, 20);
            this.lblNSRightPlus.Text = "短期軸力 右端＋:";
            this.lblNSRightPlus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSRightPlus
            // 
            this.txtNSRightPlus.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSRightPlus.Location = new System.Drawing.Point(120, 260);
            this.txtNSRightPlus.Name = "txtNSRightPlus";
            this.txtNSRightPlus.Size = new System.Drawing.Size(80, 19);
            this.txtNSRightPlus.TabIndex = 8;
            this.txtNSRightPlus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblNSRightMinus
            // 
            this.lblNSRightMinus.Location = new System.Drawing.Point(10, 285);
            this.lblNSRightMinus.Name = "lblNSRightMinus";
            this.lblNSRightMinus.Size = new System.Drawing.Size(110, 20);
            this.lblNSRightMinus.Text = "短期軸力 右端－:";
            this.lblNSRightMinus.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtNSRightMinus
            // 
            this.txtNSRightMinus.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtNSRightMinus.Location = new System.Drawing.Point(120, 285);
            this.txtNSRightMinus.Name = "txtNSRightMinus";
            this.txtNSRightMinus.Size = new System.Drawing.Size(80, 19);
            this.txtNSRightMinus.TabIndex = 9;
            this.txtNSRightMinus.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(210, 88);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "(kN)";
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.OldLace;
            this.btnUpdate.Location = new System.Drawing.Point(230, 315);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 10;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmWall
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(310, 350);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblType);
            this.Controls.Add(this.cboType);
            this.Controls.Add(this.lblNL);
            this.Controls.Add(this.txtNL);
            this.Controls.Add(this.lblNSLeft);
            this.Controls.Add(this.txtNSLeft);
            this.Controls.Add(this.lblNSRight);
            this.Controls.Add(this.txtNSRight);
            this.Controls.Add(this.lblNLLeft);
            this.Controls.Add(this.txtNLLeft);
            this.Controls.Add(this.lblNLRight);
            this.Controls.Add(this.txtNLRight);
            this.Controls.Add(this.lblNSLeftPlus);
            this.Controls.Add(this.txtNSLeftPlus);
            this.Controls.Add(this.lblNSLeftMinus);
            this.Controls.Add(this.txtNSLeftMinus);
            this.Controls.Add(this.lblNSRightPlus);
            this.Controls.Add(this.txtNSRightPlus);
            this.Controls.Add(this.lblNSRightMinus);
            this.Controls.Add(this.txtNSRightMinus);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmWall";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmWall_FormClosed);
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
        private System.Windows.Forms.Label lblNL;
        private System.Windows.Forms.TextBox txtNL;
        private System.Windows.Forms.Label lblNSLeft;
        private System.Windows.Forms.TextBox txtNSLeft;
        private System.Windows.Forms.Label lblNSRight;
        private System.Windows.Forms.TextBox txtNSRight;
        private System.Windows.Forms.Label lblNLLeft;
        private System.Windows.Forms.TextBox txtNLLeft;
        private System.Windows.Forms.Label lblNLRight;
        private System.Windows.Forms.TextBox txtNLRight;
        private System.Windows.Forms.Label lblNSLeftPlus;
        private System.Windows.Forms.TextBox txtNSLeftPlus;
        private System.Windows.Forms.Label lblNSLeftMinus;
        private System.Windows.Forms.TextBox txtNSLeftMinus;
        private System.Windows.Forms.Label lblNSRightPlus;
        private System.Windows.Forms.TextBox txtNSRightPlus;
        private System.Windows.Forms.Label lblNSRightMinus;
        private System.Windows.Forms.TextBox txtNSRightMinus;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider err;
    }
}
