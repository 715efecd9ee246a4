namespace FootingDesigner
{
    partial class frmVentHole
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
            this.lblCode = new System.Windows.Forms.Label();
            this.txtCode = new System.Windows.Forms.TextBox();
            this.lblWidth = new System.Windows.Forms.Label();
            this.txtWidth = new System.Windows.Forms.TextBox();
            this.lblHeight = new System.Windows.Forms.Label();
            this.txtHeight = new System.Windows.Forms.TextBox();
            this.lblD = new System.Windows.Forms.Label();
            this.txtD = new System.Windows.Forms.TextBox();
            this.lblUpperMainBar = new System.Windows.Forms.Label();
            this.txtUpperMainBar = new System.Windows.Forms.TextBox();
            this.lblLowerMainBar = new System.Windows.Forms.Label();
            this.txtLowerMainBar = new System.Windows.Forms.TextBox();
            this.lblStirrup = new System.Windows.Forms.Label();
            this.txtStirrup = new System.Windows.Forms.TextBox();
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
            this.lblPrompt.Text = "人通口を設定して下さい。";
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
            // lblCode
            // 
            this.lblCode.Location = new System.Drawing.Point(10, 60);
            this.lblCode.Name = "lblCode";
            this.lblCode.Size = new System.Drawing.Size(90, 20);
            this.lblCode.Text = "符号:";
            this.lblCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtCode
            // 
            this.txtCode.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCode.Location = new System.Drawing.Point(100, 60);
            this.txtCode.Name = "txtCode";
            this.txtCode.Size = new System.Drawing.Size(80, 19);
            this.txtCode.TabIndex = 1;
            // 
            // lblWidth
            // 
            this.lblWidth.Location = new System.Drawing.Point(10, 85);
            this.lblWidth.Name = "lblWidth";
            this.lblWidth.Size = new System.Drawing.Size(90, 20);
            this.lblWidth.Text = "幅:";
            this.lblWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtWidth
            // 
            this.txtWidth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtWidth.Location = new System.Drawing.Point(100, 85);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.Size = new System.Drawing.Size(80, 19);
            this.txtWidth.TabIndex = 2;
            this.txtWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblHeight
            // 
            this.lblHeight.Location = new System.Drawing.Point(10, 110);
            this.lblHeight.Name = "lblHeight";
            this.lblHeight.Size = new System.Drawing.Size(90, 20);
            this.lblHeight.Text = "高さ:";
            this.lblHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHeight
            // 
            this.txtHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtHeight.Location = new System.Drawing.Point(100, 110);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.Size = new System.Drawing.Size(80, 19);
            this.txtHeight.TabIndex = 3;
            this.txtHeight.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblD
            // 
            this.lblD.Location = new System.Drawing.Point(10, 135);
            this.lblD.Name = "lblD";
            this.lblD.Size = new System.Drawing.Size(90, 20);
            this.lblD.Text = "梁せい D:";
            this.lblD.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtD
            // 
            this.txtD.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtD.Location = new System.Drawing.Point(100, 135);
            this.txtD.Name = "txtD";
            this.txtD.Size = new System.Drawing.Size(80, 19);
            this.txtD.TabIndex = 4;
            this.txtD.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // lblUpperMainBar
            // 
            this.lblUpperMainBar.Location = new System.Drawing.Point(10, 160);
            this.lblUpperMainBar.Name = "lblUpperMainBar";
            this.lblUpperMainBar.Size = new System.Drawing.Size(90, 20);
            this.lblUpperMainBar.Text = "主筋(上):";
            this.lblUpperMainBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtUpperMainBar
            // 
            this.txtUpperMainBar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtUpperMainBar.Location = new System.Drawing.Point(100, 160);
            this.txtUpperMainBar.Name = "txtUpperMainBar";
            this.txtUpperMainBar.Size = new System.Drawing.Size(110, 19);
            this.txtUpperMainBar.TabIndex = 5;
            // 
            // lblLowerMainBar
            // 
            this.lblLowerMainBar.Location = new System.Drawing.Point(10, 185);
            this.lblLowerMainBar.Name = "lblLowerMainBar";
            this.lblLowerMainBar.Size = new System.Drawing.Size(90, 20);
            this.lblLowerMainBar.Text = "主筋(下):";
            this.lblLowerMainBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLowerMainBar
            // 
            this.txtLowerMainBar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLowerMainBar.Location = new System.Drawing.Point(100, 185);
            this.txtLowerMainBar.Name = "txtLowerMainBar";
            this.txtLowerMainBar.Size = new System.Drawing.Size(110, 19);
            this.txtLowerMainBar.TabIndex = 6;
            // 
            // lblStirrup
            // 
            this.lblStirrup.Location = new System.Drawing.Point(10, 210);
            this.lblStirrup.Name = "lblStirrup";
            this.lblStirrup.Size = new System.Drawing.Size(90, 20);
            this.lblStirrup.Text = "ｽﾀｰﾗｯﾌﾟ:";
            this.lblStirrup.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtStirrup
            // 
            this.txtStirrup.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtStirrup.Location = new System.Drawing.Point(100, 210);
            this.txtStirrup.Name = "txtStirrup";
            this.txtStirrup.Size = new System.Drawing.Size(110, 19);
            this.txtStirrup.TabIndex = 7;
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(10, 238);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "寸法単位はmm (D は空欄で基礎梁と同じ)";
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.OldLace;
            this.btnUpdate.Location = new System.Drawing.Point(230, 260);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 8;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmVentHole
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(310, 295);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblCode);
            this.Controls.Add(this.txtCode);
            this.Controls.Add(this.lblWidth);
            this.Controls.Add(this.txtWidth);
            this.Controls.Add(this.lblHeight);
            this.Controls.Add(this.txtHeight);
            this.Controls.Add(this.lblD);
            this.Controls.Add(this.txtD);
            this.Controls.Add(this.lblUpperMainBar);
            this.Controls.Add(this.txtUpperMainBar);
            this.Controls.Add(this.lblLowerMainBar);
            this.Controls.Add(this.txtLowerMainBar);
            this.Controls.Add(this.lblStirrup);
            this.Controls.Add(this.txtStirrup);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmVentHole";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmVentHole_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblCode;
        private System.Windows.Forms.TextBox txtCode;
        private System.Windows.Forms.Label lblWidth;
        private System.Windows.Forms.TextBox txtWidth;
        private System.Windows.Forms.Label lblHeight;
        private System.Windows.Forms.TextBox txtHeight;
        private System.Windows.Forms.Label lblD;
        private System.Windows.Forms.TextBox txtD;
        private System.Windows.Forms.Label lblUpperMainBar;
        private System.Windows.Forms.TextBox txtUpperMainBar;
        private System.Windows.Forms.Label lblLowerMainBar;
        private System.Windows.Forms.TextBox txtLowerMainBar;
        private System.Windows.Forms.Label lblStirrup;
        private System.Windows.Forms.TextBox txtStirrup;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider err;
    }
}
