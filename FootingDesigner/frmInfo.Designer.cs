namespace FootingDesigner
{
    public partial class frmInfo : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmInfo));
            this.sts = new System.Windows.Forms.StatusStrip();
            this.sl = new System.Windows.Forms.ToolStripStatusLabel();
            this.mnu = new System.Windows.Forms.MenuStrip();
            this.mnuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuOverWrite = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSep0 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuCancel = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuHelp = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuManual = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.err = new System.Windows.Forms.ErrorProvider(this.components);
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.ofd = new System.Windows.Forms.OpenFileDialog();
            this.sfd = new System.Windows.Forms.SaveFileDialog();
            this.tab = new System.Windows.Forms.TabControl();
            this.tab0 = new System.Windows.Forms.TabPage();

            // 管理情報タブ
            this.lblDate = new System.Windows.Forms.Label();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.lblJobTitle = new System.Windows.Forms.Label();
            this.txtJobTitle = new System.Windows.Forms.TextBox();
            this.lblBuildAddress = new System.Windows.Forms.Label();
            this.txtBuildAddress = new System.Windows.Forms.TextBox();
            this.lblClient = new System.Windows.Forms.Label();
            this.txtClient = new System.Windows.Forms.TextBox();
            this.lblCompany = new System.Windows.Forms.Label();
            this.txtCompany = new System.Windows.Forms.TextBox();
            this.lblStaff = new System.Windows.Forms.Label();
            this.txtStaff = new System.Windows.Forms.TextBox();
            this.lblOffice = new System.Windows.Forms.Label();
            this.txtOffice = new System.Windows.Forms.TextBox();
            this.lblArchitect = new System.Windows.Forms.Label();
            this.txtArchitect = new System.Windows.Forms.TextBox();
            this.lblTitle = new System.Windows.Forms.Label();
            this.txtTitle = new System.Windows.Forms.TextBox();
            this.lblDrawingArea = new System.Windows.Forms.Label();
            this.txtX = new System.Windows.Forms.TextBox();
            this.lblMulti = new System.Windows.Forms.Label();
            this.txtY = new System.Windows.Forms.TextBox();
            this.lblGridPitch = new System.Windows.Forms.Label();

            this.cboGridPitch = new System.Windows.Forms.ComboBox();
            this.lblMemo = new System.Windows.Forms.Label();
            this.txtMemo = new System.Windows.Forms.TextBox();

            this.tab1 = new System.Windows.Forms.TabPage();

            // 建物情報タブ
            this.lblConstruction = new System.Windows.Forms.Label();
            this.txtConstruction = new System.Windows.Forms.TextBox();
            this.lblStructure = new System.Windows.Forms.Label();
            this.cboStructure = new System.Windows.Forms.ComboBox();
            this.lblBuildSize = new System.Windows.Forms.Label();
            this.cboBuildSize = new System.Windows.Forms.ComboBox();
            this.chkHasPentHouse = new System.Windows.Forms.CheckBox();
            this.lblBuildRegion = new System.Windows.Forms.Label();
            this.cboBuildRegion = new System.Windows.Forms.ComboBox();
            this.lblFireProof = new System.Windows.Forms.Label();
            this.cboFireProof = new System.Windows.Forms.ComboBox();
            this.lblQuakeZoneCoef = new System.Windows.Forms.Label();
            this.cboQuakeZoneCoef = new System.Windows.Forms.ComboBox();
            this.lblRoughness = new System.Windows.Forms.Label();
            this.cboRoughness = new System.Windows.Forms.ComboBox();
            this.lblWindSpeed = new System.Windows.Forms.Label();
            this.cboWindSpeed = new System.Windows.Forms.ComboBox();
            this.lblMaxHeight = new System.Windows.Forms.Label();
            this.txtMaxHeight = new System.Windows.Forms.TextBox();
            this.lblEaveHeight = new System.Windows.Forms.Label();
            this.txtEaveHeight = new System.Windows.Forms.TextBox();
            this.lblFloorHeight5 = new System.Windows.Forms.Label();
            this.txtFloorHeight5 = new System.Windows.Forms.TextBox();
            this.lblFloorHeight4 = new System.Windows.Forms.Label();
            this.txtFloorHeight4 = new System.Windows.Forms.TextBox();
            this.lblFloorHeight3 = new System.Windows.Forms.Label();
            this.txtFloorHeight3 = new System.Windows.Forms.TextBox();
            this.lblFloorHeight2 = new System.Windows.Forms.Label();
            this.txtFloorHeight2 = new System.Windows.Forms.TextBox();
            this.lblFloorHeight1 = new System.Windows.Forms.Label();
            this.txtFloorHeight1 = new System.Windows.Forms.TextBox();
            this.lblFloorLevel = new System.Windows.Forms.Label();
            this.txtFloorLevel = new System.Windows.Forms.TextBox();
            this.lblTotalArea = new System.Windows.Forms.Label();
            this.txtTotalArea = new System.Windows.Forms.TextBox();
            this.lblWallHeight = new System.Windows.Forms.Label();
            this.txtWallHeight = new System.Windows.Forms.TextBox();
            this.lblInflection = new System.Windows.Forms.Label();
            this.txtInflection = new System.Windows.Forms.TextBox();
            this.lblHorizontalForce = new System.Windows.Forms.Label();
            this.fg = new SYRALIO.FlexGridEx();
            this.lblBuildSpec = new System.Windows.Forms.Label();
            this.cboBuildSpec = new System.Windows.Forms.ComboBox();
            this.lblSnowSpec = new System.Windows.Forms.Label();
            this.cboSnowSpec = new System.Windows.Forms.ComboBox();
            this.grpSep = new System.Windows.Forms.GroupBox();
            this.lblSoilType = new System.Windows.Forms.Label();
            this.cboSoilType = new System.Windows.Forms.ComboBox();
            this.lblFootingType = new System.Windows.Forms.Label();
            this.cboFootingType = new System.Windows.Forms.ComboBox();
            this.lblSoilCapacity = new System.Windows.Forms.Label();
            this.txtSoilCapacity = new System.Windows.Forms.TextBox();
            this.lblFootingHeight = new System.Windows.Forms.Label();
            this.txtFootingHeight = new System.Windows.Forms.TextBox();
            this.lblFootingDepth = new System.Windows.Forms.Label();
            this.txtFootingDepth = new System.Windows.Forms.TextBox();
            this.lblSlabLevel = new System.Windows.Forms.Label();
            this.txtSlabLevel = new System.Windows.Forms.TextBox();
            this.lblSlabThickness = new System.Windows.Forms.Label();
            this.txtSlabThickness = new System.Windows.Forms.TextBox();
            this.lblBaseThickness = new System.Windows.Forms.Label();
            this.txtBaseThickness = new System.Windows.Forms.TextBox();
            this.chkHasStirrupHook = new System.Windows.Forms.CheckBox();
            this.chkHasBaseBarHook = new System.Windows.Forms.CheckBox();
            this.lblFc = new System.Windows.Forms.Label();
            this.txtFc = new System.Windows.Forms.TextBox();
            this.lblFtlSmall = new System.Windows.Forms.Label();
            this.txtFtlSmall = new System.Windows.Forms.TextBox();
            this.lblFtsSmall = new System.Windows.Forms.Label();
            this.txtFtsSmall = new System.Windows.Forms.TextBox();
            this.lblFtlLarge = new System.Windows.Forms.Label();
            this.txtFtlLarge = new System.Windows.Forms.TextBox();
            this.lblFtsLarge = new System.Windows.Forms.Label();
            this.txtFtsLarge = new System.Windows.Forms.TextBox();
            this.tab2 = new System.Windows.Forms.TabPage();
            this.lblPolicy = new System.Windows.Forms.Label();
            this.txtPolicy = new System.Windows.Forms.TextBox();
            this.mnu.SuspendLayout();
            this.sts.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).BeginInit();
            this.tab.SuspendLayout();
            this.tab0.SuspendLayout();
            this.tab1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).BeginInit();
            this.tab2.SuspendLayout();
            this.SuspendLayout();

            // ステータスストリップ
            this.sts.BackColor = System.Drawing.Color.OldLace;
            this.sts.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.sl });
            this.sts.Location = new System.Drawing.Point(0, 539);
            this.sts.Name = "sts";
            this.sts.Size = new System.Drawing.Size(664, 22);
            this.sts.SizingGrip = false;
            this.sts.TabIndex = 1;
            this.sts.Text = "statusStrip1";

            // ステータスラベル
            this.sl.Name = "sl";
            this.sl.Size = new System.Drawing.Size(0, 17);

            // メニュー
            this.mnu.BackColor = System.Drawing.Color.OldLace;
            this.mnu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuFile, this.mnuHelp });
            this.mnu.Location = new System.Drawing.Point(0, 0);
            this.mnu.Name = "mnu";
            this.mnu.Size = new System.Drawing.Size(664, 24);
            this.mnu.TabIndex = 3;
            this.mnu.Text = "menuStrip1";

            this.mnuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.mnuOpen, this.mnuSave, this.mnuOverWrite, this.mnuSep0, this.mnuClose, this.mnuCancel });
            this.mnuFile.ForeColor = System.Drawing.Color.Chocolate;
            this.mnuFile.Name = "mnuFile";
            this.mnuFile.Size = new System.Drawing.Size(57, 20);
            this.mnuFile.Text = "ﾌｧｲﾙ(&F)";

            this.mnuOpen.Name = "mnuOpen";
            this.mnuOpen.Size = new System.Drawing.Size(151, 22);
            this.mnuOpen.Text = "開く";

            this.mnuSave.Name = "mnuSave";
            this.mnuSave.Size = new System.Drawing.Size(151, 22);
            this.mnuSave.Text = "保存";

            this.mnuOverWrite.Name = "mnuOverWrite";
            this.mnuOverWrite.Size = new System.Drawing.Size(151, 22);
            this.mnuOverWrite.Text = "上書き";

            this.mnuSep0.Name = "mnuSep0";
            this.mnuSep0.Size = new System.Drawing.Size(148, 6);

            this.mnuClose.Name = "mnuClose";
            this.mnuClose.Size = new System.Drawing.Size(151, 22);
            this.mnuClose.Text = "保存して閉じる";

            this.mnuCancel.Name = "mnuCancel";
            this.mnuCancel.Size = new System.Drawing.Size(151, 22);
            this.mnuCancel.Text = "ｷｬﾝｾﾙして閉じる";

            this.mnuHelp.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] { this.mnuManual, this.mnuVersion });
            this.mnuHelp.ForeColor = System.Drawing.Color.Chocolate;
            this.mnuHelp.Name = "mnuHelp";
            this.mnuHelp.Size = new System.Drawing.Size(60, 20);
            this.mnuHelp.Text = "ﾍﾙﾌﾟ(&H)";

            this.mnuManual.Name = "mnuManual";
            this.mnuManual.Size = new System.Drawing.Size(140, 22);
            this.mnuManual.Text = "ﾏﾆｭｱﾙ";

            this.mnuVersion.Name = "mnuVersion";
            this.mnuVersion.Size = new System.Drawing.Size(140, 22);
            this.mnuVersion.Text = "ﾊﾞｰｼﾞｮﾝ情報";

            // エラープロバイダ
            this.err.ContainerControl = this;

            // ボタン：ＯＫ
            this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnOk.BackColor = System.Drawing.Color.OldLace;
            this.btnOk.Location = new System.Drawing.Point(529, 502);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(60, 25);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = false;

            // ボタン：ｷｬﾝｾﾙ
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
            this.btnCancel.BackColor = System.Drawing.Color.OldLace;
            this.btnCancel.Location = new System.Drawing.Point(594, 502);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(60, 25);
            this.btnCancel.TabIndex = 0;
            this.btnCancel.Text = "ｷｬﾝｾﾙ";
            this.btnCancel.UseVisualStyleBackColor = false;

            // タブ
            this.tab.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));

            this.tab.Controls.Add(this.tab0);
            this.tab.Controls.Add(this.tab1);
            this.tab.Controls.Add(this.tab2);
            this.tab.Location = new System.Drawing.Point(5, 30);
            this.tab.Name = "tab";
            this.tab.SelectedIndex = 0;
            this.tab.Size = new System.Drawing.Size(655, 465);
            this.tab.TabIndex = 2;

            // 管理情報タブ
            this.tab0.BackColor = System.Drawing.Color.OldLace;
            this.tab0.Controls.Add(this.txtMemo);
            this.tab0.Controls.Add(this.lblMemo);
            this.tab0.Controls.Add(this.cboGridPitch);
            this.tab0.Controls.Add(this.lblGridPitch);
            this.tab0.Controls.Add(this.txtY);
            this.tab0.Controls.Add(this.lblMulti);
            this.tab0.Controls.Add(this.txtX);
            this.tab0.Controls.Add(this.lblDrawingArea);
            this.tab0.Controls.Add(this.txtTitle);
            this.tab0.Controls.Add(this.lblTitle);
            this.tab0.Controls.Add(this.txtArchitect);
            this.tab0.Controls.Add(this.lblArchitect);
            this.tab0.Controls.Add(this.txtOffice);
            this.tab0.Controls.Add(this.lblOffice);
            this.tab0.Controls.Add(this.txtStaff);
            this.tab0.Controls.Add(this.lblStaff);
            this.tab0.Controls.Add(this.txtCompany);
            this.tab0.Controls.Add(this.lblCompany);
            this.tab0.Controls.Add(this.txtClient);
            this.tab0.Controls.Add(this.lblClient);
            this.tab0.Controls.Add(this.txtBuildAddress);
            this.tab0.Controls.Add(this.lblBuildAddress);
            this.tab0.Controls.Add(this.txtJobTitle);
            this.tab0.Controls.Add(this.lblJobTitle);
            this.tab0.Controls.Add(this.dtpDate);
            this.tab0.Controls.Add(this.lblDate);
            this.tab0.Location = new System.Drawing.Point(4, 22);
            this.tab0.Name = "tab0";
            this.tab0.Padding = new System.Windows.Forms.Padding(3);
            this.tab0.Size = new System.Drawing.Size(647, 439);
            this.tab0.TabIndex = 0;
            this.tab0.Text = "管理情報";

            // 日付
            this.lblDate.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblDate.Location = new System.Drawing.Point(10, 15);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(100, 20);
            this.lblDate.TabIndex = 13;
            this.lblDate.Text = "日付:";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.dtpDate.Location = new System.Drawing.Point(110, 15);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.Size = new System.Drawing.Size(200, 19);
            this.dtpDate.TabIndex = 0;

            // 物件名
            this.lblJobTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblJobTitle.Location = new System.Drawing.Point(10, 40);
            this.lblJobTitle.Name = "lblJobTitle";
            this.lblJobTitle.Size = new System.Drawing.Size(100, 20);
            this.lblJobTitle.TabIndex = 14;
            this.lblJobTitle.Text = "物件名:";
            this.lblJobTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtJobTitle.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtJobTitle.Location = new System.Drawing.Point(110, 40);
            this.txtJobTitle.Name = "txtJobTitle";
            this.txtJobTitle.Size = new System.Drawing.Size(200, 19);
            this.txtJobTitle.TabIndex = 1;

            // 建設地住所
            this.lblBuildAddress.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblBuildAddress.Location = new System.Drawing.Point(10, 65);
            this.lblBuildAddress.Name = "lblBuildAddress";
            this.lblBuildAddress.Size = new System.Drawing.Size(100, 20);
            this.lblBuildAddress.TabIndex = 16;
            this.lblBuildAddress.Text = "建設地住所:";
            this.lblBuildAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtBuildAddress.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtBuildAddress.Location = new System.Drawing.Point(110, 65);
            this.txtBuildAddress.Name = "txtBuildAddress";
            this.txtBuildAddress.Size = new System.Drawing.Size(510, 19);
            this.txtBuildAddress.TabIndex = 3;

            // 建設主
            this.lblClient.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblClient.Location = new System.Drawing.Point(320, 40);
            this.lblClient.Name = "lblClient";
            this.lblClient.Size = new System.Drawing.Size(100, 20);
            this.lblClient.TabIndex = 15;
            this.lblClient.Text = "建設主:";
            this.lblClient.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtClient.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtClient.Location = new System.Drawing.Point(420, 40);
            this.txtClient.Name = "txtClient";
            this.txtClient.Size = new System.Drawing.Size(200, 19);
            this.txtClient.TabIndex = 2;

            // 会社名
            this.lblCompany.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblCompany.Location = new System.Drawing.Point(10, 90);
            this.lblCompany.Name = "lblCompany";
            this.lblCompany.Size = new System.Drawing.Size(100, 20);
            this.lblCompany.TabIndex = 17;
            this.lblCompany.Text = "会社名:";
            this.lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtCompany.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtCompany.Location = new System.Drawing.Point(110, 90);
            this.txtCompany.Name = "txtCompany";
            this.txtCompany.Size = new System.Drawing.Size(200, 19);
            this.txtCompany.TabIndex = 4;

            // 設計者
            this.lblStaff.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblStaff.Location = new System.Drawing.Point(10, 115);
            this.lblStaff.Name = "lblStaff";
            this.lblStaff.Size = new System.Drawing.Size(100, 20);
            this.lblStaff.TabIndex = 19;
            this.lblStaff.Text = "設計者:";
            this.lblStaff.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtStaff.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtStaff.Location = new System.Drawing.Point(110, 115);
            this.txtStaff.Name = "txtStaff";
            this.txtStaff.Size = new System.Drawing.Size(200, 19);
            this.txtStaff.TabIndex = 6;

            // 事務所登録No
            this.lblOffice.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblOffice.Location = new System.Drawing.Point(320, 90);
            this.lblOffice.Name = "lblOffice";
            this.lblOffice.Size = new System.Drawing.Size(100, 20);
            this.lblOffice.TabIndex = 18;
            this.lblOffice.Text = "事務所登録No:";
            this.lblOffice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtOffice.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtOffice.Location = new System.Drawing.Point(420, 90);
            this.txtOffice.Name = "txtOffice";
            this.txtOffice.Size = new System.Drawing.Size(200, 19);
            this.txtOffice.TabIndex = 5;

            // 管理建築士No
            this.lblArchitect.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblArchitect.Location = new System.Drawing.Point(320, 115);
            this.lblArchitect.Name = "lblArchitect";
            this.lblArchitect.Size = new System.Drawing.Size(100, 20);
            this.lblArchitect.TabIndex = 20;
            this.lblArchitect.Text = "管理建築士No:";
            this.lblArchitect.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtArchitect.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtArchitect.Location = new System.Drawing.Point(420, 115);
            this.txtArchitect.Name = "txtArchitect";
            this.txtArchitect.Size = new System.Drawing.Size(200, 19);
            this.txtArchitect.TabIndex = 7;

            // 構造計算書タイトル
            this.lblTitle.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblTitle.Location = new System.Drawing.Point(10, 140);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(100, 20);
            this.lblTitle.TabIndex = 21;
            this.lblTitle.Text = "構造計算書ﾀｲﾄﾙ:";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtTitle.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtTitle.Location = new System.Drawing.Point(110, 140);
            this.txtTitle.Name = "txtTitle";
            this.txtTitle.Size = new System.Drawing.Size(510, 19);
            this.txtTitle.TabIndex = 8;

            // 描画エリア
            this.lblDrawingArea.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblDrawingArea.Location = new System.Drawing.Point(10, 165);
            this.lblDrawingArea.Name = "lblDrawingArea";
            this.lblDrawingArea.Size = new System.Drawing.Size(100, 20);
            this.lblDrawingArea.TabIndex = 22;
            this.lblDrawingArea.Text = "描画ｴﾘｱ(横x縦):";
            this.lblDrawingArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtX.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtX.Location = new System.Drawing.Point(110, 165);
            this.txtX.Name = "txtX";
            this.txtX.Size = new System.Drawing.Size(85, 19);
            this.txtX.TabIndex = 9;

            this.lblMulti.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblMulti.Location = new System.Drawing.Point(195, 165);
            this.lblMulti.Name = "lblMulti";
            this.lblMulti.Size = new System.Drawing.Size(25, 20);
            this.lblMulti.TabIndex = 23;
            this.lblMulti.Text = "×";
            this.lblMulti.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

            this.txtY.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtY.Location = new System.Drawing.Point(220, 165);
            this.txtY.Name = "txtY";
            this.txtY.Size = new System.Drawing.Size(85, 19);
            this.txtY.TabIndex = 10;

            // 基本グリッド
            this.lblGridPitch.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblGridPitch.Location = new System.Drawing.Point(315, 165);
            this.lblGridPitch.Name = "lblGridPitch";
            this.lblGridPitch.Size = new System.Drawing.Size(100, 20);
            this.lblGridPitch.TabIndex = 24;
            this.lblGridPitch.Text = "基本ｸﾞﾘｯﾄﾞ(mm):";
            this.lblGridPitch.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboGridPitch.FormattingEnabled = true;
            this.cboGridPitch.Items.AddRange(new object[] { "455", "500" });
            this.cboGridPitch.Location = new System.Drawing.Point(420, 165);
            this.cboGridPitch.Name = "cboGridPitch";
            this.cboGridPitch.Size = new System.Drawing.Size(85, 20);
            this.cboGridPitch.TabIndex = 11;

            // 備考
            this.lblMemo.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblMemo.Location = new System.Drawing.Point(10, 190);
            this.lblMemo.Name = "lblMemo";
            this.lblMemo.Size = new System.Drawing.Size(100, 20);
            this.lblMemo.TabIndex = 25;
            this.lblMemo.Text = "備考:";
            this.lblMemo.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtMemo.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtMemo.Location = new System.Drawing.Point(110, 190);
            this.txtMemo.Multiline = true;
            this.txtMemo.Name = "txtMemo";
            this.txtMemo.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtMemo.Size = new System.Drawing.Size(510, 100);
            this.txtMemo.TabIndex = 12;

            // 建物情報タブ
            this.tab1.BackColor = System.Drawing.Color.OldLace;
            this.tab1.Controls.Add(this.txtFtsLarge);
            this.tab1.Controls.Add(this.lblFtsLarge);
            this.tab1.Controls.Add(this.txtFtlLarge);
            this.tab1.Controls.Add(this.lblFtlLarge);
            this.tab1.Controls.Add(this.txtFtsSmall);
            this.tab1.Controls.Add(this.lblFtsSmall);
            this.tab1.Controls.Add(this.txtFtlSmall);
            this.tab1.Controls.Add(this.lblFtlSmall);
            this.tab1.Controls.Add(this.txtFc);
            this.tab1.Controls.Add(this.lblFc);
            this.tab1.Controls.Add(this.chkHasBaseBarHook);
            this.tab1.Controls.Add(this.chkHasStirrupHook);
            this.tab1.Controls.Add(this.txtBaseThickness);
            this.tab1.Controls.Add(this.lblBaseThickness);
            this.tab1.Controls.Add(this.txtSlabThickness);
            this.tab1.Controls.Add(this.lblSlabThickness);
            this.tab1.Controls.Add(this.txtSlabLevel);
            this.tab1.Controls.Add(this.lblSlabLevel);
            this.tab1.Controls.Add(this.txtFootingDepth);
            this.tab1.Controls.Add(this.lblFootingDepth);
            this.tab1.Controls.Add(this.txtFootingHeight);
            this.tab1.Controls.Add(this.lblFootingHeight);
            this.tab1.Controls.Add(this.txtSoilCapacity);
            this.tab1.Controls.Add(this.lblSoilCapacity);
            this.tab1.Controls.Add(this.cboFootingType);
            this.tab1.Controls.Add(this.lblFootingType);
            this.tab1.Controls.Add(this.cboSoilType);
            this.tab1.Controls.Add(this.lblSoilType);
            this.tab1.Controls.Add(this.grpSep);
            this.tab1.Controls.Add(this.cboSnowSpec);
            this.tab1.Controls.Add(this.lblSnowSpec);
            this.tab1.Controls.Add(this.cboBuildSpec);
            this.tab1.Controls.Add(this.lblBuildSpec);
            this.tab1.Controls.Add(this.fg);
            this.tab1.Controls.Add(this.lblHorizontalForce);
            this.tab1.Controls.Add(this.txtInflection);
            this.tab1.Controls.Add(this.lblInflection);
            this.tab1.Controls.Add(this.txtWallHeight);
            this.tab1.Controls.Add(this.lblWallHeight);
            this.tab1.Controls.Add(this.txtTotalArea);
            this.tab1.Controls.Add(this.lblTotalArea);
            this.tab1.Controls.Add(this.txtFloorLevel);
            this.tab1.Controls.Add(this.lblFloorLevel);
            this.tab1.Controls.Add(this.txtFloorHeight1);
            this.tab1.Controls.Add(this.lblFloorHeight1);
            this.tab1.Controls.Add(this.txtFloorHeight2);
            this.tab1.Controls.Add(this.lblFloorHeight2);
            this.tab1.Controls.Add(this.txtFloorHeight3);
            this.tab1.Controls.Add(this.lblFloorHeight3);
            this.tab1.Controls.Add(this.txtFloorHeight4);
            this.tab1.Controls.Add(this.lblFloorHeight4);
            this.tab1.Controls.Add(this.txtFloorHeight5);
            this.tab1.Controls.Add(this.lblFloorHeight5);
            this.tab1.Controls.Add(this.txtEaveHeight);
            this.tab1.Controls.Add(this.lblEaveHeight);
            this.tab1.Controls.Add(this.txtMaxHeight);
            this.tab1.Controls.Add(this.lblMaxHeight);
            this.tab1.Controls.Add(this.cboWindSpeed);
            this.tab1.Controls.Add(this.lblWindSpeed);
            this.tab1.Controls.Add(this.cboRoughness);
            this.tab1.Controls.Add(this.lblRoughness);
            this.tab1.Controls.Add(this.cboQuakeZoneCoef);
            this.tab1.Controls.Add(this.lblQuakeZoneCoef);
            this.tab1.Controls.Add(this.cboFireProof);
            this.tab1.Controls.Add(this.lblFireProof);
            this.tab1.Controls.Add(this.cboBuildRegion);
            this.tab1.Controls.Add(this.lblBuildRegion);
            this.tab1.Controls.Add(this.chkHasPentHouse);
            this.tab1.Controls.Add(this.cboBuildSize);
            this.tab1.Controls.Add(this.lblBuildSize);
            this.tab1.Controls.Add(this.cboStructure);
            this.tab1.Controls.Add(this.lblStructure);
            this.tab1.Controls.Add(this.txtConstruction);
            this.tab1.Controls.Add(this.lblConstruction);
            this.tab1.Location = new System.Drawing.Point(4, 24);
            this.tab1.Name = "tab1";
            this.tab1.Padding = new System.Windows.Forms.Padding(3);
            this.tab1.Size = new System.Drawing.Size(647, 437);
            this.tab1.TabIndex = 1;
            this.tab1.Text = "建物情報";

            // 工法名
            this.lblConstruction.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblConstruction.Location = new System.Drawing.Point(10, 15);
            this.lblConstruction.Name = "lblConstruction";
            this.lblConstruction.Size = new System.Drawing.Size(90, 20);
            this.lblConstruction.TabIndex = 36;
            this.lblConstruction.Text = "工法名:";
            this.lblConstruction.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtConstruction.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtConstruction.Location = new System.Drawing.Point(100, 15);
            this.txtConstruction.Name = "txtConstruction";
            this.txtConstruction.Size = new System.Drawing.Size(240, 19);
            this.txtConstruction.TabIndex = 0;

            // 構造区分
            this.lblStructure.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblStructure.Location = new System.Drawing.Point(10, 40);
            this.lblStructure.Name = "lblStructure";
            this.lblStructure.Size = new System.Drawing.Size(90, 20);
            this.lblStructure.TabIndex = 37;
            this.lblStructure.Text = "構造区分:";
            this.lblStructure.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboStructure.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboStructure.FormattingEnabled = true;
            this.cboStructure.Items.AddRange(new object[] { "壁構造", "軸組構造", "ｽﾊﾟﾝ表使用" });
            this.cboStructure.Location = new System.Drawing.Point(100, 40);
            this.cboStructure.Name = "cboStructure";
            this.cboStructure.Size = new System.Drawing.Size(70, 20);
            this.cboStructure.TabIndex = 1;

            // 建物階数
            this.lblBuildSize.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblBuildSize.Location = new System.Drawing.Point(10, 65);
            this.lblBuildSize.Name = "lblBuildSize";
            this.lblBuildSize.Size = new System.Drawing.Size(90, 20);
            this.lblBuildSize.TabIndex = 38;
            this.lblBuildSize.Text = "建物階数:";
            this.lblBuildSize.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboBuildSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuildSize.FormattingEnabled = true;
            this.cboBuildSize.Items.AddRange(new object[] { "平屋建て", "２階建て", "３階建て", "４階建て" });
            this.cboBuildSize.Location = new System.Drawing.Point(100, 65);
            this.cboBuildSize.Name = "cboBuildSize";
            this.cboBuildSize.Size = new System.Drawing.Size(70, 20);
            this.cboBuildSize.TabIndex = 2;

            // ﾍﾟﾝﾄﾊｳｽ
            this.chkHasPentHouse.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasPentHouse.Location = new System.Drawing.Point(10, 90);
            this.chkHasPentHouse.Name = "chkHasPentHouse";
            this.chkHasPentHouse.Size = new System.Drawing.Size(108, 20);
            this.chkHasPentHouse.TabIndex = 3;
            this.chkHasPentHouse.Text = "ﾍﾟﾝﾄﾊｳｽ:";
            this.chkHasPentHouse.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasPentHouse.UseVisualStyleBackColor = true;

            // 建設地域
            this.lblBuildRegion.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblBuildRegion.Location = new System.Drawing.Point(10, 115);
            this.lblBuildRegion.Name = "lblBuildRegion";
            this.lblBuildRegion.Size = new System.Drawing.Size(90, 20);
            this.lblBuildRegion.TabIndex = 39;
            this.lblBuildRegion.Text = "建設地域:";
            this.lblBuildRegion.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboBuildRegion.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuildRegion.FormattingEnabled = true;
            this.cboBuildRegion.Items.AddRange(new object[] { "一般地域", "多雪区域" });
            this.cboBuildRegion.Location = new System.Drawing.Point(100, 115);
            this.cboBuildRegion.Name = "cboBuildRegion";
            this.cboBuildRegion.Size = new System.Drawing.Size(70, 20);
            this.cboBuildRegion.TabIndex = 4;

            // 防耐火区分
            this.lblFireProof.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFireProof.Location = new System.Drawing.Point(10, 140);
            this.lblFireProof.Name = "lblFireProof";
            this.lblFireProof.Size = new System.Drawing.Size(90, 20);
            this.lblFireProof.TabIndex = 40;
            this.lblFireProof.Text = "防耐火区分:";
            this.lblFireProof.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboFireProof.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFireProof.FormattingEnabled = true;
            this.cboFireProof.Items.AddRange(new object[] { "準耐火", "耐火" });
            this.cboFireProof.Location = new System.Drawing.Point(100, 140);
            this.cboFireProof.Name = "cboFireProof";
            this.cboFireProof.Size = new System.Drawing.Size(70, 20);
            this.cboFireProof.TabIndex = 5;

            // 地域係数
            this.lblQuakeZoneCoef.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblQuakeZoneCoef.Location = new System.Drawing.Point(10, 165);
            this.lblQuakeZoneCoef.Name = "lblQuakeZoneCoef";
            this.lblQuakeZoneCoef.Size = new System.Drawing.Size(90, 20);
            this.lblQuakeZoneCoef.TabIndex = 41;
            this.lblQuakeZoneCoef.Text = "地域係数:";
            this.lblQuakeZoneCoef.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboQuakeZoneCoef.FormattingEnabled = true;
            this.cboQuakeZoneCoef.Items.AddRange(new object[] { "1.2", "1.0", "0.9", "0.8", "0.7" });
            this.cboQuakeZoneCoef.Location = new System.Drawing.Point(100, 165);
            this.cboQuakeZoneCoef.Name = "cboQuakeZoneCoef";
            this.cboQuakeZoneCoef.Size = new System.Drawing.Size(70, 20);
            this.cboQuakeZoneCoef.TabIndex = 6;

            // 粗度区分
            this.lblRoughness.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblRoughness.Location = new System.Drawing.Point(10, 190);
            this.lblRoughness.Name = "lblRoughness";
            this.lblRoughness.Size = new System.Drawing.Size(90, 20);
            this.lblRoughness.TabIndex = 42;
            this.lblRoughness.Text = "粗度区分:";
            this.lblRoughness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboRoughness.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRoughness.FormattingEnabled = true;
            this.cboRoughness.Items.AddRange(new object[] { "Ⅰ", "Ⅱ", "Ⅲ", "Ⅳ" });
            this.cboRoughness.Location = new System.Drawing.Point(100, 190);
            this.cboRoughness.Name = "cboRoughness";
            this.cboRoughness.Size = new System.Drawing.Size(70, 20);
            this.cboRoughness.TabIndex = 7;

            // 基準風速
            this.lblWindSpeed.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblWindSpeed.Location = new System.Drawing.Point(10, 215);
            this.lblWindSpeed.Name = "lblWindSpeed";
            this.lblWindSpeed.Size = new System.Drawing.Size(90, 20);
            this.lblWindSpeed.TabIndex = 43;
            this.lblWindSpeed.Text = "基準風速(m/s):";
            this.lblWindSpeed.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboWindSpeed.FormattingEnabled = true;
            this.cboWindSpeed.Items.AddRange(new object[] { "30", "32", "34", "36", "38", "40", "42", "44", "46" });
            this.cboWindSpeed.Location = new System.Drawing.Point(100, 215);
            this.cboWindSpeed.Name = "cboWindSpeed";
            this.cboWindSpeed.Size = new System.Drawing.Size(70, 20);
            this.cboWindSpeed.TabIndex = 8;

            // 最高高さ
            this.lblMaxHeight.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblMaxHeight.Location = new System.Drawing.Point(10, 240);
            this.lblMaxHeight.Name = "lblMaxHeight";
            this.lblMaxHeight.Size = new System.Drawing.Size(90, 20);
            this.lblMaxHeight.TabIndex = 44;
            this.lblMaxHeight.Text = "最高高さ(mm):";
            this.lblMaxHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtMaxHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtMaxHeight.Location = new System.Drawing.Point(100, 240);
            this.txtMaxHeight.Name = "txtMaxHeight";
            this.txtMaxHeight.Size = new System.Drawing.Size(70, 19);
            this.txtMaxHeight.TabIndex = 9;

            // 軒高
            this.lblEaveHeight.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblEaveHeight.Location = new System.Drawing.Point(10, 265);
            this.lblEaveHeight.Name = "lblEaveHeight";
            this.lblEaveHeight.Size = new System.Drawing.Size(90, 20);
            this.lblEaveHeight.TabIndex = 45;
            this.lblEaveHeight.Text = "軒高(mm):";
            this.lblEaveHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtEaveHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtEaveHeight.Location = new System.Drawing.Point(100, 265);
            this.txtEaveHeight.Name = "txtEaveHeight";
            this.txtEaveHeight.Size = new System.Drawing.Size(70, 19);
            this.txtEaveHeight.TabIndex = 10;

            // ５階階高
            this.lblFloorHeight5.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFloorHeight5.Location = new System.Drawing.Point(180, 40);
            this.lblFloorHeight5.Name = "lblFloorHeight5";
            this.lblFloorHeight5.Size = new System.Drawing.Size(90, 20);
            this.lblFloorHeight5.TabIndex = 46;
            this.lblFloorHeight5.Text = "５階階高(mm):";
            this.lblFloorHeight5.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFloorHeight5.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFloorHeight5.Location = new System.Drawing.Point(270, 40);
            this.txtFloorHeight5.Name = "txtFloorHeight5";
            this.txtFloorHeight5.Size = new System.Drawing.Size(70, 19);
            this.txtFloorHeight5.TabIndex = 11;

            // ４階階高
            this.lblFloorHeight4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFloorHeight4.Location = new System.Drawing.Point(180, 65);
            this.lblFloorHeight4.Name = "lblFloorHeight4";
            this.lblFloorHeight4.Size = new System.Drawing.Size(90, 20);
            this.lblFloorHeight4.TabIndex = 47;
            this.lblFloorHeight4.Text = "４階階高(mm):";
            this.lblFloorHeight4.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFloorHeight4.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFloorHeight4.Location = new System.Drawing.Point(270, 65);
            this.txtFloorHeight4.Name = "txtFloorHeight4";
            this.txtFloorHeight4.Size = new System.Drawing.Size(70, 19);
            this.txtFloorHeight4.TabIndex = 12;

            // ３階階高
            this.lblFloorHeight3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFloorHeight3.Location = new System.Drawing.Point(180, 90);
            this.lblFloorHeight3.Name = "lblFloorHeight3";
            this.lblFloorHeight3.Size = new System.Drawing.Size(90, 20);
            this.lblFloorHeight3.TabIndex = 48;
            this.lblFloorHeight3.Text = "３階階高(mm):";
            this.lblFloorHeight3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFloorHeight3.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFloorHeight3.Location = new System.Drawing.Point(270, 90);
            this.txtFloorHeight3.Name = "txtFloorHeight3";
            this.txtFloorHeight3.Size = new System.Drawing.Size(70, 19);
            this.txtFloorHeight3.TabIndex = 13;

            // ２階階高
            this.lblFloorHeight2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFloorHeight2.Location = new System.Drawing.Point(180, 115);
            this.lblFloorHeight2.Name = "lblFloorHeight2";
            this.lblFloorHeight2.Size = new System.Drawing.Size(90, 20);
            this.lblFloorHeight2.TabIndex = 49;
            this.lblFloorHeight2.Text = "２階階高(mm):";
            this.lblFloorHeight2.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFloorHeight2.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFloorHeight2.Location = new System.Drawing.Point(270, 115);
            this.txtFloorHeight2.Name = "txtFloorHeight2";
            this.txtFloorHeight2.Size = new System.Drawing.Size(70, 19);
            this.txtFloorHeight2.TabIndex = 14;

            // １階階高
            this.lblFloorHeight1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFloorHeight1.Location = new System.Drawing.Point(180, 140);
            this.lblFloorHeight1.Name = "lblFloorHeight1";
            this.lblFloorHeight1.Size = new System.Drawing.Size(90, 20);
            this.lblFloorHeight1.TabIndex = 50;
            this.lblFloorHeight1.Text = "１階階高(mm):";
            this.lblFloorHeight1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFloorHeight1.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFloorHeight1.Location = new System.Drawing.Point(270, 140);
            this.txtFloorHeight1.Name = "txtFloorHeight1";
            this.txtFloorHeight1.Size = new System.Drawing.Size(70, 19);
            this.txtFloorHeight1.TabIndex = 15;

            // １階床高
            this.lblFloorLevel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFloorLevel.Location = new System.Drawing.Point(180, 165);
            this.lblFloorLevel.Name = "lblFloorLevel";
            this.lblFloorLevel.Size = new System.Drawing.Size(90, 20);
            this.lblFloorLevel.TabIndex = 51;
            this.lblFloorLevel.Text = "１階床高(mm):";
            this.lblFloorLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFloorLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFloorLevel.Location = new System.Drawing.Point(270, 165);
            this.txtFloorLevel.Name = "txtFloorLevel";
            this.txtFloorLevel.Size = new System.Drawing.Size(70, 19);
            this.txtFloorLevel.TabIndex = 16;

            // 延べ面積
            this.lblTotalArea.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblTotalArea.Location = new System.Drawing.Point(180, 190);
            this.lblTotalArea.Name = "lblTotalArea";
            this.lblTotalArea.Size = new System.Drawing.Size(90, 20);
            this.lblTotalArea.TabIndex = 52;
            this.lblTotalArea.Text = "延べ面積(m2):";
            this.lblTotalArea.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtTotalArea.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtTotalArea.Location = new System.Drawing.Point(270, 190);
            this.txtTotalArea.Name = "txtTotalArea";
            this.txtTotalArea.Size = new System.Drawing.Size(70, 19);
            this.txtTotalArea.TabIndex = 17;

            // １階壁高
            this.lblWallHeight.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblWallHeight.Location = new System.Drawing.Point(180, 215);
            this.lblWallHeight.Name = "lblWallHeight";
            this.lblWallHeight.Size = new System.Drawing.Size(90, 20);
            this.lblWallHeight.TabIndex = 53;
            this.lblWallHeight.Text = "１階壁高(mm):";
            this.lblWallHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtWallHeight.Enabled = false;
            this.txtWallHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtWallHeight.Location = new System.Drawing.Point(270, 215);
            this.txtWallHeight.Name = "txtWallHeight";
            this.txtWallHeight.Size = new System.Drawing.Size(70, 19);
            this.txtWallHeight.TabIndex = 18;

            // 半曲点高比
            this.lblInflection.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblInflection.Location = new System.Drawing.Point(180, 240);
            this.lblInflection.Name = "lblInflection";
            this.lblInflection.Size = new System.Drawing.Size(90, 20);
            this.lblInflection.TabIndex = 54;
            this.lblInflection.Text = "半曲点高比:";
            this.lblInflection.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtInflection.Enabled = false;
            this.txtInflection.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtInflection.Location = new System.Drawing.Point(270, 240);
            this.txtInflection.Name = "txtInflection";
            this.txtInflection.Size = new System.Drawing.Size(70, 19);
            this.txtInflection.TabIndex = 19;

            // 地震力及び風圧力
            this.lblHorizontalForce.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblHorizontalForce.Location = new System.Drawing.Point(355, 40);
            this.lblHorizontalForce.Name = "lblHorizontalForce";
            this.lblHorizontalForce.Size = new System.Drawing.Size(110, 20);
            this.lblHorizontalForce.TabIndex = 57;
            this.lblHorizontalForce.Text = "地震力及び風圧力:";
            this.lblHorizontalForce.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.fg.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right));
            this.fg.ColumnInfo = "10,1,0,0,0,-1,Columns:";
            this.fg.Location = new System.Drawing.Point(355, 60);
            this.fg.Name = "fg";
            this.fg.Size = new System.Drawing.Size(285, 152);
            this.fg.TabIndex = 22;

            // 建物仕様
            this.lblBuildSpec.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblBuildSpec.Location = new System.Drawing.Point(355, 215);
            this.lblBuildSpec.Name = "lblBuildSpec";
            this.lblBuildSpec.Size = new System.Drawing.Size(90, 20);
            this.lblBuildSpec.TabIndex = 55;
            this.lblBuildSpec.Text = "建物仕様:";
            this.lblBuildSpec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboBuildSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBuildSpec.Enabled = false;
            this.cboBuildSpec.FormattingEnabled = true;
            this.cboBuildSpec.Items.AddRange(new object[] { "重い・軒庇の出900cm以下", "重い・軒庇の出450cm以下", "軽い・軒庇の出900cm以下", "軽い・軒庇の出450cm以下" });
            this.cboBuildSpec.Location = new System.Drawing.Point(445, 215);
            this.cboBuildSpec.Name = "cboBuildSpec";
            this.cboBuildSpec.Size = new System.Drawing.Size(175, 20);
            this.cboBuildSpec.TabIndex = 20;

            // 積雪仕様
            this.lblSnowSpec.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblSnowSpec.Location = new System.Drawing.Point(355, 240);
            this.lblSnowSpec.Name = "lblSnowSpec";
            this.lblSnowSpec.Size = new System.Drawing.Size(90, 20);
            this.lblSnowSpec.TabIndex = 56;
            this.lblSnowSpec.Text = "積雪仕様:";
            this.lblSnowSpec.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboSnowSpec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSnowSpec.Enabled = false;
            this.cboSnowSpec.FormattingEnabled = true;
            this.cboSnowSpec.Location = new System.Drawing.Point(445, 240);
            this.cboSnowSpec.Name = "cboSnowSpec";
            this.cboSnowSpec.Size = new System.Drawing.Size(175, 20);
            this.cboSnowSpec.TabIndex = 21;

            // 水平線
            this.grpSep.Location = new System.Drawing.Point(10, 295);
            this.grpSep.Name = "grpSep";
            this.grpSep.Size = new System.Drawing.Size(630, 2);
            this.grpSep.TabIndex = 58;
            this.grpSep.TabStop = false;

            // 地盤種別
            this.lblSoilType.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblSoilType.Location = new System.Drawing.Point(10, 310);
            this.lblSoilType.Name = "lblSoilType";
            this.lblSoilType.Size = new System.Drawing.Size(90, 20);
            this.lblSoilType.TabIndex = 59;
            this.lblSoilType.Text = "地盤種別:";
            this.lblSoilType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboSoilType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSoilType.FormattingEnabled = true;
            this.cboSoilType.Items.AddRange(new object[] { "第１種", "第２種", "第３種" });
            this.cboSoilType.Location = new System.Drawing.Point(100, 310);
            this.cboSoilType.Name = "cboSoilType";
            this.cboSoilType.Size = new System.Drawing.Size(70, 20);
            this.cboSoilType.TabIndex = 23;

            // 基礎種別
            this.lblFootingType.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFootingType.Location = new System.Drawing.Point(10, 335);
            this.lblFootingType.Name = "lblFootingType";
            this.lblFootingType.Size = new System.Drawing.Size(90, 20);
            this.lblFootingType.TabIndex = 60;
            this.lblFootingType.Text = "基礎種別:";
            this.lblFootingType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.cboFootingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFootingType.FormattingEnabled = true;
            this.cboFootingType.Items.AddRange(new object[] { "布基礎", "べた基礎" });
            this.cboFootingType.Location = new System.Drawing.Point(100, 335);
            this.cboFootingType.Name = "cboFootingType";
            this.cboFootingType.Size = new System.Drawing.Size(70, 20);
            this.cboFootingType.TabIndex = 24;

            // 地耐力
            this.lblSoilCapacity.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblSoilCapacity.Location = new System.Drawing.Point(10, 360);
            this.lblSoilCapacity.Name = "lblSoilCapacity";
            this.lblSoilCapacity.Size = new System.Drawing.Size(90, 20);
            this.lblSoilCapacity.TabIndex = 61;
            this.lblSoilCapacity.Text = "地耐力(kN/m2):";
            this.lblSoilCapacity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtSoilCapacity.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtSoilCapacity.Location = new System.Drawing.Point(100, 360);
            this.txtSoilCapacity.Name = "txtSoilCapacity";
            this.txtSoilCapacity.Size = new System.Drawing.Size(70, 19);
            this.txtSoilCapacity.TabIndex = 25;

            // 基礎立ち上がり高
            this.lblFootingHeight.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFootingHeight.Location = new System.Drawing.Point(10, 385);
            this.lblFootingHeight.Name = "lblFootingHeight";
            this.lblFootingHeight.Size = new System.Drawing.Size(90, 20);
            this.lblFootingHeight.TabIndex = 62;
            this.lblFootingHeight.Text = "立上り高(mm):";
            this.lblFootingHeight.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFootingHeight.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFootingHeight.Location = new System.Drawing.Point(100, 385);
            this.txtFootingHeight.Name = "txtFootingHeight";
            this.txtFootingHeight.Size = new System.Drawing.Size(70, 19);
            this.txtFootingHeight.TabIndex = 26;

            // 根入深さ
            this.lblFootingDepth.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFootingDepth.Location = new System.Drawing.Point(10, 410);
            this.lblFootingDepth.Name = "lblFootingDepth";
            this.lblFootingDepth.Size = new System.Drawing.Size(90, 20);
            this.lblFootingDepth.TabIndex = 63;
            this.lblFootingDepth.Text = "根入深さ(mm):";
            this.lblFootingDepth.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFootingDepth.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFootingDepth.Location = new System.Drawing.Point(100, 410);
            this.txtFootingDepth.Name = "txtFootingDepth";
            this.txtFootingDepth.Size = new System.Drawing.Size(70, 19);
            this.txtFootingDepth.TabIndex = 27;

            // スラブ天端
            this.lblSlabLevel.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblSlabLevel.Location = new System.Drawing.Point(180, 310);
            this.lblSlabLevel.Name = "lblSlabLevel";
            this.lblSlabLevel.Size = new System.Drawing.Size(90, 20);
            this.lblSlabLevel.TabIndex = 64;
            this.lblSlabLevel.Text = "ｽﾗﾌﾞ天端(mm):";
            this.lblSlabLevel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtSlabLevel.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtSlabLevel.Location = new System.Drawing.Point(270, 310);
            this.txtSlabLevel.Name = "txtSlabLevel";
            this.txtSlabLevel.Size = new System.Drawing.Size(70, 19);
            this.txtSlabLevel.TabIndex = 28;

            // スラブ厚さ
            this.lblSlabThickness.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblSlabThickness.Location = new System.Drawing.Point(180, 335);
            this.lblSlabThickness.Name = "lblSlabThickness";
            this.lblSlabThickness.Size = new System.Drawing.Size(90, 20);
            this.lblSlabThickness.TabIndex = 65;
            this.lblSlabThickness.Text = "ｽﾗﾌﾞ厚(mm):";
            this.lblSlabThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtSlabThickness.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtSlabThickness.Location = new System.Drawing.Point(270, 335);
            this.txtSlabThickness.Name = "txtSlabThickness";
            this.txtSlabThickness.Size = new System.Drawing.Size(70, 19);
            this.txtSlabThickness.TabIndex = 29;

            // ベース厚さ
            this.lblBaseThickness.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblBaseThickness.Location = new System.Drawing.Point(180, 360);
            this.lblBaseThickness.Name = "lblBaseThickness";
            this.lblBaseThickness.Size = new System.Drawing.Size(90, 20);
            this.lblBaseThickness.TabIndex = 66;
            this.lblBaseThickness.Text = "ﾍﾞｰｽ厚(mm):";
            this.lblBaseThickness.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtBaseThickness.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtBaseThickness.Location = new System.Drawing.Point(270, 360);
            this.txtBaseThickness.Name = "txtBaseThickness";
            this.txtBaseThickness.Size = new System.Drawing.Size(70, 19);
            this.txtBaseThickness.TabIndex = 30;

            // STPﾌｯｸ
            this.chkHasStirrupHook.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasStirrupHook.Location = new System.Drawing.Point(180, 385);
            this.chkHasStirrupHook.Name = "chkHasStirrupHook";
            this.chkHasStirrupHook.Size = new System.Drawing.Size(108, 20);
            this.chkHasStirrupHook.TabIndex = 67;
            this.chkHasStirrupHook.Text = "STPﾌｯｸ付き:";
            this.chkHasStirrupHook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasStirrupHook.UseVisualStyleBackColor = true;

            // ﾍﾞｰｽ筋ﾌｯｸ
            this.chkHasBaseBarHook.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasBaseBarHook.Location = new System.Drawing.Point(180, 410);
            this.chkHasBaseBarHook.Name = "chkHasBaseBarHook";
            this.chkHasBaseBarHook.Size = new System.Drawing.Size(108, 20);
            this.chkHasBaseBarHook.TabIndex = 68;
            this.chkHasBaseBarHook.Text = "ﾍﾞｰｽ筋ﾌｯｸ付き:";
            this.chkHasBaseBarHook.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.chkHasBaseBarHook.UseVisualStyleBackColor = true;

            // Fc
            this.lblFc.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFc.Location = new System.Drawing.Point(345, 310);
            this.lblFc.Name = "lblFc";
            this.lblFc.Size = new System.Drawing.Size(240, 20);
            this.lblFc.TabIndex = 69;
            this.lblFc.Text = "ｺﾝｸﾘｰﾄの設計基準強度(N/mm2):";
            this.lblFc.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFc.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFc.Location = new System.Drawing.Point(585, 310);
            this.txtFc.Name = "txtFc";
            this.txtFc.Size = new System.Drawing.Size(50, 19);
            this.txtFc.TabIndex = 31;

            // 鉄筋(～D16)の長期許容引張応力度
            this.lblFtlSmall.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFtlSmall.Location = new System.Drawing.Point(345, 335);
            this.lblFtlSmall.Name = "lblFtlSmall";
            this.lblFtlSmall.Size = new System.Drawing.Size(240, 20);
            this.lblFtlSmall.TabIndex = 70;
            this.lblFtlSmall.Text = "鉄筋(～D16)の長期許容引張応力度(N/mm2):";
            this.lblFtlSmall.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFtlSmall.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFtlSmall.Location = new System.Drawing.Point(585, 335);
            this.txtFtlSmall.Name = "txtFtlSmall";
            this.txtFtlSmall.ReadOnly = true;
            this.txtFtlSmall.Size = new System.Drawing.Size(50, 19);
            this.txtFtlSmall.TabIndex = 32;

            // 鉄筋(～D16)の短期許容引張応力度
            this.lblFtsSmall.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFtsSmall.Location = new System.Drawing.Point(345, 360);
            this.lblFtsSmall.Name = "lblFtsSmall";
            this.lblFtsSmall.Size = new System.Drawing.Size(240, 20);
            this.lblFtsSmall.TabIndex = 71;
            this.lblFtsSmall.Text = "鉄筋(～D16)の短期許容引張応力度(N/mm2):";
            this.lblFtsSmall.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFtsSmall.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFtsSmall.Location = new System.Drawing.Point(585, 360);
            this.txtFtsSmall.Name = "txtFtsSmall";
            this.txtFtsSmall.ReadOnly = true;
            this.txtFtsSmall.Size = new System.Drawing.Size(50, 19);
            this.txtFtsSmall.TabIndex = 33;

            // 鉄筋(D19～)の長期許容引張応力度
            this.lblFtlLarge.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFtlLarge.Location = new System.Drawing.Point(345, 385);
            this.lblFtlLarge.Name = "lblFtlLarge";
            this.lblFtlLarge.Size = new System.Drawing.Size(240, 20);
            this.lblFtlLarge.TabIndex = 72;
            this.lblFtlLarge.Text = "鉄筋(D19～)の長期許容引張応力度(N/mm2):";
            this.lblFtlLarge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFtlLarge.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFtlLarge.Location = new System.Drawing.Point(585, 385);
            this.txtFtlLarge.Name = "txtFtlLarge";
            this.txtFtlLarge.ReadOnly = true;
            this.txtFtlLarge.Size = new System.Drawing.Size(50, 19);
            this.txtFtlLarge.TabIndex = 34;

            // 鉄筋(D19～)の短期許容引張応力度
            this.lblFtsLarge.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, 128);
            this.lblFtsLarge.Location = new System.Drawing.Point(345, 410);
            this.lblFtsLarge.Name = "lblFtsLarge";
            this.lblFtsLarge.Size = new System.Drawing.Size(240, 20);
            this.lblFtsLarge.TabIndex = 73;
            this.lblFtsLarge.Text = "鉄筋(D19～)の短期許容引張応力度(N/mm2):";
            this.lblFtsLarge.TextAlign = System.Drawing.ContentAlignment.MiddleRight;

            this.txtFtsLarge.ImeMode = System.Windows.Forms.ImeMode.Off;
            this.txtFtsLarge.Location = new System.Drawing.Point(585, 410);
            this.txtFtsLarge.Name = "txtFtsLarge";
            this.txtFtsLarge.ReadOnly = true;
            this.txtFtsLarge.Size = new System.Drawing.Size(50, 19);
            this.txtFtsLarge.TabIndex = 35;

            // 設計方針タブ
            this.tab2.BackColor = System.Drawing.Color.OldLace;
            this.tab2.Controls.Add(this.txtPolicy);
            this.tab2.Controls.Add(this.lblPolicy);
            this.tab2.Location = new System.Drawing.Point(4, 24);
            this.tab2.Name = "tab2";
            this.tab2.Size = new System.Drawing.Size(647, 437);
            this.tab2.TabIndex = 2;
            this.tab2.Text = "設計方針";

            // 設計方針
            this.lblPolicy.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.lblPolicy.Location = new System.Drawing.Point(10, 10);
            this.lblPolicy.Name = "lblPolicy";
            this.lblPolicy.Size = new System.Drawing.Size(125, 20);
            this.lblPolicy.TabIndex = 1;
            this.lblPolicy.Text = "設計方針（自由記述）";
            this.lblPolicy.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

            this.txtPolicy.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.txtPolicy.Location = new System.Drawing.Point(10, 35);
            this.txtPolicy.Multiline = true;
            this.txtPolicy.Name = "txtPolicy";
            this.txtPolicy.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtPolicy.Size = new System.Drawing.Size(630, 395);
            this.txtPolicy.TabIndex = 0;

            // フォーム
            this.AcceptButton = this.btnOk;
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.BackColor = System.Drawing.Color.OldLace;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(664, 561);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tab);
            this.Controls.Add(this.sts);
            this.Controls.Add(this.mnu);
            this.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.0F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.ForeColor = System.Drawing.Color.Chocolate;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(5, 30);
            this.MainMenuStrip = this.mnu;
            this.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmInfo";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Load += new System.EventHandler(frmInfo_Load);

            this.sts.ResumeLayout(false);
            this.sts.PerformLayout();
            this.mnu.ResumeLayout(false);
            this.mnu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.err)).EndInit();
            this.tab.ResumeLayout(false);
            this.tab0.ResumeLayout(false);
            this.tab0.PerformLayout();
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.fg)).EndInit();
            this.tab2.ResumeLayout(false);
            this.tab2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
