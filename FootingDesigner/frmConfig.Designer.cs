namespace FootingDesigner
{
    public partial class frmConfig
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
            this.lblCompanyName = new System.Windows.Forms.Label();
            this.txtCompanyName = new System.Windows.Forms.TextBox();
            this.lblCompanyAddress = new System.Windows.Forms.Label();
            this.txtCompanyAddress = new System.Windows.Forms.TextBox();
            this.lblCompanyPhone = new System.Windows.Forms.Label();
            this.txtCompanyPhone = new System.Windows.Forms.TextBox();
            this.lblCompanyUrl = new System.Windows.Forms.Label();
            this.txtCompanyUrl = new System.Windows.Forms.TextBox();
            this.lblUser = new System.Windows.Forms.Label();
            this.txtUser = new System.Windows.Forms.TextBox();
            this.lblOfficeInfo = new System.Windows.Forms.Label();
            this.txtOfficeInfo = new System.Windows.Forms.TextBox();
            this.lblArchitectInfo = new System.Windows.Forms.Label();
            this.txtArchitectInfo = new System.Windows.Forms.TextBox();
            this.lblJobFolder = new System.Windows.Forms.Label();
            this.txtJobFolder = new System.Windows.Forms.TextBox();
            this.btnJobFolder = new System.Windows.Forms.Button();
            this.lblDrawingFrameFolder = new System.Windows.Forms.Label();
            this.txtDrawingFrameFolder = new System.Windows.Forms.TextBox();
            this.btnDrawingFrameFolder = new System.Windows.Forms.Button();
            this.lblCad = new System.Windows.Forms.Label();
            this.cboCad = new System.Windows.Forms.ComboBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.fbd = new System.Windows.Forms.FolderBrowserDialog();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.SuspendLayout();
            // 会社名
            this.lblCompanyName.AutoSize = true;
            this.lblCompanyName.Location = new System.Drawing.Point(12, 15);
            this.lblCompanyName.Name = "lblCompanyName";
            this.lblCompanyName.Text = "会社名:";
            this.lblCompanyName.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.txtCompanyName.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtCompanyName.Location = new System.Drawing.Point(120, 12);
            this.txtCompanyName.Name = "txtCompanyName";
            this.txtCompanyName.Size = new System.Drawing.Size(300, 19);
            this.txtCompanyName.TabIndex = 0;
            // 会社住所
            this.lblCompanyAddress.AutoSize = true;
            this.lblCompanyAddress.Location = new System.Drawing.Point(12, 42);
            this.lblCompanyAddress.Name = "lblCompanyAddress";
            this.lblCompanyAddress.Text = "会社住所:";
            this.txtCompanyAddress.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtCompanyAddress.Location = new System.Drawing.Point(120, 39);
            this.txtCompanyAddress.Name = "txtCompanyAddress";
            this.txtCompanyAddress.Size = new System.Drawing.Size(300, 19);
            this.txtCompanyAddress.TabIndex = 1;
            // 電話番号
            this.lblCompanyPhone.AutoSize = true;
            this.lblCompanyPhone.Location = new System.Drawing.Point(12, 69);
            this.lblCompanyPhone.Name = "lblCompanyPhone";
            this.lblCompanyPhone.Text = "電話番号:";
            this.txtCompanyPhone.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCompanyPhone.Location = new System.Drawing.Point(120, 66);
            this.txtCompanyPhone.Name = "txtCompanyPhone";
            this.txtCompanyPhone.Size = new System.Drawing.Size(300, 19);
            this.txtCompanyPhone.TabIndex = 2;
            // URL
            this.lblCompanyUrl.AutoSize = true;
            this.lblCompanyUrl.Location = new System.Drawing.Point(12, 96);
            this.lblCompanyUrl.Name = "lblCompanyUrl";
            this.lblCompanyUrl.Text = "URL:";
            this.txtCompanyUrl.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtCompanyUrl.Location = new System.Drawing.Point(120, 93);
            this.txtCompanyUrl.Name = "txtCompanyUrl";
            this.txtCompanyUrl.Size = new System.Drawing.Size(300, 19);
            this.txtCompanyUrl.TabIndex = 3;
            // 設計者
            this.lblUser.AutoSize = true;
            this.lblUser.Location = new System.Drawing.Point(12, 123);
            this.lblUser.Name = "lblUser";
            this.lblUser.Text = "設計者:";
            this.lblUser.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.txtUser.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtUser.Location = new System.Drawing.Point(120, 120);
            this.txtUser.Name = "txtUser";
            this.txtUser.Size = new System.Drawing.Size(300, 19);
            this.txtUser.TabIndex = 4;
            // 事務所登録No
            this.lblOfficeInfo.AutoSize = true;
            this.lblOfficeInfo.Location = new System.Drawing.Point(12, 150);
            this.lblOfficeInfo.Name = "lblOfficeInfo";
            this.lblOfficeInfo.Text = "事務所登録No:";
            this.txtOfficeInfo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtOfficeInfo.Location = new System.Drawing.Point(120, 147);
            this.txtOfficeInfo.Name = "txtOfficeInfo";
            this.txtOfficeInfo.Size = new System.Drawing.Size(300, 19);
            this.txtOfficeInfo.TabIndex = 5;
            // 管理建築士No
            this.lblArchitectInfo.AutoSize = true;
            this.lblArchitectInfo.Location = new System.Drawing.Point(12, 177);
            this.lblArchitectInfo.Name = "lblArchitectInfo";
            this.lblArchitectInfo.Text = "管理建築士No:";
            this.txtArchitectInfo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtArchitectInfo.Location = new System.Drawing.Point(120, 174);
            this.txtArchitectInfo.Name = "txtArchitectInfo";
            this.txtArchitectInfo.Size = new System.Drawing.Size(300, 19);
            this.txtArchitectInfo.TabIndex = 6;
            // 物件ﾌｫﾙﾀﾞ
            this.lblJobFolder.AutoSize = true;
            this.lblJobFolder.Location = new System.Drawing.Point(12, 204);
            this.lblJobFolder.Name = "lblJobFolder";
            this.lblJobFolder.Text = "物件ﾌｫﾙﾀﾞ:";
            this.txtJobFolder.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtJobFolder.Location = new System.Drawing.Point(120, 201);
            this.txtJobFolder.Name = "txtJobFolder";
            this.txtJobFolder.Size = new System.Drawing.Size(260, 19);
            this.txtJobFolder.TabIndex = 7;
            this.btnJobFolder.Location = new System.Drawing.Point(384, 199);
            this.btnJobFolder.Name = "btnJobFolder";
            this.btnJobFolder.Size = new System.Drawing.Size(36, 23);
            this.btnJobFolder.Text = "...";
            this.btnJobFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // 図枠ﾌｫﾙﾀﾞ
            this.lblDrawingFrameFolder.AutoSize = true;
            this.lblDrawingFrameFolder.Location = new System.Drawing.Point(12, 231);
            this.lblDrawingFrameFolder.Name = "lblDrawingFrameFolder";
            this.lblDrawingFrameFolder.Text = "図枠ﾌｫﾙﾀﾞ:";
            this.txtDrawingFrameFolder.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtDrawingFrameFolder.Location = new System.Drawing.Point(120, 228);
            this.txtDrawingFrameFolder.Name = "txtDrawingFrameFolder";
            this.txtDrawingFrameFolder.Size = new System.Drawing.Size(260, 19);
            this.txtDrawingFrameFolder.TabIndex = 8;
            this.btnDrawingFrameFolder.Location = new System.Drawing.Point(384, 226);
            this.btnDrawingFrameFolder.Name = "btnDrawingFrameFolder";
            this.btnDrawingFrameFolder.Size = new System.Drawing.Size(36, 23);
            this.btnDrawingFrameFolder.Text = "...";
            this.btnDrawingFrameFolder.Click += new System.EventHandler(this.btnFolder_Click);
            // CAD
            this.lblCad.AutoSize = true;
            this.lblCad.Location = new System.Drawing.Point(12, 258);
            this.lblCad.Name = "lblCad";
            this.lblCad.Text = "CAD:";
            this.cboCad.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCad.Location = new System.Drawing.Point(120, 255);
            this.cboCad.Name = "cboCad";
            this.cboCad.Size = new System.Drawing.Size(200, 20);
            this.cboCad.TabIndex = 9;
            // ボタン
            this.btnOk.Location = new System.Drawing.Point(264, 290);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Location = new System.Drawing.Point(345, 290);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.err.ContainerControl = this;
            // フォーム
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(434, 325);
            this.Controls.Add(this.lblCompanyName);
            this.Controls.Add(this.txtCompanyName);
            this.Controls.Add(this.lblCompanyAddress);
            this.Controls.Add(this.txtCompanyAddress);
            this.Controls.Add(this.lblCompanyPhone);
            this.Controls.Add(this.txtCompanyPhone);
            this.Controls.Add(this.lblCompanyUrl);
            this.Controls.Add(this.txtCompanyUrl);
            this.Controls.Add(this.lblUser);
            this.Controls.Add(this.txtUser);
            this.Controls.Add(this.lblOfficeInfo);
            this.Controls.Add(this.txtOfficeInfo);
            this.Controls.Add(this.lblArchitectInfo);
            this.Controls.Add(this.txtArchitectInfo);
            this.Controls.Add(this.lblJobFolder);
            this.Controls.Add(this.txtJobFolder);
            this.Controls.Add(this.btnJobFolder);
            this.Controls.Add(this.lblDrawingFrameFolder);
            this.Controls.Add(this.txtDrawingFrameFolder);
            this.Controls.Add(this.btnDrawingFrameFolder);
            this.Controls.Add(this.lblCad);
            this.Controls.Add(this.cboCad);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmConfig";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lblCompanyName;
        private System.Windows.Forms.TextBox txtCompanyName;
        private System.Windows.Forms.Label lblCompanyAddress;
        private System.Windows.Forms.TextBox txtCompanyAddress;
        private System.Windows.Forms.Label lblCompanyPhone;
        private System.Windows.Forms.TextBox txtCompanyPhone;
        private System.Windows.Forms.Label lblCompanyUrl;
        private System.Windows.Forms.TextBox txtCompanyUrl;
        private System.Windows.Forms.Label lblUser;
        private System.Windows.Forms.TextBox txtUser;
        private System.Windows.Forms.Label lblOfficeInfo;
        private System.Windows.Forms.TextBox txtOfficeInfo;
        private System.Windows.Forms.Label lblArchitectInfo;
        private System.Windows.Forms.TextBox txtArchitectInfo;
        private System.Windows.Forms.Label lblJobFolder;
        private System.Windows.Forms.TextBox txtJobFolder;
        private System.Windows.Forms.Button btnJobFolder;
        private System.Windows.Forms.Label lblDrawingFrameFolder;
        private System.Windows.Forms.TextBox txtDrawingFrameFolder;
        private System.Windows.Forms.Button btnDrawingFrameFolder;
        private System.Windows.Forms.Label lblCad;
        private System.Windows.Forms.ComboBox cboCad;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.FolderBrowserDialog fbd;
        private System.Windows.Forms.ErrorProvider err;
    }
}
