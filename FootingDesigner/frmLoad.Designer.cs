namespace FootingDesigner
{
    public partial class frmLoad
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
            this.tab = new System.Windows.Forms.TabControl();
            this.tabDead = new System.Windows.Forms.TabPage();
            this.tabLive = new System.Windows.Forms.TabPage();
            this.tabSnow = new System.Windows.Forms.TabPage();
            this.dgvDead = new System.Windows.Forms.DataGridView();
            this.dgvLive = new System.Windows.Forms.DataGridView();
            this.dgvSnow = new System.Windows.Forms.DataGridView();
            this.cboDeadItem = new System.Windows.Forms.ComboBox();
            this.btnAddDeadItem = new System.Windows.Forms.Button();
            this.cboLiveItem = new System.Windows.Forms.ComboBox();
            this.btnSetLiveItem = new System.Windows.Forms.Button();
            this.btnTemplate = new System.Windows.Forms.Button();
            this.lblMessage = new System.Windows.Forms.Label();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvDead)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLive)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSnow)).BeginInit();
            this.tab.SuspendLayout();
            this.tabDead.SuspendLayout();
            this.tabLive.SuspendLayout();
            this.tabSnow.SuspendLayout();
            this.SuspendLayout();
            // タブ
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.tab.Controls.Add(this.tabDead);
            this.tab.Controls.Add(this.tabLive);
            this.tab.Controls.Add(this.tabSnow);
            this.tab.Location = new System.Drawing.Point(8, 8);
            this.tab.Name = "tab";
            this.tab.Size = new System.Drawing.Size(688, 400);
            this.tabDead.Controls.Add(this.dgvDead);
            this.tabDead.Controls.Add(this.cboDeadItem);
            this.tabDead.Controls.Add(this.btnAddDeadItem);
            this.tabDead.Name = "tabDead";
            this.tabDead.Text = "固定荷重";
            this.tabLive.Controls.Add(this.dgvLive);
            this.tabLive.Controls.Add(this.cboLiveItem);
            this.tabLive.Controls.Add(this.btnSetLiveItem);
            this.tabLive.Name = "tabLive";
            this.tabLive.Text = "積載荷重";
            this.tabSnow.Controls.Add(this.dgvSnow);
            this.tabSnow.Name = "tabSnow";
            this.tabSnow.Text = "積雪荷重";
            // 固定荷重
            this.dgvDead.Location = new System.Drawing.Point(6, 6);
            this.dgvDead.Name = "dgvDead";
            this.dgvDead.Size = new System.Drawing.Size(668, 330);
            this.dgvDead.CurrentCellChanged += new System.EventHandler(this.dgvDead_CurrentCellChanged);
            this.dgvDead.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.cboDeadItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDeadItem.Location = new System.Drawing.Point(6, 344);
            this.cboDeadItem.Name = "cboDeadItem";
            this.cboDeadItem.Size = new System.Drawing.Size(260, 20);
            this.btnAddDeadItem.Location = new System.Drawing.Point(272, 342);
            this.btnAddDeadItem.Name = "btnAddDeadItem";
            this.btnAddDeadItem.Size = new System.Drawing.Size(120, 23);
            this.btnAddDeadItem.Text = "内訳に追加";
            this.btnAddDeadItem.Click += new System.EventHandler(this.btnAddDeadItem_Click);
            // 積載荷重
            this.dgvLive.Location = new System.Drawing.Point(6, 6);
            this.dgvLive.Name = "dgvLive";
            this.dgvLive.Size = new System.Drawing.Size(668, 330);
            this.dgvLive.CurrentCellChanged += new System.EventHandler(this.dgvLive_CurrentCellChanged);
            this.dgvLive.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            this.cboLiveItem.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLiveItem.Location = new System.Drawing.Point(6, 344);
            this.cboLiveItem.Name = "cboLiveItem";
            this.cboLiveItem.Size = new System.Drawing.Size(260, 20);
            this.btnSetLiveItem.Location = new System.Drawing.Point(272, 342);
            this.btnSetLiveItem.Name = "btnSetLiveItem";
            this.btnSetLiveItem.Size = new System.Drawing.Size(120, 23);
            this.btnSetLiveItem.Text = "用途を設定";
            this.btnSetLiveItem.Click += new System.EventHandler(this.btnSetLiveItem_Click);
            // 積雪荷重
            this.dgvSnow.Location = new System.Drawing.Point(6, 6);
            this.dgvSnow.Name = "dgvSnow";
            this.dgvSnow.Size = new System.Drawing.Size(668, 360);
            this.dgvSnow.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgv_DataError);
            // ボタン・メッセージ
            this.btnTemplate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.btnTemplate.Location = new System.Drawing.Point(8, 416);
            this.btnTemplate.Name = "btnTemplate";
            this.btnTemplate.Size = new System.Drawing.Size(100, 23);
            this.btnTemplate.Text = "標準荷重";
            this.btnTemplate.Click += new System.EventHandler(this.btnTemplate_Click);
            this.lblMessage.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.lblMessage.ForeColor = System.Drawing.Color.Red;
            this.lblMessage.Location = new System.Drawing.Point(116, 421);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(400, 18);
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOk.Location = new System.Drawing.Point(540, 416);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "OK";
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.Location = new System.Drawing.Point(621, 416);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // フォーム
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(704, 447);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.btnTemplate);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmLoad";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(this.frmLoad_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvDead)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvLive)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSnow)).EndInit();
            this.tab.ResumeLayout(false);
            this.tabDead.ResumeLayout(false);
            this.tabLive.ResumeLayout(false);
            this.tabSnow.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tabDead;
        private System.Windows.Forms.TabPage tabLive;
        private System.Windows.Forms.TabPage tabSnow;
        private System.Windows.Forms.DataGridView dgvDead;
        private System.Windows.Forms.DataGridView dgvLive;
        private System.Windows.Forms.DataGridView dgvSnow;
        private System.Windows.Forms.ComboBox cboDeadItem;
        private System.Windows.Forms.Button btnAddDeadItem;
        private System.Windows.Forms.ComboBox cboLiveItem;
        private System.Windows.Forms.Button btnSetLiveItem;
        private System.Windows.Forms.Button btnTemplate;
        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
    }
}
