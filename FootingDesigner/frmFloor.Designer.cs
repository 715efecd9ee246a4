namespace FootingDesigner
{
    partial class frmFloor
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
            this.lblDeadLoad = new System.Windows.Forms.Label();
            this.cboDeadLoad = new System.Windows.Forms.ComboBox();
            this.lblLiveLoad = new System.Windows.Forms.Label();
            this.cboLiveLoad = new System.Windows.Forms.ComboBox();
            this.chkSnow = new System.Windows.Forms.CheckBox();
            this.lblLoadShareWidth = new System.Windows.Forms.Label();
            this.txtLoadShareWidth = new System.Windows.Forms.TextBox();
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
            this.lblPrompt.Text = "床荷重を設定して下さい。";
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
            // lblDeadLoad
            // 
            this.lblDeadLoad.Location = new System.Drawing.Point(10, 60);
            this.lblDeadLoad.Name = "lblDeadLoad";
            this.lblDeadLoad.Size = new System.Drawing.Size(90, 20);
            this.lblDeadLoad.Text = "固定荷重:";
            this.lblDeadLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboDeadLoad
            // 
            this.cboDeadLoad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeadLoad.Location = new System.Drawing.Point(100, 60);
            this.cboDeadLoad.Name = "cboDeadLoad";
            this.cboDeadLoad.Size = new System.Drawing.Size(190, 20);
            this.cboDeadLoad.TabIndex = 1;
            this.cboDeadLoad.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblLiveLoad
            // 
            this.lblLiveLoad.Location = new System.Drawing.Point(10, 85);
            this.lblLiveLoad.Name = "lblLiveLoad";
            this.lblLiveLoad.Size = new System.Drawing.Size(90, 20);
            this.lblLiveLoad.Text = "積載荷重:";
            this.lblLiveLoad.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // cboLiveLoad
            // 
            this.cboLiveLoad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLiveLoad.Location = new System.Drawing.Point(100, 85);
            this.cboLiveLoad.Name = "cboLiveLoad";
            this.cboLiveLoad.Size = new System.Drawing.Size(190, 20);
            this.cboLiveLoad.TabIndex = 2;
            this.cboLiveLoad.SelectedIndexChanged += new System.EventHandler(this.Input_Changed);
            // 
            // chkSnow
            // 
            this.chkSnow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSnow.Location = new System.Drawing.Point(10, 110);
            this.chkSnow.Name = "chkSnow";
            this.chkSnow.Size = new System.Drawing.Size(102, 20);
            this.chkSnow.TabIndex = 3;
            this.chkSnow.Text = "積雪荷重:";
            this.chkSnow.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkSnow.UseVisualStyleBackColor = true;
            this.chkSnow.CheckedChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblLoadShareWidth
            // 
            this.lblLoadShareWidth.Location = new System.Drawing.Point(10, 135);
            this.lblLoadShareWidth.Name = "lblLoadShareWidth";
            this.lblLoadShareWidth.Size = new System.Drawing.Size(90, 20);
            this.lblLoadShareWidth.Text = "負担幅:";
            this.lblLoadShareWidth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtLoadShareWidth
            // 
            this.txtLoadShareWidth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtLoadShareWidth.Location = new System.Drawing.Point(100, 135);
            this.txtLoadShareWidth.Name = "txtLoadShareWidth";
            this.txtLoadShareWidth.Size = new System.Drawing.Size(80, 19);
            this.txtLoadShareWidth.TabIndex = 4;
            this.txtLoadShareWidth.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtLoadShareWidth.TextChanged += new System.EventHandler(this.Input_Changed);
            // 
            // lblUnit
            // 
            this.lblUnit.AutoSize = true;
            this.lblUnit.Location = new System.Drawing.Point(190, 138);
            this.lblUnit.Name = "lblUnit";
            this.lblUnit.Text = "(mm, 空欄は既定値)";
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.OldLace;
            this.btnUpdate.Location = new System.Drawing.Point(230, 165);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(60, 25);
            this.btnUpdate.TabIndex = 5;
            this.btnUpdate.Text = "更新";
            this.btnUpdate.UseVisualStyleBackColor = false;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // err
            // 
            this.err.ContainerControl = this;
            // 
            // frmFloor
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.ClientSize = new System.Drawing.Size(310, 200);
            this.Controls.Add(this.lblPrompt);
            this.Controls.Add(this.lblLocation);
            this.Controls.Add(this.txtLocation);
            this.Controls.Add(this.lblDeadLoad);
            this.Controls.Add(this.cboDeadLoad);
            this.Controls.Add(this.lblLiveLoad);
            this.Controls.Add(this.cboLiveLoad);
            this.Controls.Add(this.chkSnow);
            this.Controls.Add(this.lblLoadShareWidth);
            this.Controls.Add(this.txtLoadShareWidth);
            this.Controls.Add(this.lblUnit);
            this.Controls.Add(this.btnUpdate);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmFloor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmFloor_FormClosed);
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label lblPrompt;
        private System.Windows.Forms.Label lblLocation;
        private System.Windows.Forms.TextBox txtLocation;
        private System.Windows.Forms.Label lblDeadLoad;
        private System.Windows.Forms.ComboBox cboDeadLoad;
        private System.Windows.Forms.Label lblLiveLoad;
        private System.Windows.Forms.ComboBox cboLiveLoad;
        private System.Windows.Forms.CheckBox chkSnow;
        private System.Windows.Forms.Label lblLoadShareWidth;
        private System.Windows.Forms.TextBox txtLoadShareWidth;
        private System.Windows.Forms.Label lblUnit;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.ErrorProvider err;
    }
}
