using SYRALIO;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        #region Windows フォーム デザイナーで生成されたコード

        /// <summary> 

        /// 必要なデザイナ変数です。

        /// </summary>

        /// <summary>

        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を

        /// コード エディタで変更しないでください。

        /// </summary>

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmDesigner));
            mnu = new MenuStrip();
            mnuFile = new ToolStripMenuItem();
            mnuNew = new ToolStripMenuItem();
            mnuOpen = new ToolStripMenuItem();
            mnuOpenXml = new ToolStripMenuItem();
            mnuImport = new ToolStripMenuItem();
            mnuImportCsv = new ToolStripMenuItem();
            mnuImportJdo = new ToolStripMenuItem();
            mnuImportWdo = new ToolStripMenuItem();
            mnuImportBody = new ToolStripMenuItem();
            mnuSave = new ToolStripMenuItem();
            mnuOverWrite = new ToolStripMenuItem();
            mnuPrint = new ToolStripMenuItem();
            mnuGenerateBaseLines = new ToolStripMenuItem();
            mnuInfo = new ToolStripMenuItem();
            mnuLoad = new ToolStripMenuItem();
            mnuSep0 = new ToolStripSeparator();
            mnuLicenseKey = new ToolStripMenuItem();
            mnuConfig = new ToolStripMenuItem();
            mnuParameter = new ToolStripMenuItem();
            mnuSep1 = new ToolStripSeparator();
            mnuRecentFile0 = new ToolStripMenuItem();
            mnuRecentFile1 = new ToolStripMenuItem();
            mnuRecentFile2 = new ToolStripMenuItem();
            mnuSep2 = new ToolStripSeparator();
            mnuQuit = new ToolStripMenuItem();
            mnuView = new ToolStripMenuItem();
            mnuShowAll = new ToolStripMenuItem();
            mnuHideAll = new ToolStripMenuItem();
            mnuSep3 = new ToolStripSeparator();
            mnuShowGrid = new ToolStripMenuItem();
            mnuShowBaseLine = new ToolStripMenuItem();
            mnuShowSubLine = new ToolStripMenuItem();
            mnuShowOutline = new ToolStripMenuItem();
            mnuShowLocation = new ToolStripMenuItem();
            mnuShowLineFooting = new ToolStripMenuItem();
            mnuShowPointFooting = new ToolStripMenuItem();
            mnuShowSlabArea = new ToolStripMenuItem();
            mnuShowSlabBlock = new ToolStripMenuItem();
            mnuShowVentHole = new ToolStripMenuItem();
            mnuShowAnchorBolt = new ToolStripMenuItem();
            mnuShowBody = new ToolStripMenuItem();
            mnuShowText = new ToolStripMenuItem();
            mnuShowCode = new ToolStripMenuItem();
            mnuShowNL = new ToolStripMenuItem();
            mnuShowNS = new ToolStripMenuItem();
            mnuEdit = new ToolStripMenuItem();
            mnuSelectArea = new ToolStripMenuItem();
            mnuAreaMove = new ToolStripMenuItem();
            mnuAreaCopy = new ToolStripMenuItem();
            mnuAreaDelete = new ToolStripMenuItem();
            mnuSelectMulti = new ToolStripMenuItem();
            mnuMultiMove = new ToolStripMenuItem();
            mnuMultiCopy = new ToolStripMenuItem();
            mnuMultiDelete = new ToolStripMenuItem();
            mnuStretch = new ToolStripMenuItem();
            mnuSep4 = new ToolStripSeparator();
            mnuUndo = new ToolStripMenuItem();
            mnuRedo = new ToolStripMenuItem();
            mnuCalc = new ToolStripMenuItem();
            mnuCalcFooting = new ToolStripMenuItem();
            mnuOutputResult = new ToolStripMenuItem();
            mnuSep5 = new ToolStripSeparator();
            mnuDesignLoad = new ToolStripMenuItem();
            mnuStress = new ToolStripMenuItem();
            mnuDrawing = new ToolStripMenuItem();
            mnuList = new ToolStripMenuItem();
            mnuEstimate = new ToolStripMenuItem();
            mnuInitializeFooting = new ToolStripMenuItem();
            mnuTools = new ToolStripMenuItem();
            mnu3D = new ToolStripMenuItem();
            mnuMeasure = new ToolStripMenuItem();
            mnuDistanceFromLtoL = new ToolStripMenuItem();
            mnuDistanceFromPtoP = new ToolStripMenuItem();
            mnuAngle = new ToolStripMenuItem();
            mnuArea = new ToolStripMenuItem();
            mnuZoom = new ToolStripMenuItem();
            mnuAreaZoom = new ToolStripMenuItem();
            mnuDisplayAll = new ToolStripMenuItem();
            mnuHelp = new ToolStripMenuItem();
            mnuManual = new ToolStripMenuItem();
            mnuDocument = new ToolStripMenuItem();
            mnuTutorialVideo = new ToolStripMenuItem();
            mnuVersion = new ToolStripMenuItem();
            sts = new StatusStrip();
            slExplain = new ToolStripStatusLabel();
            slCoordinate = new ToolStripStatusLabel();
            slNote = new ToolStripStatusLabel();
            dp = new DrawingPanel();
            ts = new ToolStrip();
            tbtNew = new ToolStripButton();
            tbtOpen = new ToolStripButton();
            tbtSave = new ToolStripButton();
            tbtOverWrite = new ToolStripButton();
            tbtPrint = new ToolStripButton();
            tbtInfo = new ToolStripButton();
            tbtLoad = new ToolStripButton();
            toolStripSeparator1 = new ToolStripSeparator();
            tdbSelectArea = new ToolStripDropDownButton();
            tmnAreaMove = new ToolStripMenuItem();
            tmnAreaCopy = new ToolStripMenuItem();
            tmnAreaDelete = new ToolStripMenuItem();
            tdbSelectMulti = new ToolStripDropDownButton();
            tmnMultiMove = new ToolStripMenuItem();
            tmnMultiCopy = new ToolStripMenuItem();
            tmnMultiDelete = new ToolStripMenuItem();
            tbtStretch = new ToolStripButton();
            toolStripSeparator2 = new ToolStripSeparator();
            tdbCalc = new ToolStripDropDownButton();
            tmnCalcFooting = new ToolStripMenuItem();
            tmnOutputResult = new ToolStripMenuItem();
            tmnSep0 = new ToolStripSeparator();
            tmnDesignLoad = new ToolStripMenuItem();
            tmnStress = new ToolStripMenuItem();
            tbtDrawing = new ToolStripButton();
            tbtList = new ToolStripButton();
            tbtEstimate = new ToolStripButton();
            toolStripSeparator3 = new ToolStripSeparator();
            tbt3D = new ToolStripButton();
            tdbMeasure = new ToolStripDropDownButton();
            tmnDistanceFromLtoL = new ToolStripMenuItem();
            tmnDistanceFromPtoP = new ToolStripMenuItem();
            tmnAngle = new ToolStripMenuItem();
            tmnArea = new ToolStripMenuItem();
            tdbZoom = new ToolStripDropDownButton();
            tmnAreaZoom = new ToolStripMenuItem();
            tmnDisplayAll = new ToolStripMenuItem();
            toolStripSeparator4 = new ToolStripSeparator();
            tslSnap = new ToolStripLabel();
            tcbSnap = new ToolStripComboBox();
            toolStripSeparator5 = new ToolStripSeparator();
            tbtUndo = new ToolStripButton();
            tbtRedo = new ToolStripButton();
            toolStripSeparator6 = new ToolStripSeparator();
            tbtNews = new ToolStripButton();
            tslRemain = new ToolStripLabel();
            grpLayer = new GroupBox();
            rdoText = new RadioButton();
            rdoBody = new RadioButton();
            rdoAnchorBolt = new RadioButton();
            rdoVentHole = new RadioButton();
            rdoSlab = new RadioButton();
            rdoPointFooting = new RadioButton();
            rdoLineFooting = new RadioButton();
            rdoLocation = new RadioButton();
            rdoOutline = new RadioButton();
            rdoSubLine = new RadioButton();
            rdoBaseLine = new RadioButton();
            rdoGrid = new RadioButton();
            lnkCheckOff = new LinkLabel();
            lnkCheckOn = new LinkLabel();
            chkCode = new CheckBox();
            chkText = new CheckBox();
            chkBody = new CheckBox();
            chkAnchorBolt = new CheckBox();
            chkVentHole = new CheckBox();
            chkSlab = new CheckBox();
            chkPointFooting = new CheckBox();
            chkLineFooting = new CheckBox();
            chkLocation = new CheckBox();
            chkOutline = new CheckBox();
            chkSubLine = new CheckBox();
            chkBaseLine = new CheckBox();
            chkGrid = new CheckBox();
            grpCommand = new GroupBox();
            btnDelete = new Button();
            btnCopy = new Button();
            btnMove = new Button();
            btnEdit = new Button();
            btnAdd = new Button();
            tab = new TabControl();
            tab0 = new TabPage();
            tab1 = new TabPage();
            tip = new ToolTip(components);
            tipProperty = new ToolTip(components);
            err = new ErrorProvider(components);
            tm = new Timer(components);
            ofd = new OpenFileDialog();
            sfd = new SaveFileDialog();
            ctmSlab = new ContextMenuStrip(components);
            ctmSlabArea = new ToolStripMenuItem();
            ctmSlabBlockRectangle = new ToolStripMenuItem();
            ctmCopy = new ContextMenuStrip(components);
            ctmPCopy = new ToolStripMenuItem();
            ctmNCopy = new ToolStripMenuItem();
            ctmMove = new ContextMenuStrip(components);
            ctmPMove = new ToolStripMenuItem();
            ctmNMove = new ToolStripMenuItem();
            ctmLinear = new ContextMenuStrip(components);
            ctmStartAndEnd = new ToolStripMenuItem();
            ctmStartAndLength = new ToolStripMenuItem();
            ctmBody = new ContextMenuStrip(components);
            ctmColumn = new ToolStripMenuItem();
            ctmWall = new ToolStripMenuItem();
            ctmFloorLoad = new ToolStripMenuItem();
            ctmCode = new ContextMenuStrip(components);
            ctmShowCode = new ToolStripMenuItem();
            ctmShowNL = new ToolStripMenuItem();
            ctmShowNS = new ToolStripMenuItem();
            ctmHideCode = new ToolStripMenuItem();
            pd = new System.Drawing.Printing.PrintDocument();
            mnu.SuspendLayout();
            sts.SuspendLayout();
            ((ISupportInitialize)dp).BeginInit();
            ts.SuspendLayout();
            grpLayer.SuspendLayout();
            grpCommand.SuspendLayout();
            tab.SuspendLayout();
            ((ISupportInitialize)err).BeginInit();
            ctmSlab.SuspendLayout();
            ctmCopy.SuspendLayout();
            ctmMove.SuspendLayout();
            ctmLinear.SuspendLayout();
            ctmBody.SuspendLayout();
            ctmCode.SuspendLayout();
            SuspendLayout();
            // 
            // mnu
            // 
            mnu.BackColor = System.Drawing.Color.OldLace;
            mnu.Items.AddRange(new ToolStripItem[] { mnuFile, mnuView, mnuEdit, mnuCalc, mnuTools, mnuHelp });
            mnu.Location = new System.Drawing.Point(0, 0);
            mnu.Name = "mnu";
            mnu.Size = new System.Drawing.Size(984, 24);
            mnu.TabIndex = 0;
            mnu.Text = "menuStrip1";
            // 
            // mnuFile
            // 
            mnuFile.DropDownItems.AddRange(new ToolStripItem[] { mnuNew, mnuOpen, mnuOpenXml, mnuImport, mnuImportBody, mnuSave, mnuOverWrite, mnuPrint, mnuGenerateBaseLines, mnuInfo, mnuLoad, mnuSep0, mnuLicenseKey, mnuConfig, mnuParameter, mnuSep1, mnuRecentFile0, mnuRecentFile1, mnuRecentFile2, mnuSep2, mnuQuit });
            mnuFile.ForeColor = System.Drawing.Color.Chocolate;
            mnuFile.Name = "mnuFile";
            mnuFile.Size = new System.Drawing.Size(57, 20);
            mnuFile.Text = "ﾌｧｲﾙ(&F)";
            // 
            // mnuNew
            // 
            mnuNew.Name = "mnuNew";
            mnuNew.Size = new System.Drawing.Size(177, 22);
            mnuNew.Text = "新規(&N)";
            // 
            // mnuOpen
            // 
            mnuOpen.Name = "mnuOpen";
            mnuOpen.Size = new System.Drawing.Size(177, 22);
            mnuOpen.Text = "開く(&O)";
            // 
            // mnuOpenXml
            // 
            mnuOpenXml.Name = "mnuOpenXml";
            mnuOpenXml.Size = new System.Drawing.Size(177, 22);
            mnuOpenXml.Text = "旧ﾃﾞｰﾀを開く(&D)";
            // 
            // mnuImport
            // 
            mnuImport.DropDownItems.AddRange(new ToolStripItem[] { mnuImportCsv, mnuImportJdo, mnuImportWdo });
            mnuImport.Name = "mnuImport";
            mnuImport.Size = new System.Drawing.Size(177, 22);
            mnuImport.Text = "ｲﾝﾎﾟｰﾄ(&I)";
            // 
            // mnuImportCsv
            // 
            mnuImportCsv.Name = "mnuImportCsv";
            mnuImportCsv.Size = new System.Drawing.Size(142, 22);
            mnuImportCsv.Text = "CSV";
            // 
            // mnuImportJdo
            // 
            mnuImportJdo.Name = "mnuImportJdo";
            mnuImportJdo.Size = new System.Drawing.Size(142, 22);
            mnuImportJdo.Text = "KIZUKURI";
            // 
            // mnuImportWdo
            // 
            mnuImportWdo.Name = "mnuImportWdo";
            mnuImportWdo.Size = new System.Drawing.Size(142, 22);
            mnuImportWdo.Text = "KIZUKURI2x4";
            // 
            // mnuImportBody
            // 
            mnuImportBody.Name = "mnuImportBody";
            mnuImportBody.Size = new System.Drawing.Size(177, 22);
            mnuImportBody.Text = "躯体をｲﾝﾎﾟｰﾄ(&B)";
            // 
            // mnuSave
            // 
            mnuSave.Name = "mnuSave";
            mnuSave.Size = new System.Drawing.Size(177, 22);
            mnuSave.Text = "名前を付けて保存(&A)";
            // 
            // mnuOverWrite
            // 
            mnuOverWrite.Name = "mnuOverWrite";
            mnuOverWrite.Size = new System.Drawing.Size(177, 22);
            mnuOverWrite.Text = "上書き保存(&S)";
            // 
            // mnuPrint
            // 
            mnuPrint.Name = "mnuPrint";
            mnuPrint.Size = new System.Drawing.Size(177, 22);
            mnuPrint.Text = "印刷(&P)";
            // 
            // mnuGenerateBaseLines
            // 
            mnuGenerateBaseLines.Name = "mnuGenerateBaseLines";
            mnuGenerateBaseLines.Size = new System.Drawing.Size(177, 22);
            mnuGenerateBaseLines.Text = "通り芯生成(&T)";
            // 
            // mnuInfo
            // 
            mnuInfo.Name = "mnuInfo";
            mnuInfo.Size = new System.Drawing.Size(177, 22);
            mnuInfo.Text = "物件情報(&J)";
            // 
            // mnuLoad
            // 
            mnuLoad.Name = "mnuLoad";
            mnuLoad.Size = new System.Drawing.Size(177, 22);
            mnuLoad.Text = "荷重設定(&L)";
            // 
            // mnuSep0
            // 
            mnuSep0.Name = "mnuSep0";
            mnuSep0.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuLicenseKey
            // 
            mnuLicenseKey.Name = "mnuLicenseKey";
            mnuLicenseKey.Size = new System.Drawing.Size(177, 22);
            mnuLicenseKey.Text = "ﾗｲｾﾝｽｷｰ(&K)";
            // 
            // mnuConfig
            // 
            mnuConfig.Name = "mnuConfig";
            mnuConfig.Size = new System.Drawing.Size(177, 22);
            mnuConfig.Text = "初期設定(&C)";
            // 
            // mnuParameter
            // 
            mnuParameter.Name = "mnuParameter";
            mnuParameter.Size = new System.Drawing.Size(177, 22);
            mnuParameter.Text = "ﾊﾟﾗﾒｰﾀ設定(&M)";
            // 
            // mnuSep1
            // 
            mnuSep1.Name = "mnuSep1";
            mnuSep1.Visible = false;
            mnuSep1.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuRecentFile0
            // 
            mnuRecentFile0.Name = "mnuRecentFile0";
            mnuRecentFile0.Visible = false;
            mnuRecentFile0.Size = new System.Drawing.Size(177, 22);
            mnuRecentFile0.Text = "最近使用したﾌｧｲﾙ0";
            // 
            // mnuRecentFile1
            // 
            mnuRecentFile1.Name = "mnuRecentFile1";
            mnuRecentFile1.Visible = false;
            mnuRecentFile1.Size = new System.Drawing.Size(177, 22);
            mnuRecentFile1.Text = "最近使用したﾌｧｲﾙ1";
            // 
            // mnuRecentFile2
            // 
            mnuRecentFile2.Name = "mnuRecentFile2";
            mnuRecentFile2.Visible = false;
            mnuRecentFile2.Size = new System.Drawing.Size(177, 22);
            mnuRecentFile2.Text = "最近使用したﾌｧｲﾙ2";
            // 
            // mnuSep2
            // 
            mnuSep2.Name = "mnuSep2";
            mnuSep2.Size = new System.Drawing.Size(174, 6);
            // 
            // mnuQuit
            // 
            mnuQuit.Name = "mnuQuit";
            mnuQuit.Size = new System.Drawing.Size(177, 22);
            mnuQuit.Text = "終了(&X)";
            // 
            // mnuView
            // 
            mnuView.DropDownItems.AddRange(new ToolStripItem[] { mnuShowAll, mnuHideAll, mnuSep3, mnuShowGrid, mnuShowBaseLine, mnuShowSubLine, mnuShowOutline, mnuShowLocation, mnuShowLineFooting, mnuShowPointFooting, mnuShowSlabArea, mnuShowSlabBlock, mnuShowVentHole, mnuShowAnchorBolt, mnuShowBody, mnuShowText, mnuShowCode, mnuShowNL, mnuShowNS });
            mnuView.ForeColor = System.Drawing.Color.Chocolate;
            mnuView.Name = "mnuView";
            mnuView.Size = new System.Drawing.Size(58, 20);
            mnuView.Text = "表示(&V)";
            // 
            // mnuShowAll
            // 
            mnuShowAll.Name = "mnuShowAll";
            mnuShowAll.Size = new System.Drawing.Size(143, 22);
            mnuShowAll.Text = "全て表示(&V)";
            // 
            // mnuHideAll
            // 
            mnuHideAll.Name = "mnuHideAll";
            mnuHideAll.Size = new System.Drawing.Size(143, 22);
            mnuHideAll.Text = "全て非表示(&I)";
            // 
            // mnuSep3
            // 
            mnuSep3.Name = "mnuSep3";
            mnuSep3.Size = new System.Drawing.Size(140, 6);
            // 
            // mnuShowGrid
            // 
            mnuShowGrid.Name = "mnuShowGrid";
            mnuShowGrid.Size = new System.Drawing.Size(143, 22);
            mnuShowGrid.Text = "ｸﾞﾘｯﾄﾞ(&G)";
            // 
            // mnuShowBaseLine
            // 
            mnuShowBaseLine.Checked = true;
            mnuShowBaseLine.CheckState = CheckState.Checked;
            mnuShowBaseLine.Name = "mnuShowBaseLine";
            mnuShowBaseLine.Size = new System.Drawing.Size(143, 22);
            mnuShowBaseLine.Text = "通り芯(&T)";
            // 
            // mnuShowSubLine
            // 
            mnuShowSubLine.Checked = true;
            mnuShowSubLine.CheckState = CheckState.Checked;
            mnuShowSubLine.Name = "mnuShowSubLine";
            mnuShowSubLine.Size = new System.Drawing.Size(143, 22);
            mnuShowSubLine.Text = "補助線(&H)";
            // 
            // mnuShowOutline
            // 
            mnuShowOutline.Name = "mnuShowOutline";
            mnuShowOutline.Size = new System.Drawing.Size(143, 22);
            mnuShowOutline.Text = "外形線(&O)";
            // 
            // mnuShowLocation
            // 
            mnuShowLocation.Name = "mnuShowLocation";
            mnuShowLocation.Size = new System.Drawing.Size(143, 22);
            mnuShowLocation.Text = "2階部指定(&2)";
            // 
            // mnuShowLineFooting
            // 
            mnuShowLineFooting.Checked = true;
            mnuShowLineFooting.CheckState = CheckState.Checked;
            mnuShowLineFooting.Name = "mnuShowLineFooting";
            mnuShowLineFooting.Size = new System.Drawing.Size(143, 22);
            mnuShowLineFooting.Text = "連続基礎(&L)";
            // 
            // mnuShowPointFooting
            // 
            mnuShowPointFooting.Checked = true;
            mnuShowPointFooting.CheckState = CheckState.Checked;
            mnuShowPointFooting.Name = "mnuShowPointFooting";
            mnuShowPointFooting.Size = new System.Drawing.Size(143, 22);
            mnuShowPointFooting.Text = "独立基礎(&P)";
            // 
            // mnuShowSlabArea
            // 
            mnuShowSlabArea.Checked = true;
            mnuShowSlabArea.CheckState = CheckState.Checked;
            mnuShowSlabArea.Name = "mnuShowSlabArea";
            mnuShowSlabArea.Size = new System.Drawing.Size(143, 22);
            mnuShowSlabArea.Text = "ｽﾗﾌﾞｴﾘｱ(&S)";
            // 
            // mnuShowSlabBlock
            // 
            mnuShowSlabBlock.Checked = true;
            mnuShowSlabBlock.CheckState = CheckState.Checked;
            mnuShowSlabBlock.Name = "mnuShowSlabBlock";
            mnuShowSlabBlock.Size = new System.Drawing.Size(143, 22);
            mnuShowSlabBlock.Text = "ｽﾗﾌﾞﾌﾞﾛｯｸ(&K)";
            // 
            // mnuShowVentHole
            // 
            mnuShowVentHole.Checked = true;
            mnuShowVentHole.CheckState = CheckState.Checked;
            mnuShowVentHole.Name = "mnuShowVentHole";
            mnuShowVentHole.Size = new System.Drawing.Size(143, 22);
            mnuShowVentHole.Text = "人通口(&J)";
            // 
            // mnuShowAnchorBolt
            // 
            mnuShowAnchorBolt.Name = "mnuShowAnchorBolt";
            mnuShowAnchorBolt.Size = new System.Drawing.Size(143, 22);
            mnuShowAnchorBolt.Text = "ｱﾝｶｰﾎﾞﾙﾄ(&A)";
            // 
            // mnuShowBody
            // 
            mnuShowBody.Name = "mnuShowBody";
            mnuShowBody.Size = new System.Drawing.Size(143, 22);
            mnuShowBody.Text = "1階躯体(&B)";
            // 
            // mnuShowText
            // 
            mnuShowText.Checked = true;
            mnuShowText.CheckState = CheckState.Checked;
            mnuShowText.Name = "mnuShowText";
            mnuShowText.Size = new System.Drawing.Size(143, 22);
            mnuShowText.Text = "ﾃｷｽﾄ(&T)";
            // 
            // mnuShowCode
            // 
            mnuShowCode.Name = "mnuShowCode";
            mnuShowCode.Size = new System.Drawing.Size(143, 22);
            mnuShowCode.Text = "符号";
            // 
            // mnuShowNL
            // 
            mnuShowNL.Name = "mnuShowNL";
            mnuShowNL.Size = new System.Drawing.Size(143, 22);
            mnuShowNL.Text = "長期軸力";
            // 
            // mnuShowNS
            // 
            mnuShowNS.Name = "mnuShowNS";
            mnuShowNS.Size = new System.Drawing.Size(143, 22);
            mnuShowNS.Text = "短期軸力";
            // 
            // mnuEdit
            // 
            mnuEdit.DropDownItems.AddRange(new ToolStripItem[] { mnuSelectArea, mnuSelectMulti, mnuStretch, mnuSep4, mnuUndo, mnuRedo });
            mnuEdit.ForeColor = System.Drawing.Color.Chocolate;
            mnuEdit.Name = "mnuEdit";
            mnuEdit.Size = new System.Drawing.Size(57, 20);
            mnuEdit.Text = "編集(&E)";
            // 
            // mnuSelectArea
            // 
            mnuSelectArea.DropDownItems.AddRange(new ToolStripItem[] { mnuAreaMove, mnuAreaCopy, mnuAreaDelete });
            mnuSelectArea.Name = "mnuSelectArea";
            mnuSelectArea.Size = new System.Drawing.Size(141, 22);
            mnuSelectArea.Text = "ｴﾘｱ選択(&A)";
            // 
            // mnuAreaMove
            // 
            mnuAreaMove.Name = "mnuAreaMove";
            mnuAreaMove.Size = new System.Drawing.Size(117, 22);
            mnuAreaMove.Text = "移動(&M)";
            // 
            // mnuAreaCopy
            // 
            mnuAreaCopy.Name = "mnuAreaCopy";
            mnuAreaCopy.Size = new System.Drawing.Size(117, 22);
            mnuAreaCopy.Text = "複写(&C)";
            // 
            // mnuAreaDelete
            // 
            mnuAreaDelete.Name = "mnuAreaDelete";
            mnuAreaDelete.Size = new System.Drawing.Size(117, 22);
            mnuAreaDelete.Text = "削除(D)";
            // 
            // mnuSelectMulti
            // 
            mnuSelectMulti.DropDownItems.AddRange(new ToolStripItem[] { mnuMultiMove, mnuMultiCopy, mnuMultiDelete });
            mnuSelectMulti.Name = "mnuSelectMulti";
            mnuSelectMulti.Size = new System.Drawing.Size(141, 22);
            mnuSelectMulti.Text = "複数選択(&M)";
            // 
            // mnuMultiMove
            // 
            mnuMultiMove.Name = "mnuMultiMove";
            mnuMultiMove.Size = new System.Drawing.Size(117, 22);
            mnuMultiMove.Text = "移動(&M)";
            // 
            // mnuMultiCopy
            // 
            mnuMultiCopy.Name = "mnuMultiCopy";
            mnuMultiCopy.Size = new System.Drawing.Size(117, 22);
            mnuMultiCopy.Text = "複写(&C)";
            // 
            // mnuMultiDelete
            // 
            mnuMultiDelete.Name = "mnuMultiDelete";
            mnuMultiDelete.Size = new System.Drawing.Size(117, 22);
            mnuMultiDelete.Text = "削除(D)";
            // 
            // mnuStretch
            // 
            mnuStretch.Name = "mnuStretch";
            mnuStretch.Size = new System.Drawing.Size(141, 22);
            mnuStretch.Text = "ｽﾄﾚｯﾁ(&S)";
            // 
            // mnuSep4
            // 
            mnuSep4.Name = "mnuSep4";
            mnuSep4.Size = new System.Drawing.Size(138, 6);
            // 
            // mnuUndo
            // 
            mnuUndo.Name = "mnuUndo";
            mnuUndo.Size = new System.Drawing.Size(141, 22);
            mnuUndo.Text = "Undo(&U)";
            // 
            // mnuRedo
            // 
            mnuRedo.Name = "mnuRedo";
            mnuRedo.Size = new System.Drawing.Size(141, 22);
            mnuRedo.Text = "Redo(&R)";
            // 
            // mnuCalc
            // 
            mnuCalc.DropDownItems.AddRange(new ToolStripItem[] { mnuCalcFooting, mnuOutputResult, mnuSep5, mnuDesignLoad, mnuStress, mnuDrawing, mnuList, mnuEstimate, mnuInitializeFooting });
            mnuCalc.ForeColor = System.Drawing.Color.Chocolate;
            mnuCalc.Name = "mnuCalc";
            mnuCalc.Size = new System.Drawing.Size(58, 20);
            mnuCalc.Text = "計算(&C)";
            // 
            // mnuCalcFooting
            // 
            mnuCalcFooting.Name = "mnuCalcFooting";
            mnuCalcFooting.Size = new System.Drawing.Size(192, 22);
            mnuCalcFooting.Text = "基礎・ｽﾗﾌﾞ自動算定(&A)";
            // 
            // mnuOutputResult
            // 
            mnuOutputResult.Name = "mnuOutputResult";
            mnuOutputResult.Size = new System.Drawing.Size(192, 22);
            mnuOutputResult.Text = "計算書作成(&C)";
            // 
            // mnuSep5
            // 
            mnuSep5.Name = "mnuSep5";
            mnuSep5.Size = new System.Drawing.Size(189, 6);
            // 
            // mnuDesignLoad
            // 
            mnuDesignLoad.Name = "mnuDesignLoad";
            mnuDesignLoad.Size = new System.Drawing.Size(192, 22);
            mnuDesignLoad.Text = "基礎梁の設計荷重(&W)";
            // 
            // mnuStress
            // 
            mnuStress.Name = "mnuStress";
            mnuStress.Size = new System.Drawing.Size(192, 22);
            mnuStress.Text = "応力図(&S)";
            // 
            // mnuDrawing
            // 
            mnuDrawing.Name = "mnuDrawing";
            mnuDrawing.Size = new System.Drawing.Size(192, 22);
            mnuDrawing.Text = "出図(&O)";
            // 
            // mnuList
            // 
            mnuList.Name = "mnuList";
            mnuList.Size = new System.Drawing.Size(192, 22);
            mnuList.Text = "ﾘｽﾄ(&L)";
            // 
            // mnuEstimate
            // 
            mnuEstimate.Name = "mnuEstimate";
            mnuEstimate.Size = new System.Drawing.Size(192, 22);
            mnuEstimate.Text = "積算(&E)";
            // 
            // mnuInitializeFooting
            // 
            mnuInitializeFooting.Name = "mnuInitializeFooting";
            mnuInitializeFooting.Size = new System.Drawing.Size(192, 22);
            mnuInitializeFooting.Text = "基礎梁配筋初期化(I)";
            // 
            // mnuTools
            // 
            mnuTools.DropDownItems.AddRange(new ToolStripItem[] { mnu3D, mnuMeasure, mnuZoom });
            mnuTools.ForeColor = System.Drawing.Color.Chocolate;
            mnuTools.Name = "mnuTools";
            mnuTools.Size = new System.Drawing.Size(51, 20);
            mnuTools.Text = "ﾂｰﾙ(&T)";
            // 
            // mnu3D
            // 
            mnu3D.Name = "mnu3D";
            mnu3D.Size = new System.Drawing.Size(117, 22);
            mnu3D.Text = "3D(&D)";
            // 
            // mnuMeasure
            // 
            mnuMeasure.DropDownItems.AddRange(new ToolStripItem[] { mnuDistanceFromLtoL, mnuDistanceFromPtoP, mnuAngle, mnuArea });
            mnuMeasure.Name = "mnuMeasure";
            mnuMeasure.Size = new System.Drawing.Size(117, 22);
            mnuMeasure.Text = "計測(&M)";
            // 
            // mnuDistanceFromLtoL
            // 
            mnuDistanceFromLtoL.Name = "mnuDistanceFromLtoL";
            mnuDistanceFromLtoL.Size = new System.Drawing.Size(148, 22);
            mnuDistanceFromLtoL.Text = "2線間距離(&L)";
            // 
            // mnuDistanceFromPtoP
            // 
            mnuDistanceFromPtoP.Name = "mnuDistanceFromPtoP";
            mnuDistanceFromPtoP.Size = new System.Drawing.Size(148, 22);
            mnuDistanceFromPtoP.Text = "2点間距離(&P)";
            // 
            // mnuAngle
            // 
            mnuAngle.Name = "mnuAngle";
            mnuAngle.Size = new System.Drawing.Size(148, 22);
            mnuAngle.Text = "2線間角度(&A)";
            // 
            // mnuArea
            // 
            mnuArea.Name = "mnuArea";
            mnuArea.Size = new System.Drawing.Size(148, 22);
            mnuArea.Text = "多角形面積(&S)";
            // 
            // mnuZoom
            // 
            mnuZoom.DropDownItems.AddRange(new ToolStripItem[] { mnuAreaZoom, mnuDisplayAll });
            mnuZoom.Name = "mnuZoom";
            mnuZoom.Size = new System.Drawing.Size(117, 22);
            mnuZoom.Text = "ｽﾞｰﾑ(&Z)";
            // 
            // mnuAreaZoom
            // 
            mnuAreaZoom.Name = "mnuAreaZoom";
            mnuAreaZoom.Size = new System.Drawing.Size(131, 22);
            mnuAreaZoom.Text = "ｴﾘｱｽﾞｰﾑ(&R)";
            // 
            // mnuDisplayAll
            // 
            mnuDisplayAll.Name = "mnuDisplayAll";
            mnuDisplayAll.Size = new System.Drawing.Size(131, 22);
            mnuDisplayAll.Text = "全画面(&A)";
            // 
            // mnuHelp
            // 
            mnuHelp.DropDownItems.AddRange(new ToolStripItem[] { mnuManual, mnuDocument, mnuTutorialVideo, mnuVersion });
            mnuHelp.ForeColor = System.Drawing.Color.Chocolate;
            mnuHelp.Name = "mnuHelp";
            mnuHelp.Size = new System.Drawing.Size(60, 20);
            mnuHelp.Text = "ﾍﾙﾌﾟ(&H)";
            // 
            // mnuManual
            // 
            mnuManual.Name = "mnuManual";
            mnuManual.ShortcutKeys = Keys.F1;
            mnuManual.Size = new System.Drawing.Size(166, 22);
            mnuManual.Text = "操作ﾏﾆｭｱﾙ(&M)";
            // 
            // mnuDocument
            // 
            mnuDocument.Name = "mnuDocument";
            mnuDocument.Size = new System.Drawing.Size(166, 22);
            mnuDocument.Text = "技術資料(&D)";
            // 
            // mnuTutorialVideo
            // 
            mnuTutorialVideo.Name = "mnuTutorialVideo";
            mnuTutorialVideo.Size = new System.Drawing.Size(166, 22);
            mnuTutorialVideo.Text = "ﾁｭｰﾄﾘｱﾙﾋﾞﾃﾞｵ(&T)";
            // 
            // mnuVersion
            // 
            mnuVersion.Name = "mnuVersion";
            mnuVersion.Size = new System.Drawing.Size(166, 22);
            mnuVersion.Text = "ﾊﾞｰｼﾞｮﾝ情報(&V)";
            // 
            // sts
            // 
            sts.BackColor = System.Drawing.Color.OldLace;
            sts.Items.AddRange(new ToolStripItem[] { slExplain, slCoordinate, slNote });
            sts.Location = new System.Drawing.Point(0, 689);
            sts.Name = "sts";
            sts.Size = new System.Drawing.Size(984, 22);
            sts.TabIndex = 1;
            sts.Text = "statusStrip1";
            // 
            // slExplain
            // 
            slExplain.AutoSize = false;
            slExplain.BorderSides = ToolStripStatusLabelBorderSides.Right;
            slExplain.Name = "slExplain";
            slExplain.Size = new System.Drawing.Size(349, 17);
            slExplain.Spring = true;
            slExplain.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // slCoordinate
            // 
            slCoordinate.AutoSize = false;
            slCoordinate.BorderSides = ToolStripStatusLabelBorderSides.Right;
            slCoordinate.Name = "slCoordinate";
            slCoordinate.Size = new System.Drawing.Size(200, 17);
            // 
            // slNote
            // 
            slNote.AutoSize = false;
            slNote.Name = "slNote";
            slNote.Size = new System.Drawing.Size(420, 17);
            slNote.Text = "ﾏｳｽﾎｲｰﾙ：拡大・縮小／両ﾎﾞﾀﾝﾄﾞﾗｯｸﾞ：ｽﾞｰﾑ ／Home：全画面／矢印：移動";
            // 
            // dp
            // 
            dp.AddGridLine = true;
            dp.AllowMove = false;
            dp.AllowObjectMove = false;
            dp.AllowResize = false;
            dp.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dp.AreaZoom = false;
            dp.BackColor = System.Drawing.Color.Snow;
            dp.BorderStyle = BorderStyle.FixedSingle;
            dp.BottomMargin = 80;
            dp.CheckApplicationName = false;
            dp.DashDotDotPattern = null;
            dp.DashDotPattern = null;
            dp.DashPattern = null;
            dp.DeformLine = 0F;
            dp.DeformLineLayers = null;
            dp.DeformPoint = 0F;
            dp.DeformPointLayers = null;
            dp.DotPattern = null;
            dp.DrawingMode = DrawingModeEnum.Free;
            dp.DrawingRatio = 0F;
            dp.DrawingScale = 0F;
            dp.GridLineColor = System.Drawing.Color.White;
            dp.GridLineStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            dp.GridLineVisible = false;
            dp.GridLineWidth = 1F;
            dp.GridShadowColor = System.Drawing.Color.DarkGray;
            dp.HighSpeedSnap = true;
            dp.ImageData = null;
            dp.ImageDensity = 1F;
            dp.ImageOrigin = (PointF)resources.GetObject("dp.ImageOrigin");
            dp.ImageSize = new Size(0, 0);
            dp.ImageVisible = true;
            dp.IsImageLast = false;
            dp.IsMoving = false;
            dp.IsResizing = false;
            dp.IsSnapFree = false;
            dp.LastDrawArcLayers = null;
            dp.LastDrawBaseLineLayers = null;
            dp.LastDrawCircleLayers = null;
            dp.LastDrawDimensionLayers = null;
            dp.LastDrawLineLayers = null;
            dp.LastDrawPointLayers = null;
            dp.LastDrawPolygonLayers = null;
            dp.LastDrawPolylineLayers = null;
            dp.LastDrawRectangleLayers = null;
            dp.LastDrawStringLayers = null;
            dp.LastDrawTableLayers = null;
            dp.LeftMargin = 80;
            dp.LicenseKey = "YOUR_DRAWINGPANEL_LICENSE_KEY";
            dp.Location = new System.Drawing.Point(135, 70);
            dp.MarkerColor = System.Drawing.Color.Black;
            dp.MarkerFill = true;
            dp.MarkerRect = new Rectangle[] { new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0), new Rectangle(0, 0, 0, 0) };
            dp.MarkerShape = PointShapeEnum.Square;
            dp.MarkerSize = new Size(10, 10);
            dp.MarkerStyle = System.Drawing.Drawing2D.DashStyle.Solid;
            dp.MarkerWidth = 1F;
            dp.MaxUndo = 100;
            dp.MaxVertex = 100;
            dp.MinusXGrid = 0;
            dp.MinusYGrid = 0;
            dp.Mode = ModeEnum.Selecting;
            dp.Name = "dp";
            dp.Object = "";
            dp.OfflineCode = "";
            dp.OffsetX = 0F;
            dp.OffsetY = 0F;
            dp.Origin = new System.Drawing.Point(80, 535);
            dp.Ratio = 0.048992675F;
            dp.RedoFileName = "";
            dp.Redraw = true;
            dp.RightAngleOnly = false;
            dp.RightMargin = 0;
            dp.SelectMode = SelectModeEnum.Free;
            dp.SerialCode = "";
            dp.ShowCenterMarker = false;
            dp.ShowConerMarker = false;
            dp.ShowMidMarker = false;
            dp.Size = new Size(845, 615);
            dp.SnapCrossPoint = false;
            dp.SnapDimensionEnd = false;
            dp.SnapGuideRectangleVertex = false;
            dp.SnapLineEnd = false;
            dp.SnapMode = SnapModeEnum.EndPoint;
            dp.SnapPointObject = false;
            dp.SnapPolygonSideCrossPoint = false;
            dp.SnapPolygonVertex = false;
            dp.SnapRectangleVertex = false;
            dp.StretchPointSize = new SizeF(50F, 50F);
            dp.StretchRect = null;
            dp.TabIndex = 21;
            dp.TableTemp = null;
            dp.TabStop = false;
            dp.TextRatio = 0.75F;
            dp.TopMargin = 0;
            dp.TrimR = 500F;
            dp.UndoFileName = "";
            dp.UseRightClick = false;
            dp.X = 0F;
            dp.XGrid = 24;
            dp.XMax = 10920F;
            dp.XPitch = 455F;
            dp.Y = 0F;
            dp.YGrid = 24;
            dp.YMax = 10920F;
            dp.YPitch = 455F;
            dp.ZoomingRatio = 1F;
            // 
            // ts
            // 
            ts.BackColor = System.Drawing.Color.OldLace;
            ts.Items.AddRange(new ToolStripItem[] { tbtNew, tbtOpen, tbtSave, tbtOverWrite, tbtPrint, tbtInfo, tbtLoad, toolStripSeparator1, tdbSelectArea, tdbSelectMulti, tbtStretch, toolStripSeparator2, tdbCalc, tbtDrawing, tbtList, tbtEstimate, toolStripSeparator3, tbt3D, tdbMeasure, tdbZoom, toolStripSeparator4, tslSnap, tcbSnap, toolStripSeparator5, tbtUndo, tbtRedo, toolStripSeparator6, tbtNews, tslRemain });
            ts.Location = new System.Drawing.Point(0, 24);
            ts.Name = "ts";
            ts.Size = new System.Drawing.Size(984, 25);
            ts.TabIndex = 22;
            ts.Text = "toolStrip1";
            // 
            // tbtNew
            // 
            tbtNew.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtNew.Image = (Image)resources.GetObject("tbtNew.Image");
            tbtNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtNew.Name = "tbtNew";
            tbtNew.Size = new System.Drawing.Size(35, 22);
            tbtNew.Text = "新規";
            // 
            // tbtOpen
            // 
            tbtOpen.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtOpen.Image = (Image)resources.GetObject("tbtOpen.Image");
            tbtOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtOpen.Name = "tbtOpen";
            tbtOpen.Size = new System.Drawing.Size(30, 22);
            tbtOpen.Text = "開く";
            // 
            // tbtSave
            // 
            tbtSave.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtSave.Image = (Image)resources.GetObject("tbtSave.Image");
            tbtSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtSave.Name = "tbtSave";
            tbtSave.Size = new System.Drawing.Size(35, 22);
            tbtSave.Text = "保存";
            // 
            // tbtOverWrite
            // 
            tbtOverWrite.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtOverWrite.Image = (Image)resources.GetObject("tbtOverWrite.Image");
            tbtOverWrite.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtOverWrite.Name = "tbtOverWrite";
            tbtOverWrite.Size = new System.Drawing.Size(35, 22);
            tbtOverWrite.Text = "上書";
            // 
            // tbtPrint
            // 
            tbtPrint.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtPrint.Image = (Image)resources.GetObject("tbtPrint.Image");
            tbtPrint.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtPrint.Name = "tbtPrint";
            tbtPrint.Size = new System.Drawing.Size(35, 22);
            tbtPrint.Text = "印刷";
            // 
            // tbtInfo
            // 
            tbtInfo.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtInfo.Image = (Image)resources.GetObject("tbtInfo.Image");
            tbtInfo.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtInfo.Name = "tbtInfo";
            tbtInfo.Size = new System.Drawing.Size(35, 22);
            tbtInfo.Text = "物件";
            // 
            // tbtLoad
            // 
            tbtLoad.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtLoad.Image = (Image)resources.GetObject("tbtLoad.Image");
            tbtLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtLoad.Name = "tbtLoad";
            tbtLoad.Size = new System.Drawing.Size(35, 22);
            tbtLoad.Text = "荷重";
            // 
            // toolStripSeparator1
            // 
            toolStripSeparator1.Name = "toolStripSeparator1";
            toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tdbSelectArea
            // 
            tdbSelectArea.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tdbSelectArea.DropDownItems.AddRange(new ToolStripItem[] { tmnAreaMove, tmnAreaCopy, tmnAreaDelete });
            tdbSelectArea.Image = (Image)resources.GetObject("tdbSelectArea.Image");
            tdbSelectArea.ImageTransparentColor = System.Drawing.Color.Magenta;
            tdbSelectArea.Name = "tdbSelectArea";
            tdbSelectArea.Size = new System.Drawing.Size(62, 22);
            tdbSelectArea.Text = "ｴﾘｱ選択";
            // 
            // tmnAreaMove
            // 
            tmnAreaMove.Name = "tmnAreaMove";
            tmnAreaMove.Size = new System.Drawing.Size(117, 22);
            tmnAreaMove.Text = "移動(&M)";
            // 
            // tmnAreaCopy
            // 
            tmnAreaCopy.Name = "tmnAreaCopy";
            tmnAreaCopy.Size = new System.Drawing.Size(117, 22);
            tmnAreaCopy.Text = "複写(&C)";
            // 
            // tmnAreaDelete
            // 
            tmnAreaDelete.Name = "tmnAreaDelete";
            tmnAreaDelete.Size = new System.Drawing.Size(117, 22);
            tmnAreaDelete.Text = "削除(D)";
            // 
            // tdbSelectMulti
            // 
            tdbSelectMulti.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tdbSelectMulti.DropDownItems.AddRange(new ToolStripItem[] { tmnMultiMove, tmnMultiCopy, tmnMultiDelete });
            tdbSelectMulti.Image = (Image)resources.GetObject("tdbSelectMulti.Image");
            tdbSelectMulti.ImageTransparentColor = System.Drawing.Color.Magenta;
            tdbSelectMulti.Name = "tdbSelectMulti";
            tdbSelectMulti.Size = new System.Drawing.Size(68, 22);
            tdbSelectMulti.Text = "複数選択";
            // 
            // tmnMultiMove
            // 
            tmnMultiMove.Name = "tmnMultiMove";
            tmnMultiMove.Size = new System.Drawing.Size(117, 22);
            tmnMultiMove.Text = "移動(&M)";
            // 
            // tmnMultiCopy
            // 
            tmnMultiCopy.Name = "tmnMultiCopy";
            tmnMultiCopy.Size = new System.Drawing.Size(117, 22);
            tmnMultiCopy.Text = "複写(&C)";
            // 
            // tmnMultiDelete
            // 
            tmnMultiDelete.Name = "tmnMultiDelete";
            tmnMultiDelete.Size = new System.Drawing.Size(117, 22);
            tmnMultiDelete.Text = "削除(D)";
            // 
            // tbtStretch
            // 
            tbtStretch.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtStretch.Image = (Image)resources.GetObject("tbtStretch.Image");
            tbtStretch.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtStretch.Name = "tbtStretch";
            tbtStretch.Size = new System.Drawing.Size(41, 22);
            tbtStretch.Text = "ｽﾄﾚｯﾁ";
            // 
            // toolStripSeparator2
            // 
            toolStripSeparator2.Name = "toolStripSeparator2";
            toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // tdbCalc
            // 
            tdbCalc.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tdbCalc.DropDownItems.AddRange(new ToolStripItem[] { tmnCalcFooting, tmnOutputResult, tmnSep0, tmnDesignLoad, tmnStress });
            tdbCalc.Image = (Image)resources.GetObject("tdbCalc.Image");
            tdbCalc.ImageTransparentColor = System.Drawing.Color.Magenta;
            tdbCalc.Name = "tdbCalc";
            tdbCalc.Size = new System.Drawing.Size(44, 22);
            tdbCalc.Text = "計算";
            // 
            // tmnCalcFooting
            // 
            tmnCalcFooting.Name = "tmnCalcFooting";
            tmnCalcFooting.Size = new System.Drawing.Size(192, 22);
            tmnCalcFooting.Text = "基礎・ｽﾗﾌﾞ自動算定(&A)";
            // 
            // tmnOutputResult
            // 
            tmnOutputResult.Name = "tmnOutputResult";
            tmnOutputResult.Size = new System.Drawing.Size(192, 22);
            tmnOutputResult.Text = "計算書作成(&C)";
            // 
            // tmnSep0
            // 
            tmnSep0.Name = "tmnSep0";
            tmnSep0.Size = new System.Drawing.Size(189, 6);
            // 
            // tmnDesignLoad
            // 
            tmnDesignLoad.Name = "tmnDesignLoad";
            tmnDesignLoad.Size = new System.Drawing.Size(192, 22);
            tmnDesignLoad.Text = "基礎梁の設計荷重(&W)";
            // 
            // tmnStress
            // 
            tmnStress.Name = "tmnStress";
            tmnStress.Size = new System.Drawing.Size(192, 22);
            tmnStress.Text = "応力図(&S)";
            // 
            // tbtDrawing
            // 
            tbtDrawing.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtDrawing.Image = (Image)resources.GetObject("tbtDrawing.Image");
            tbtDrawing.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtDrawing.Name = "tbtDrawing";
            tbtDrawing.Size = new System.Drawing.Size(35, 22);
            tbtDrawing.Text = "出図";
            // 
            // tbtList
            // 
            tbtList.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtList.Image = (Image)resources.GetObject("tbtList.Image");
            tbtList.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtList.Name = "tbtList";
            tbtList.Size = new System.Drawing.Size(29, 22);
            tbtList.Text = "ﾘｽﾄ";
            // 
            // tbtEstimate
            // 
            tbtEstimate.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtEstimate.Image = (Image)resources.GetObject("tbtEstimate.Image");
            tbtEstimate.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtEstimate.Name = "tbtEstimate";
            tbtEstimate.Size = new System.Drawing.Size(35, 22);
            tbtEstimate.Text = "積算";
            // 
            // toolStripSeparator3
            // 
            toolStripSeparator3.Name = "toolStripSeparator3";
            toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
            // 
            // tbt3D
            // 
            tbt3D.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbt3D.Image = (Image)resources.GetObject("tbt3D.Image");
            tbt3D.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbt3D.Name = "tbt3D";
            tbt3D.Size = new System.Drawing.Size(25, 22);
            tbt3D.Text = "3D";
            // 
            // tdbMeasure
            // 
            tdbMeasure.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tdbMeasure.DropDownItems.AddRange(new ToolStripItem[] { tmnDistanceFromLtoL, tmnDistanceFromPtoP, tmnAngle, tmnArea });
            tdbMeasure.Image = (Image)resources.GetObject("tdbMeasure.Image");
            tdbMeasure.ImageTransparentColor = System.Drawing.Color.Magenta;
            tdbMeasure.Name = "tdbMeasure";
            tdbMeasure.Size = new System.Drawing.Size(44, 22);
            tdbMeasure.Text = "計測";
            // 
            // tmnDistanceFromLtoL
            // 
            tmnDistanceFromLtoL.Name = "tmnDistanceFromLtoL";
            tmnDistanceFromLtoL.Size = new System.Drawing.Size(148, 22);
            tmnDistanceFromLtoL.Text = "2線間距離(&L)";
            // 
            // tmnDistanceFromPtoP
            // 
            tmnDistanceFromPtoP.Name = "tmnDistanceFromPtoP";
            tmnDistanceFromPtoP.Size = new System.Drawing.Size(148, 22);
            tmnDistanceFromPtoP.Text = "2点間距離(&P)";
            // 
            // tmnAngle
            // 
            tmnAngle.Name = "tmnAngle";
            tmnAngle.Size = new System.Drawing.Size(148, 22);
            tmnAngle.Text = "2線間角度(&A)";
            // 
            // tmnArea
            // 
            tmnArea.Name = "tmnArea";
            tmnArea.Size = new System.Drawing.Size(148, 22);
            tmnArea.Text = "多角形面積(&S)";
            // 
            // tdbZoom
            // 
            tdbZoom.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tdbZoom.DropDownItems.AddRange(new ToolStripItem[] { tmnAreaZoom, tmnDisplayAll });
            tdbZoom.Image = (Image)resources.GetObject("tdbZoom.Image");
            tdbZoom.ImageTransparentColor = System.Drawing.Color.Magenta;
            tdbZoom.Name = "tdbZoom";
            tdbZoom.Size = new System.Drawing.Size(44, 22);
            tdbZoom.Text = "ｽﾞｰﾑ";
            // 
            // tmnAreaZoom
            // 
            tmnAreaZoom.Name = "tmnAreaZoom";
            tmnAreaZoom.Size = new System.Drawing.Size(131, 22);
            tmnAreaZoom.Text = "ｴﾘｱｽﾞｰﾑ(&R)";
            // 
            // tmnDisplayAll
            // 
            tmnDisplayAll.Name = "tmnDisplayAll";
            tmnDisplayAll.Size = new System.Drawing.Size(131, 22);
            tmnDisplayAll.Text = "全画面(&A)";
            // 
            // toolStripSeparator4
            // 
            toolStripSeparator4.Name = "toolStripSeparator4";
            toolStripSeparator4.Size = new System.Drawing.Size(6, 25);
            // 
            // tslSnap
            // 
            tslSnap.Name = "tslSnap";
            tslSnap.Size = new System.Drawing.Size(40, 22);
            tslSnap.Text = "ｽﾅｯﾌﾟ:";
            // 
            // tcbSnap
            // 
            tcbSnap.AutoSize = false;
            tcbSnap.DropDownStyle = ComboBoxStyle.DropDownList;
            tcbSnap.Items.AddRange(new object[] { "ﾃﾞﾌｫﾙﾄ", "2分点", "3分点", "4分点" });
            tcbSnap.Name = "tcbSnap";
            tcbSnap.Size = new System.Drawing.Size(65, 23);
            // 
            // toolStripSeparator5
            // 
            toolStripSeparator5.Name = "toolStripSeparator5";
            toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
            // 
            // tbtUndo
            // 
            tbtUndo.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtUndo.Enabled = false;
            tbtUndo.Image = (Image)resources.GetObject("tbtUndo.Image");
            tbtUndo.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtUndo.Name = "tbtUndo";
            tbtUndo.Size = new System.Drawing.Size(40, 22);
            tbtUndo.Text = "Undo";
            // 
            // tbtRedo
            // 
            tbtRedo.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtRedo.Enabled = false;
            tbtRedo.Image = (Image)resources.GetObject("tbtRedo.Image");
            tbtRedo.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtRedo.Name = "tbtRedo";
            tbtRedo.Size = new System.Drawing.Size(38, 22);
            tbtRedo.Text = "Redo";
            tbtRedo.ToolTipText = "Redo";
            // 
            // toolStripSeparator6
            // 
            toolStripSeparator6.Name = "toolStripSeparator6";
            toolStripSeparator6.Size = new System.Drawing.Size(6, 25);
            // 
            // tbtNews
            // 
            tbtNews.DisplayStyle = ToolStripItemDisplayStyle.Text;
            tbtNews.Image = (Image)resources.GetObject("tbtNews.Image");
            tbtNews.ImageTransparentColor = System.Drawing.Color.Magenta;
            tbtNews.Name = "tbtNews";
            tbtNews.Size = new System.Drawing.Size(40, 22);
            tbtNews.Text = "News";
            // 
            // tslRemain
            // 
            tslRemain.ForeColor = System.Drawing.Color.Red;
            tslRemain.Name = "tslRemain";
            tslRemain.Size = new System.Drawing.Size(27, 22);
            tslRemain.Text = "残り";
            tslRemain.Visible = false;
            // 
            // grpLayer
            // 
            grpLayer.Controls.Add(rdoText);
            grpLayer.Controls.Add(rdoBody);
            grpLayer.Controls.Add(rdoAnchorBolt);
            grpLayer.Controls.Add(rdoVentHole);
            grpLayer.Controls.Add(rdoSlab);
            grpLayer.Controls.Add(rdoPointFooting);
            grpLayer.Controls.Add(rdoLineFooting);
            grpLayer.Controls.Add(rdoLocation);
            grpLayer.Controls.Add(rdoOutline);
            grpLayer.Controls.Add(rdoSubLine);
            grpLayer.Controls.Add(rdoBaseLine);
            grpLayer.Controls.Add(rdoGrid);
            grpLayer.Controls.Add(lnkCheckOff);
            grpLayer.Controls.Add(lnkCheckOn);
            grpLayer.Controls.Add(chkCode);
            grpLayer.Controls.Add(chkText);
            grpLayer.Controls.Add(chkBody);
            grpLayer.Controls.Add(chkAnchorBolt);
            grpLayer.Controls.Add(chkVentHole);
            grpLayer.Controls.Add(chkSlab);
            grpLayer.Controls.Add(chkPointFooting);
            grpLayer.Controls.Add(chkLineFooting);
            grpLayer.Controls.Add(chkLocation);
            grpLayer.Controls.Add(chkOutline);
            grpLayer.Controls.Add(chkSubLine);
            grpLayer.Controls.Add(chkBaseLine);
            grpLayer.Controls.Add(chkGrid);
            grpLayer.ForeColor = System.Drawing.Color.Chocolate;
            grpLayer.Location = new System.Drawing.Point(5, 55);
            grpLayer.Name = "grpLayer";
            grpLayer.Size = new System.Drawing.Size(120, 400);
            grpLayer.TabIndex = 23;
            grpLayer.TabStop = false;
            grpLayer.Text = "ｵﾌﾞｼﾞｪｸﾄ";
            // 
            // rdoText
            // 
            rdoText.Appearance = Appearance.Button;
            rdoText.Location = new System.Drawing.Point(25, 295);
            rdoText.Name = "rdoText";
            rdoText.Size = new System.Drawing.Size(85, 22);
            rdoText.TabIndex = 38;
            rdoText.TabStop = true;
            rdoText.Text = "ﾃｷｽﾄ";
            rdoText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoText.UseVisualStyleBackColor = true;
            // 
            // rdoBody
            // 
            rdoBody.Appearance = Appearance.Button;
            rdoBody.Location = new System.Drawing.Point(25, 270);
            rdoBody.Name = "rdoBody";
            rdoBody.Size = new System.Drawing.Size(85, 22);
            rdoBody.TabIndex = 37;
            rdoBody.TabStop = true;
            rdoBody.Text = "1階躯体";
            rdoBody.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoBody.UseVisualStyleBackColor = true;
            // 
            // rdoAnchorBolt
            // 
            rdoAnchorBolt.Appearance = Appearance.Button;
            rdoAnchorBolt.Location = new System.Drawing.Point(25, 245);
            rdoAnchorBolt.Name = "rdoAnchorBolt";
            rdoAnchorBolt.Size = new System.Drawing.Size(85, 22);
            rdoAnchorBolt.TabIndex = 36;
            rdoAnchorBolt.TabStop = true;
            rdoAnchorBolt.Text = "A.Bolt";
            rdoAnchorBolt.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoAnchorBolt.UseVisualStyleBackColor = true;
            // 
            // rdoVentHole
            // 
            rdoVentHole.Appearance = Appearance.Button;
            rdoVentHole.Location = new System.Drawing.Point(25, 220);
            rdoVentHole.Name = "rdoVentHole";
            rdoVentHole.Size = new System.Drawing.Size(85, 22);
            rdoVentHole.TabIndex = 35;
            rdoVentHole.TabStop = true;
            rdoVentHole.Text = "人通口";
            rdoVentHole.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoVentHole.UseVisualStyleBackColor = true;
            // 
            // rdoSlab
            // 
            rdoSlab.Appearance = Appearance.Button;
            rdoSlab.Location = new System.Drawing.Point(25, 195);
            rdoSlab.Name = "rdoSlab";
            rdoSlab.Size = new System.Drawing.Size(85, 22);
            rdoSlab.TabIndex = 34;
            rdoSlab.TabStop = true;
            rdoSlab.Text = "ｽﾗﾌﾞ";
            rdoSlab.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoSlab.UseVisualStyleBackColor = true;
            // 
            // rdoPointFooting
            // 
            rdoPointFooting.Appearance = Appearance.Button;
            rdoPointFooting.Location = new System.Drawing.Point(25, 170);
            rdoPointFooting.Name = "rdoPointFooting";
            rdoPointFooting.Size = new System.Drawing.Size(85, 22);
            rdoPointFooting.TabIndex = 33;
            rdoPointFooting.TabStop = true;
            rdoPointFooting.Text = "独立基礎";
            rdoPointFooting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoPointFooting.UseVisualStyleBackColor = true;
            // 
            // rdoLineFooting
            // 
            rdoLineFooting.Appearance = Appearance.Button;
            rdoLineFooting.Location = new System.Drawing.Point(25, 145);
            rdoLineFooting.Name = "rdoLineFooting";
            rdoLineFooting.Size = new System.Drawing.Size(85, 22);
            rdoLineFooting.TabIndex = 32;
            rdoLineFooting.TabStop = true;
            rdoLineFooting.Text = "連続基礎";
            rdoLineFooting.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoLineFooting.UseVisualStyleBackColor = true;
            // 
            // rdoLocation
            // 
            rdoLocation.Appearance = Appearance.Button;
            rdoLocation.Location = new System.Drawing.Point(25, 120);
            rdoLocation.Name = "rdoLocation";
            rdoLocation.Size = new System.Drawing.Size(85, 22);
            rdoLocation.TabIndex = 31;
            rdoLocation.TabStop = true;
            rdoLocation.Text = "2階部指定";
            rdoLocation.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoLocation.UseVisualStyleBackColor = true;
            // 
            // rdoOutline
            // 
            rdoOutline.Appearance = Appearance.Button;
            rdoOutline.Location = new System.Drawing.Point(25, 95);
            rdoOutline.Name = "rdoOutline";
            rdoOutline.Size = new System.Drawing.Size(85, 22);
            rdoOutline.TabIndex = 30;
            rdoOutline.TabStop = true;
            rdoOutline.Text = "外形線";
            rdoOutline.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoOutline.UseVisualStyleBackColor = true;
            // 
            // rdoSubLine
            // 
            rdoSubLine.Appearance = Appearance.Button;
            rdoSubLine.Location = new System.Drawing.Point(25, 70);
            rdoSubLine.Name = "rdoSubLine";
            rdoSubLine.Size = new System.Drawing.Size(85, 22);
            rdoSubLine.TabIndex = 29;
            rdoSubLine.TabStop = true;
            rdoSubLine.Text = "補助線";
            rdoSubLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoSubLine.UseVisualStyleBackColor = true;
            // 
            // rdoBaseLine
            // 
            rdoBaseLine.Appearance = Appearance.Button;
            rdoBaseLine.Checked = true;
            rdoBaseLine.Font = new Font("ＭＳ ゴシック", 9F, FontStyle.Bold, GraphicsUnit.Point, 128);
            rdoBaseLine.Location = new System.Drawing.Point(25, 45);
            rdoBaseLine.Name = "rdoBaseLine";
            rdoBaseLine.Size = new System.Drawing.Size(85, 22);
            rdoBaseLine.TabIndex = 28;
            rdoBaseLine.TabStop = true;
            rdoBaseLine.Text = "通り芯";
            rdoBaseLine.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoBaseLine.UseVisualStyleBackColor = true;
            // 
            // rdoGrid
            // 
            rdoGrid.Appearance = Appearance.Button;
            rdoGrid.Location = new System.Drawing.Point(25, 20);
            rdoGrid.Name = "rdoGrid";
            rdoGrid.Size = new System.Drawing.Size(85, 22);
            rdoGrid.TabIndex = 27;
            rdoGrid.TabStop = true;
            rdoGrid.Text = "ｸﾞﾘｯﾄﾞ";
            rdoGrid.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            rdoGrid.UseVisualStyleBackColor = true;
            // 
            // lnkCheckOff
            // 
            lnkCheckOff.AutoSize = true;
            lnkCheckOff.ForeColor = System.Drawing.Color.Chocolate;
            lnkCheckOff.LinkColor = System.Drawing.Color.Chocolate;
            lnkCheckOff.Location = new System.Drawing.Point(25, 370);
            lnkCheckOff.Name = "lnkCheckOff";
            lnkCheckOff.Size = new System.Drawing.Size(65, 12);
            lnkCheckOff.TabIndex = 26;
            lnkCheckOff.TabStop = true;
            lnkCheckOff.Text = "全てﾁｪｯｸｵﾌ";
            // 
            // lnkCheckOn
            // 
            lnkCheckOn.AutoSize = true;
            lnkCheckOn.ForeColor = System.Drawing.Color.OldLace;
            lnkCheckOn.LinkColor = System.Drawing.Color.Chocolate;
            lnkCheckOn.Location = new System.Drawing.Point(25, 350);
            lnkCheckOn.Name = "lnkCheckOn";
            lnkCheckOn.Size = new System.Drawing.Size(53, 12);
            lnkCheckOn.TabIndex = 25;
            lnkCheckOn.TabStop = true;
            lnkCheckOn.Text = "全てﾁｪｯｸ";
            // 
            // chkCode
            // 
            chkCode.AutoSize = true;
            chkCode.FlatStyle = FlatStyle.Flat;
            chkCode.Location = new System.Drawing.Point(10, 325);
            chkCode.Name = "chkCode";
            chkCode.Size = new System.Drawing.Size(63, 16);
            chkCode.TabIndex = 24;
            chkCode.Text = " 符号等";
            chkCode.UseVisualStyleBackColor = true;
            // 
            // chkText
            // 
            chkText.Checked = true;
            chkText.CheckState = CheckState.Checked;
            chkText.FlatStyle = FlatStyle.Flat;
            chkText.Location = new System.Drawing.Point(10, 295);
            chkText.Name = "chkText";
            chkText.Size = new System.Drawing.Size(15, 20);
            chkText.TabIndex = 22;
            chkText.UseVisualStyleBackColor = true;
            // 
            // chkBody
            // 
            chkBody.FlatStyle = FlatStyle.Flat;
            chkBody.Location = new System.Drawing.Point(10, 270);
            chkBody.Name = "chkBody";
            chkBody.Size = new System.Drawing.Size(15, 20);
            chkBody.TabIndex = 20;
            chkBody.UseVisualStyleBackColor = true;
            // 
            // chkAnchorBolt
            // 
            chkAnchorBolt.FlatStyle = FlatStyle.Flat;
            chkAnchorBolt.Location = new System.Drawing.Point(10, 245);
            chkAnchorBolt.Name = "chkAnchorBolt";
            chkAnchorBolt.Size = new System.Drawing.Size(15, 20);
            chkAnchorBolt.TabIndex = 18;
            chkAnchorBolt.UseVisualStyleBackColor = true;
            // 
            // chkVentHole
            // 
            chkVentHole.Checked = true;
            chkVentHole.CheckState = CheckState.Checked;
            chkVentHole.FlatStyle = FlatStyle.Flat;
            chkVentHole.Location = new System.Drawing.Point(10, 220);
            chkVentHole.Name = "chkVentHole";
            chkVentHole.Size = new System.Drawing.Size(15, 20);
            chkVentHole.TabIndex = 16;
            chkVentHole.UseVisualStyleBackColor = true;
            // 
            // chkSlab
            // 
            chkSlab.Checked = true;
            chkSlab.CheckState = CheckState.Checked;
            chkSlab.FlatStyle = FlatStyle.Flat;
            chkSlab.Location = new System.Drawing.Point(10, 195);
            chkSlab.Name = "chkSlab";
            chkSlab.Size = new System.Drawing.Size(15, 20);
            chkSlab.TabIndex = 14;
            chkSlab.UseVisualStyleBackColor = true;
            // 
            // chkPointFooting
            // 
            chkPointFooting.Checked = true;
            chkPointFooting.CheckState = CheckState.Checked;
            chkPointFooting.FlatStyle = FlatStyle.Flat;
            chkPointFooting.Location = new System.Drawing.Point(10, 170);
            chkPointFooting.Name = "chkPointFooting";
            chkPointFooting.Size = new System.Drawing.Size(15, 20);
            chkPointFooting.TabIndex = 12;
            chkPointFooting.UseVisualStyleBackColor = true;
            // 
            // chkLineFooting
            // 
            chkLineFooting.Checked = true;
            chkLineFooting.CheckState = CheckState.Checked;
            chkLineFooting.FlatStyle = FlatStyle.Flat;
            chkLineFooting.Location = new System.Drawing.Point(10, 145);
            chkLineFooting.Name = "chkLineFooting";
            chkLineFooting.Size = new System.Drawing.Size(15, 20);
            chkLineFooting.TabIndex = 10;
            chkLineFooting.UseVisualStyleBackColor = true;
            // 
            // chkLocation
            // 
            chkLocation.FlatStyle = FlatStyle.Flat;
            chkLocation.Location = new System.Drawing.Point(10, 120);
            chkLocation.Name = "chkLocation";
            chkLocation.Size = new System.Drawing.Size(15, 20);
            chkLocation.TabIndex = 8;
            chkLocation.UseVisualStyleBackColor = true;
            // 
            // chkOutline
            // 
            chkOutline.FlatStyle = FlatStyle.Flat;
            chkOutline.Location = new System.Drawing.Point(10, 95);
            chkOutline.Name = "chkOutline";
            chkOutline.Size = new System.Drawing.Size(15, 20);
            chkOutline.TabIndex = 6;
            chkOutline.UseVisualStyleBackColor = true;
            // 
            // chkSubLine
            // 
            chkSubLine.Checked = true;
            chkSubLine.CheckState = CheckState.Checked;
            chkSubLine.FlatStyle = FlatStyle.Flat;
            chkSubLine.Location = new System.Drawing.Point(10, 70);
            chkSubLine.Name = "chkSubLine";
            chkSubLine.Size = new System.Drawing.Size(15, 20);
            chkSubLine.TabIndex = 4;
            chkSubLine.UseVisualStyleBackColor = true;
            // 
            // chkBaseLine
            // 
            chkBaseLine.Checked = true;
            chkBaseLine.CheckState = CheckState.Checked;
            chkBaseLine.FlatStyle = FlatStyle.Flat;
            chkBaseLine.Location = new System.Drawing.Point(10, 45);
            chkBaseLine.Name = "chkBaseLine";
            chkBaseLine.Size = new System.Drawing.Size(15, 20);
            chkBaseLine.TabIndex = 2;
            chkBaseLine.UseVisualStyleBackColor = true;
            // 
            // chkGrid
            // 
            chkGrid.FlatStyle = FlatStyle.Flat;
            chkGrid.Location = new System.Drawing.Point(10, 20);
            chkGrid.Name = "chkGrid";
            chkGrid.Size = new System.Drawing.Size(15, 20);
            chkGrid.TabIndex = 0;
            chkGrid.UseVisualStyleBackColor = true;
            // 
            // grpCommand
            // 
            grpCommand.Controls.Add(btnDelete);
            grpCommand.Controls.Add(btnCopy);
            grpCommand.Controls.Add(btnMove);
            grpCommand.Controls.Add(btnEdit);
            grpCommand.Controls.Add(btnAdd);
            grpCommand.ForeColor = System.Drawing.Color.Chocolate;
            grpCommand.Location = new System.Drawing.Point(5, 470);
            grpCommand.Name = "grpCommand";
            grpCommand.Size = new System.Drawing.Size(120, 155);
            grpCommand.TabIndex = 24;
            grpCommand.TabStop = false;
            grpCommand.Text = "操作";
            // 
            // btnDelete
            // 
            btnDelete.Location = new System.Drawing.Point(15, 120);
            btnDelete.Name = "btnDelete";
            btnDelete.Size = new System.Drawing.Size(90, 23);
            btnDelete.TabIndex = 6;
            btnDelete.Text = "削  除";
            btnDelete.UseVisualStyleBackColor = true;
            // 
            // btnCopy
            // 
            btnCopy.Location = new System.Drawing.Point(15, 95);
            btnCopy.Name = "btnCopy";
            btnCopy.Size = new System.Drawing.Size(90, 23);
            btnCopy.TabIndex = 5;
            btnCopy.Text = "複  写";
            btnCopy.UseVisualStyleBackColor = true;
            // 
            // btnMove
            // 
            btnMove.Location = new System.Drawing.Point(15, 70);
            btnMove.Name = "btnMove";
            btnMove.Size = new System.Drawing.Size(90, 23);
            btnMove.TabIndex = 4;
            btnMove.Text = "移  動";
            btnMove.UseVisualStyleBackColor = true;
            // 
            // btnEdit
            // 
            btnEdit.Location = new System.Drawing.Point(15, 45);
            btnEdit.Name = "btnEdit";
            btnEdit.Size = new System.Drawing.Size(90, 23);
            btnEdit.TabIndex = 3;
            btnEdit.Text = "編  集";
            btnEdit.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            btnAdd.Location = new System.Drawing.Point(15, 20);
            btnAdd.Name = "btnAdd";
            btnAdd.Size = new System.Drawing.Size(90, 23);
            btnAdd.TabIndex = 2;
            btnAdd.Text = "追  加";
            btnAdd.UseVisualStyleBackColor = true;
            // 
            // tab
            // 
            tab.Controls.Add(tab0);
            tab.Controls.Add(tab1);
            tab.Location = new System.Drawing.Point(135, 48);
            tab.Name = "tab";
            tab.SelectedIndex = 0;
            tab.Size = new System.Drawing.Size(825, 22);
            tab.TabIndex = 25;
            // 
            // tab0
            // 
            tab0.Location = new System.Drawing.Point(4, 22);
            tab0.Name = "tab0";
            tab0.Padding = new Padding(3);
            tab0.Size = new System.Drawing.Size(817, 0);
            tab0.TabIndex = 0;
            tab0.Text = "基礎伏";
            tab0.UseVisualStyleBackColor = true;
            // 
            // tab1
            // 
            tab1.Location = new System.Drawing.Point(4, 24);
            tab1.Name = "tab1";
            tab1.Padding = new Padding(3);
            tab1.Size = new System.Drawing.Size(817, 0);
            tab1.TabIndex = 1;
            tab1.Text = "１階躯体";
            tab1.UseVisualStyleBackColor = true;
            // 
            // err
            // 
            err.ContainerControl = this;
            // 
            // ctmSlab
            // 
            ctmSlab.Items.AddRange(new ToolStripItem[] { ctmSlabArea, ctmSlabBlockRectangle });
            ctmSlab.Name = "ctmSlab";
            ctmSlab.Size = new System.Drawing.Size(161, 48);
            // 
            // ctmSlabArea
            // 
            ctmSlabArea.Name = "ctmSlabArea";
            ctmSlabArea.Size = new System.Drawing.Size(160, 22);
            ctmSlabArea.Text = "ｽﾗﾌﾞｴﾘｱ(多角形)";
            // 
            // ctmSlabBlockRectangle
            // 
            ctmSlabBlockRectangle.Name = "ctmSlabBlockRectangle";
            ctmSlabBlockRectangle.Size = new System.Drawing.Size(160, 22);
            ctmSlabBlockRectangle.Text = "ｽﾗﾌﾞﾌﾞﾛｯｸ(矩形)";
            // 
            // ctmCopy
            // 
            ctmCopy.Items.AddRange(new ToolStripItem[] { ctmPCopy, ctmNCopy });
            ctmCopy.Name = "ctmSlab";
            ctmCopy.Size = new System.Drawing.Size(129, 48);
            // 
            // ctmPCopy
            // 
            ctmPCopy.Name = "ctmPCopy";
            ctmPCopy.Size = new System.Drawing.Size(128, 22);
            ctmPCopy.Text = "ﾎﾟｲﾝﾄ指定";
            // 
            // ctmNCopy
            // 
            ctmNCopy.Name = "ctmNCopy";
            ctmNCopy.Size = new System.Drawing.Size(128, 22);
            ctmNCopy.Text = "数値指定";
            // 
            // ctmMove
            // 
            ctmMove.Items.AddRange(new ToolStripItem[] { ctmPMove, ctmNMove });
            ctmMove.Name = "ctmSlab";
            ctmMove.Size = new System.Drawing.Size(129, 48);
            // 
            // ctmPMove
            // 
            ctmPMove.Name = "ctmPMove";
            ctmPMove.Size = new System.Drawing.Size(128, 22);
            ctmPMove.Text = "ﾎﾟｲﾝﾄ指定";
            // 
            // ctmNMove
            // 
            ctmNMove.Name = "ctmNMove";
            ctmNMove.Size = new System.Drawing.Size(128, 22);
            ctmNMove.Text = "数値指定";
            // 
            // ctmLinear
            // 
            ctmLinear.Items.AddRange(new ToolStripItem[] { ctmStartAndEnd, ctmStartAndLength });
            ctmLinear.Name = "ctmLinear";
            ctmLinear.Size = new System.Drawing.Size(131, 48);
            // 
            // ctmStartAndEnd
            // 
            ctmStartAndEnd.Name = "ctmStartAndEnd";
            ctmStartAndEnd.Size = new System.Drawing.Size(130, 22);
            ctmStartAndEnd.Text = "始点+終点";
            // 
            // ctmStartAndLength
            // 
            ctmStartAndLength.Name = "ctmStartAndLength";
            ctmStartAndLength.Size = new System.Drawing.Size(130, 22);
            ctmStartAndLength.Text = "始点+長さ";
            // 
            // ctmBody
            // 
            ctmBody.Items.AddRange(new ToolStripItem[] { ctmColumn, ctmWall, ctmFloorLoad });
            ctmBody.Name = "ctmLinear";
            ctmBody.Size = new System.Drawing.Size(124, 70);
            // 
            // ctmColumn
            // 
            ctmColumn.Name = "ctmColumn";
            ctmColumn.Size = new System.Drawing.Size(123, 22);
            ctmColumn.Text = "1階柱(&C)";
            // 
            // ctmWall
            // 
            ctmWall.Name = "ctmWall";
            ctmWall.Size = new System.Drawing.Size(123, 22);
            ctmWall.Text = "1階壁(&W)";
            // 
            // ctmFloorLoad
            // 
            ctmFloorLoad.Name = "ctmFloorLoad";
            ctmFloorLoad.Size = new System.Drawing.Size(123, 22);
            ctmFloorLoad.Text = "1階床(&F)";
            // 
            // ctmCode
            // 
            ctmCode.Items.AddRange(new ToolStripItem[] { ctmShowCode, ctmShowNL, ctmShowNS, ctmHideCode });
            ctmCode.Name = "ctmCode";
            ctmCode.Size = new System.Drawing.Size(137, 92);
            // 
            // ctmShowCode
            // 
            ctmShowCode.Name = "ctmShowCode";
            ctmShowCode.Size = new System.Drawing.Size(136, 22);
            ctmShowCode.Text = "符号(&C)";
            // 
            // ctmShowNL
            // 
            ctmShowNL.Name = "ctmShowNL";
            ctmShowNL.Size = new System.Drawing.Size(136, 22);
            ctmShowNL.Text = "長期軸力(L)";
            // 
            // ctmShowNS
            // 
            ctmShowNS.Name = "ctmShowNS";
            ctmShowNS.Size = new System.Drawing.Size(136, 22);
            ctmShowNS.Text = "短期軸力(S)";
            // 
            // ctmHideCode
            // 
            ctmHideCode.Name = "ctmHideCode";
            ctmHideCode.Size = new System.Drawing.Size(136, 22);
            ctmHideCode.Text = "非表示(&X)";
            // 
            // frmDesigner
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            BackColor = System.Drawing.Color.OldLace;
            ClientSize = new Size(984, 711);
            Controls.Add(tab);
            Controls.Add(grpCommand);
            Controls.Add(grpLayer);
            Controls.Add(ts);
            Controls.Add(dp);
            Controls.Add(sts);
            Controls.Add(mnu);
            Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            ForeColor = System.Drawing.Color.Chocolate;
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            MainMenuStrip = mnu;
            Margin = new Padding(3, 2, 3, 2);
            Name = "frmDesigner";
            WindowState = FormWindowState.Maximized;
            FormClosing += frmDesigner_FormClosing;
            Load += frmDesigner_Load;
            Shown += frmDesigner_Shown;
            Resize += frmDesigner_Resize;
            mnu.ResumeLayout(false);
            mnu.PerformLayout();
            sts.ResumeLayout(false);
            sts.PerformLayout();
            ((ISupportInitialize)dp).EndInit();
            ts.ResumeLayout(false);
            ts.PerformLayout();
            grpLayer.ResumeLayout(false);
            grpLayer.PerformLayout();
            grpCommand.ResumeLayout(false);
            tab.ResumeLayout(false);
            ((ISupportInitialize)err).EndInit();
            ctmSlab.ResumeLayout(false);
            ctmCopy.ResumeLayout(false);
            ctmMove.ResumeLayout(false);
            ctmLinear.ResumeLayout(false);
            ctmBody.ResumeLayout(false);
            ctmCode.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }


        #endregion
    }
}
