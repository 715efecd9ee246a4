namespace FootingDesigner
{
    partial class frmSlabArea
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
            this.lblThickness = new System.Windows.Forms.Label();
            this.txtThickness = new System.Windows.Forms.TextBox();
            this.lblUnit = new System.Windows.Forms.Label();
            this.chkIsDouble = new System.Windows.Forms.CheckBox();
            this.lblHBar = new System.Windows.Forms.Label();
            this.txtHBar = new System.Windows.Forms.TextBox();
            this.lblVBar = new System.Windows.Forms.Label();
            this.txtVBar = new System.Windows.Forms.TextBox();
            this.lblHLowerBar = new System.Windows.Forms.Label();
            this.txtHLowerBar = new System.Windows.Forms.TextBox();
            this.lblVLowerBar = new System.Windows.Forms.Label();
            this.txtVLowerBar = new System.Windows.Forms.TextBox();
            this.chkIsXCanti = new System.Windows.Forms.CheckBox();
            this.chkIsYCanti = new System.Windows.Forms.CheckBox();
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
            this.lblPrompt.Text = "ｽﾗﾌﾞを設定して下さい。";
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
            // lblThickness
            // 
            this.lblThickness.Location = new System.Drawing.Point(10, 60);
            this.lblThickness.Name = "lblThickness";
            this.lblThickness.Size = new System.Drawing.Size(90, 20);
            this.lblThickness.Text = "ｽﾗﾌﾞ厚 t:";
            this.lblThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtThickness
            // 
            this.txtThickness.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtThickness.Location = new System.Drawing.Point(100, 60);
            this.txtThickness.Name = "txtThickness";
            this.txtThickness.Size = new System.Drawing.Size(60, 19);
            this.txtThickness.TabIndex = 1;
            this.txtThickness.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtThickness.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(170, 63);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "(mm)";
            // 
            // chkIsDouble
            // 
            this.chkIsDouble.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsDouble.Location = new System.Drawing.Point(10, 85);
            this.chkIsDouble.Name = "chkIsDouble";
            this.chkIsDouble.Size = new System.Drawing.Size(102, 20);
            this.chkIsDouble.TabIndex = 2;
            this.chkIsDouble.Text = "ﾀﾞﾌﾞﾙ配筋:";
            this.chkIsDouble.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsDouble.UseVisualStyleBackColor = true;
            this.chkIsDouble.CheckedChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblHBar
            // 
            this.lblHBar.Location = new System.Drawing.Point(10, 110);
            this.lblHBar.Name = "lblHBar";
            this.lblHBar.Size = new System.Drawing.Size(90, 20);
            this.lblHBar.Text = "横筋:";
            this.lblHBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHBar
            // 
            this.txtHBar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtHBar.Location = new System.Drawing.Point(100, 110);
            this.txtHBar.Name = "txtHBar";
            this.txtHBar.Size = new System.Drawing.Size(100, 19);
            this.txtHBar.TabIndex = 3;
            this.txtHBar.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblVBar
            // 
            this.lblVBar.Location = new System.Drawing.Point(10, 135);
            this.lblVBar.Name = "lblVBar";
            this.lblVBar.Size = new System.Drawing.Size(90, 20);
            this.lblVBar.Text = "縦筋:";
            this.lblVBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVBar
            // 
            this.txtVBar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtVBar.Location = new System.Drawing.Point(100, 135);
            this.txtVBar.Name = "txtVBar";
            this.txtVBar.Size = new System.Drawing.Size(100, 19);
            this.txtVBar.TabIndex = 4;
            this.txtVBar.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblHLowerBar
            // 
            this.lblHLowerBar.Location = new System.Drawing.Point(10, 160);
            this.lblHLowerBar.Name = "lblHLowerBar";
            this.lblHLowerBar.Size = new System.Drawing.Size(90, 20);
            this.lblHLowerBar.Text = "横筋(下端):";
            this.lblHLowerBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtHLowerBar
            // 
            this.txtHLowerBar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtHLowerBar.Location = new System.Drawing.Point(100, 160);
            this.txtHLowerBar.Name = "txtHLowerBar";
            this.txtHLowerBar.Size = new System.Drawing.Size(100, 19);
            this.txtHLowerBar.TabIndex = 5;
            this.txtHLowerBar.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblVLowerBar
            // 
            this.lblVLowerBar.Location = new System.Drawing.Point(10, 185);
            this.lblVLowerBar.Name = "lblVLowerBar";
            this.lblVLowerBar.Size = new System.Drawing.Size(90, 20);
            this.lblVLowerBar.Text = "縦筋(下端):";
            this.lblVLowerBar.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtVLowerBar
            // 
            this.txtVLowerBar.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtVLowerBar.Location = new System.Drawing.Point(100, 185);
            this.txtVLowerBar.Name = "txtVLowerBar";
            this.txtVLowerBar.Size = new System.Drawing.Size(100, 19);
            this.txtVLowerBar.TabIndex = 6;
            this.txtVLowerBar.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // chkIsXCanti
            // 
            this.chkIsXCanti.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsXCanti.Location = new System.Drawing.Point(10, 210);
            this.chkIsXCanti.Name = "chkIsXCanti";
            this.chkIsXCanti.Size = new System.Drawing.Size(102, 20);
            this.chkIsXCanti.TabIndex = 7;
            this.chkIsXCanti.Text = "X方向片持ち:";
            this.chkIsXCanti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsXCanti.UseVisualStyleBackColor = true;
            this.chkIsXCanti.CheckedChanged += new System.EventHandler(this.Input_Changed);
            // 
            // chkIsYCanti
            // 
            this.chkIsYCanti.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsYCanti.Location = new System.Drawing.Point(150, 210);
            this.chkIsYCanti.Name = "chkIsYCanti";
            this.chkIsYCanti.Size = new System.Drawing.Size(102, 20);
            this.chkIsYCanti.TabIndex = 8;
            this.chkIsYCanti.Text = "Y方向片持ち:";
            this.chkIsYCanti.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkIsYCanti.UseVisualStyleBackColor = true;
            this.chkIsYCanti.CheckedChanged += new System.EventHandler(this.Input_Changed);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.OldLace;
            this.btnUpdate.Location = new System.Drawing.Point(230, 240);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 9;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmSlabArea
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(310, 275);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblThickness);
            this.Controls.Add(this.txtThickness);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.chkIsDouble);
            this.Controls.Add(this.lblHBar);
            this.Controls.Add(this.txtHBar);
            this.Controls.Add(this.lblVBar);
            this.Controls.Add(this.txtVBar);
            this.Controls.Add(this.lblHLowerBar);
            this.Controls.Add(this.txtHLowerBar);
            this.Controls.Add(this.lblVLowerBar);
            this.Controls.Add(this.txtVLowerBar);
            this.Controls.Add(this.chkIsXCanti);
            this.Controls.Add(this.chkIsYCanti);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmSlabArea";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmSlabArea_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblThickness;
        private System.Windows.Forms.TextBox txtThickness;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.CheckBox chkIsDouble;
        private System.Windows.Forms.Label lblHBar;
        private System.Windows.Forms.TextBox txtHBar;
        private System.Windows.Forms.Label lblVBar;
        private System.Windows.Forms.TextBox txtVBar;
        private System.Windows.Forms.Label lblHLowerBar;
        private System.Windows.Forms.TextBox txtHLowerBar;
        private System.Windows.Forms.Label lblVLowerBar;
        private System.Windows.Forms.TextBox txtVLowerBar;
        private System.Windows.Forms.CheckBox chkIsXCanti;
        private System.Windows.Forms.CheckBox chkIsYCanti;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider err;
    }
}
