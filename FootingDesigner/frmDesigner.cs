/*
 * Runs the main designer window: loading prepares the shared Fd object (registry link, config,
 * undo/redo folders, parameter and load tables), creates the undo/redo manager and opens any file
 * given at start-up, then wires events through AddHandler. Keyboard keys and the mouse wheel zoom
 * and pan the drawing panel dp, and m_ZoomRatio carries the current factor between calls, so each
 * step multiplies from it. Resizing refits the drawing and moves each open child form to the
 * panel's top-right corner. Closing asks for confirmation, then removes the undo/redo files and
 * writes the config.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        private MenuStrip mnu;
        private ToolStripMenuItem mnuFile;
        private ToolStripMenuItem mnuView;
        private ToolStripMenuItem mnuCalc;
        private ToolStripMenuItem mnuTools;
        private ToolStripMenuItem mnuHelp;
        private ToolStripMenuItem mnuEdit;
        private StatusStrip sts;
        private ToolStripStatusLabel slExplain;
        private ToolStripStatusLabel slCoordinate;
        private ToolStripStatusLabel slNote;
        private DrawingPanel dp;
        private ToolStrip ts;
        private ToolStripButton tbtNew;
        private ToolStripButton tbtOpen;
        private ToolStripButton tbtSave;
        private ToolStripButton tbtStretch;
        private ToolStripButton tbtOverWrite;
        private ToolStripButton tbtPrint;
        private ToolStripButton tbtInfo;
        private ToolStripButton tbtLoad;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripDropDownButton tdbSelectArea;
        private ToolStripDropDownButton tdbSelectMulti;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripDropDownButton tdbCalc;
        private ToolStripButton tbtDrawing;
        private ToolStripButton tbtList;
        private ToolStripButton tbtRedo;
        private ToolStripSeparator toolStripSeparator3;
        private ToolStripDropDownButton tdbZoom;
        private ToolStripButton tbtEstimate;
        private ToolStripDropDownButton tdbMeasure;
        private ToolStripSeparator toolStripSeparator4;
        private ToolStripButton tbtUndo;
        private ToolStripSeparator toolStripSeparator5;
        private ToolStripButton tbtNews;
        private GroupBox grpLayer;
        private GroupBox grpCommand;
        private TabControl tab;
        private TabPage tab0;
        private TabPage tab1;
        private CheckBox chkGrid;
        private CheckBox chkBody;
        private CheckBox chkAnchorBolt;
        private CheckBox chkVentHole;
        private CheckBox chkSlab;
        private CheckBox chkPointFooting;
        private CheckBox chkLineFooting;
        private CheckBox chkLocation;
        private CheckBox chkOutline;
        private CheckBox chkSubLine;
        private CheckBox chkBaseLine;
        private CheckBox chkText;
        private CheckBox chkCode;
        private LinkLabel lnkCheckOff;
        private LinkLabel lnkCheckOn;
        private Button btnEdit;
        private Button btnAdd;
        private RadioButton rdoGrid;
        private Button btnDelete;
        private Button btnCopy;
        private Button btnMove;
        private RadioButton rdoText;
        private RadioButton rdoBody;
        private RadioButton rdoAnchorBolt;
        private RadioButton rdoVentHole;
        private RadioButton rdoSlab;
        private RadioButton rdoPointFooting;
        private RadioButton rdoLineFooting;
        private RadioButton rdoLocation;
        private RadioButton rdoOutline;
        private RadioButton rdoSubLine;
        private RadioButton rdoBaseLine;
        private ToolStripMenuItem mnuNew;
        private ToolStripMenuItem mnuOpen;
        private ToolStripMenuItem mnuImport;
        private ToolStripMenuItem mnuImportBody;
        private ToolStripMenuItem mnuSave;
        private ToolStripMenuItem mnuOverWrite;
        private ToolStripMenuItem mnuPrint;
        private ToolStripMenuItem mnuGenerateBaseLines;
        private ToolStripMenuItem mnuInfo;
        private ToolStripMenuItem mnuLoad;
        private ToolStripSeparator mnuSep0;
        private ToolStripMenuItem mnuLicenseKey;
        private ToolStripMenuItem mnuConfig;
        private ToolStripMenuItem mnuParameter;
        private ToolStripSeparator mnuSep1;
        private ToolStripMenuItem mnuRecentFile0;
        private ToolStripMenuItem mnuRecentFile1;
        private ToolStripMenuItem mnuRecentFile2;
        private ToolStripSeparator mnuSep2;
        private ToolStripMenuItem mnuQuit;
        private ToolStripMenuItem mnuShowAll;
        private ToolStripMenuItem mnuHideAll;
        private ToolStripSeparator mnuSep3;
        private ToolStripMenuItem mnuShowGrid;
        private ToolStripMenuItem mnuShowBaseLine;
        private ToolStripMenuItem mnuShowSubLine;
        private ToolStripMenuItem mnuShowOutline;
        private ToolStripMenuItem mnuShowLocation;
        private ToolStripMenuItem mnuShowLineFooting;
        private ToolStripMenuItem mnuShowPointFooting;
        private ToolStripMenuItem mnuShowSlabArea;
        private ToolStripMenuItem mnuShowSlabBlock;
        private ToolStripMenuItem mnuShowVentHole;
        private ToolStripMenuItem mnuShowAnchorBolt;
        private ToolStripMenuItem mnuShowBody;
        private ToolStripMenuItem mnuShowText;
        private ToolStripMenuItem mnuSelectArea;
        private ToolStripMenuItem mnuSelectMulti;
        private ToolStripMenuItem mnuStretch;
        private ToolStripSeparator mnuSep4;
        private ToolStripMenuItem mnuUndo;
        private ToolStripMenuItem mnuRedo;
        private ToolStripMenuItem mnuCalcFooting;
        private ToolStripMenuItem mnuOutputResult;
        private ToolStripSeparator mnuSep5;
        private ToolStripMenuItem mnuDesignLoad;
        private ToolStripMenuItem mnuStress;
        private ToolStripMenuItem mnuDrawing;
        private ToolStripMenuItem mnuList;
        private ToolStripMenuItem mnuEstimate;
        private ToolStripMenuItem mnuInitializeFooting;
        private ToolStripMenuItem mnu3D;
        private ToolStripMenuItem mnuMeasure;
        private ToolStripMenuItem mnuZoom;
        private ToolStripMenuItem mnuManual;
        private ToolStripMenuItem mnuDocument;
        private ToolStripMenuItem mnuTutorialVideo;
        private ToolStripMenuItem mnuVersion;
        private ToolStripMenuItem mnuAreaMove;
        private ToolStripMenuItem mnuAreaCopy;
        private ToolStripMenuItem mnuAreaDelete;
        private ToolStripMenuItem mnuDistanceFromLtoL;
        private ToolStripMenuItem mnuMultiMove;
        private ToolStripMenuItem mnuMultiCopy;
        private ToolStripMenuItem mnuMultiDelete;
        private ToolStripMenuItem mnuDistanceFromPtoP;
        private ToolStripMenuItem mnuAngle;
        private ToolStripMenuItem mnuArea;
        private ToolStripMenuItem mnuAreaZoom;
        private ToolStripMenuItem mnuDisplayAll;
        private ToolStripMenuItem tmnAreaMove;
        private ToolStripMenuItem tmnAreaCopy;
        private ToolStripMenuItem tmnAreaDelete;
        private ToolStripMenuItem tmnMultiMove;
        private ToolStripMenuItem tmnMultiCopy;
        private ToolStripMenuItem tmnMultiDelete;
        private ToolStripMenuItem tmnCalcFooting;
        private ToolStripMenuItem tmnOutputResult;
        private ToolStripSeparator tmnSep0;
        private ToolStripMenuItem tmnDesignLoad;
        private ToolStripMenuItem tmnStress;
        private ToolStripMenuItem tmnDistanceFromLtoL;
        private ToolStripMenuItem tmnDistanceFromPtoP;
        private ToolStripMenuItem tmnAngle;
        private ToolStripMenuItem tmnArea;
        private ToolStripMenuItem tmnAreaZoom;
        private ToolStripMenuItem tmnDisplayAll;
        private ToolStripMenuItem mnuImportCsv;
        private ToolStripMenuItem mnuImportJdo;
        private ToolStripMenuItem mnuImportWdo;
        private ToolStripLabel tslRemain;
        private ToolTip tip;
        private ToolTip tipProperty;
        private ErrorProvider err;
        private System.Windows.Forms.Timer tm;
        private OpenFileDialog ofd;
        private SaveFileDialog sfd;
        private ContextMenuStrip ctmSlab;
        private ToolStripMenuItem ctmSlabArea;
        private ToolStripMenuItem ctmSlabBlockRectangle;
        private ContextMenuStrip ctmCopy;
        private ToolStripMenuItem ctmPCopy;
        private ToolStripMenuItem ctmNCopy;
        private ContextMenuStrip ctmMove;
        private ToolStripMenuItem ctmPMove;
        private ToolStripMenuItem ctmNMove;
        private ContextMenuStrip ctmLinear;
        private ToolStripMenuItem ctmStartAndEnd;
        private ToolStripMenuItem ctmStartAndLength;
        private ContextMenuStrip ctmBody;
        private ToolStripMenuItem ctmColumn;
        private ToolStripMenuItem ctmWall;
        private ToolStripMenuItem ctmFloorLoad;
        private ContextMenuStrip ctmCode;
        private ToolStripMenuItem ctmShowCode;
        private ToolStripMenuItem ctmShowNL;
        private ToolStripMenuItem ctmShowNS;
        private ToolStripMenuItem ctmHideCode;
        private PrintDocument pd;
        private ToolStripMenuItem mnuOpenXml;
        private ToolStripMenuItem mnuShowCode;
        private ToolStripMenuItem mnuShowNL;
        private ToolStripMenuItem mnuShowNS;
        private ToolStripLabel tslSnap;
        private ToolStripComboBox tcbSnap;
        private ToolStripSeparator toolStripSeparator6;
        private ToolStripButton tbt3D;
        /// <summary>
        /// Shared application object passed in by the constructor; the load, resize and close
        /// handlers all call into it, so it must be non-null before the form loads.
        /// </summary>
        private Fd m_Fd = null;
        private Footing m_Fg = null;
        private Slab m_Slab = null;
        /// <summary>
        /// Current selection mode, written from outside through the write-only Mode property.
        /// </summary>
        private SelectedModeEnum m_Mode = SelectedModeEnum.BaseLine;
        private SelectedCommandEnum m_Command = SelectedCommandEnum.Neutral;
        private LayerEnum m_Layer = LayerEnum.BaseLine;
        private string m_FileName = string.Empty;
        /// <summary>
        /// Null until frmDesigner_Load builds it, so Urm returns null if read before the form has
        /// loaded.
        /// </summary>
        private UndoRedoManager m_Urm = null;
        /// <summary>
        /// Child editor forms; while non-null, each is moved by frmDesigner_Resize so its right
        /// edge lines up with dp's right edge at dp's top.
        /// </summary>
        private frmFooting m_FormFooting = null;
        private frmVentHole m_FormVentHole = null;
        private frmSlabArea m_FormSlabArea = null;
        private frmWall m_FormWall = null;
        private frmWall4Go m_FormWall4Go = null;
        private frmColumn m_FormColumn = null;
        private frmFloor m_FormFloor = null;
        private frmDesignLoad m_FormDesignLoad = null;
        private frmStress m_FormStress = null;
        private frm3D m_Form3D = null;
        private List<Footing> m_Footings = new List<Footing>();
        /// <summary>
        /// Current zoom factor. The wheel keeps it between 0.1 and 20; Home and a resize reset it
        /// to 1.
        /// </summary>
        private float m_ZoomRatio = 1.0f;
        /// <summary>
        /// Factor applied per zoom step: zooming in multiplies by 1.2, and zooming out multiplies
        /// by 1/1.2, about 0.833.
        /// </summary>
        private float m_ZoomUnit = 1.2f;
        /// <summary>
        /// Pan distance passed to dp.Shift for each arrow key press.
        /// </summary>
        private float m_Delta = 500.0f;
        /// <summary>
        /// Earlier mode and layer, exposed read-only through PrevMode and PrevLayer.
        /// </summary>
        private SelectedModeEnum m_PrevMode = SelectedModeEnum.Default;
        private LayerEnum m_PrevLayer = LayerEnum.Default;
        private float m_PrevX = 0.0f;
        private float m_PrevY = 0.0f;
        private string m_ABoltType = string.Empty;
        private string m_ABoltStart = string.Empty;
        private string m_ABoltPitch = "0";
        private bool m_AvoidLayerStatusChanged = false;
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent runs before fd is stored; m_Fd is first used in frmDesigner_Load.
        /// </summary>
        public frmDesigner(Fd fd)
        {
            InitializeComponent();

            m_Fd = fd;
        }

        /// <summary>
        /// Write-only: outside code sets the mode, but only this form reads m_Mode.
        /// </summary>
        public SelectedModeEnum Mode
        {
            set
            {
                m_Mode = value;
            }
        }

        public SelectedModeEnum PrevMode
        {
            get
            {
                return m_PrevMode;
            }
        }

        public LayerEnum Layer
        {
            set
            {
                m_Layer = value;
            }
        }

        public LayerEnum PrevLayer
        {
            get
            {
                return m_PrevLayer;
            }
        }

        public UndoRedoManager Urm
        {
            get
            {
                return m_Urm;
            }
        }

        #region イベント

        /// <summary>
        /// Start-up sequence. Errors at any step are shown as a warning and skip the rest of the
        /// try block. The finally block still calls AddHandler and restores the cursor, so events
        /// are wired even after a failed load.
        /// </summary>
        private void frmDesigner_Load(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;
                Text = Application.ProductName + "：新規";
                // Refresh paints the new title and wait cursor before the slower file work below.
                Refresh();

                //レジストリにキーが未登録ならば登録
                if (!m_Fd.HasRegistryKey()) m_Fd.LinkExtToApp();

                //ｺﾝﾌｨｸﾞﾌｧｲﾙの読込
                m_Fd.ReadConfig();

                // When Fd.IsFraud is set, a warning is shown and Close is called.
                if (Fd.IsFraud)
                {
                    var message = "ｼｽﾃﾑｸﾛｯｸの不正が検知されました。ｱﾌﾟﾘｹｰｼｮﾝを終了します。";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Close();
                }

                // The undo and redo folders are created before UndoRedoManager is given their
                // paths.
                m_Fd.CreateUndoRedoFolder();

                //UndoRedoｸﾗｽ
                m_Urm = new UndoRedoManager(m_Fd.UndoFolder, m_Fd.RedoFolder);

                m_Fd.CopyTemplateLoadFile();
                m_Fd.CopySpanTableFile();

                //ﾊﾟﾗﾒｰﾀ設定ﾌｧｲﾙの読込
                m_Fd.ReadParameter();

                //設計用自重表の作成
                m_Fd.CreateDeadLoadTable();

                //設計用積載荷重表の作成
                m_Fd.CreateLiveLoadTable();

                //積雪荷重表の作成
                m_Fd.CreateSnowLoadTable();

                //金物表の作成
                m_Fd.ReadHardware();

                //部材荷重ﾘｽﾄの読込
                m_Fd.ReadLoadItem();

                //地震荷重表の作成
                m_Fd.CreateQuakeTable();

                //風圧荷重表の作成
                m_Fd.CreateWindTable();

                m_Fg = new Footing();
                m_Slab = new Slab();

                UpdateRecentFileMenu();
                SetCommandStatus();

                // Snap combo starts on its default entry.
                tcbSnap.Text = "ﾃﾞﾌｫﾙﾄ";

                dp.Mode = ModeEnum.SelectArea;

                //ｽﾅｯﾌﾟする
                dp.SnapLineEnd = true;
                dp.SnapPointObject = true;

                //定義点の表示
                DrawBaseLine();

                // Clears the changed flag after the base lines are drawn, so start-up drawing
                // alone does not trigger the unsaved-changes prompt on exit.
                dp.Changed=false;

                //ﾗｲｾﾝｽｷｰの有効期限表示のﾁｪｯｸ
                var ts = Fd.ExpirationDate - DateTime.Today;
                // The cast truncates the fraction of a day. The label appears only for 0 to 30
                // days left; for example, an expiry 10 days ahead shows 10, while a past date
                // (negative) or one 31 or more days ahead leaves the label as set in the designer.
                var sa = (int)ts.TotalDays;
                if (0 <= sa && sa < 31)
                {
                    tslRemain.Visible = true;
                    tslRemain.Text = "ﾗｲｾﾝｽｷｰ有効期限まで残り" + sa.ToString() + "日";
                }

                //会社データが登録されていなければ、初期設定
                if (m_Fd.MyName == string.Empty)
                {
                    MessageBox.Show("初期設定を行って下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    mnuConfig_Click(this, EventArgs.Empty);
                }

                //ｺﾏﾝﾄﾞﾗｲﾝ引数がﾌｧｲﾙ名の場合は開く
                if (File.Exists(m_Fd.FdFileName))
                {
                    // ToUpper makes the extension test case-insensitive, so a name ending in
                    // .ftd.xml goes to LoadXml and any other existing file goes to LoadData.
                    if (m_Fd.FdFileName.ToUpper().EndsWith(".FTD.XML")) LoadXml(m_Fd.FdFileName); else
                    LoadData(m_Fd.FdFileName);
                    // Quake and wind entries are added after the data is loaded, before the
                    // changed flag is cleared.
                    m_Fd.AddQuake();
                    m_Fd.AddWind();
                    // Unchanged, as after 開く.
                    dp.Changed = false;
                    Text = Application.ProductName + "：" + Fd.GetFileNameWithoutExt(m_Fd.FdFileName);
                }
                else if (File.Exists(m_Fd.SyralioFileName))
                {
                    // Only tried when the first file name does not exist, and the CSV name only
                    // when neither of the first two exists. These two imports then open the info
                    // dialog and keep the new-file title.
                    LoadSyralioData(m_Fd.SyralioFileName);
                    mnuInfo_Click(this, EventArgs.Empty);
                }
                else if (File.Exists(m_Fd.CsvFileName))
                {
                    LoadCsvData(m_Fd.CsvFileName);
                    mnuInfo_Click(this, EventArgs.Empty);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                AddHandler();
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs after the window is first shown. Failures from the version check are reported as a
        /// warning instead of stopping start-up.
        /// </summary>
        private void frmDesigner_Shown(object sender, EventArgs e)
        {
            try
            {
                //最新版がﾘﾘｰｽされていれば通知
                if (Fd.ExistNewVersion())
                {
                    var message = "最新版がﾘﾘｰｽされています。ｳｪﾌﾞｻｲﾄをご覧下さい。\r\n https://footing-designer.example/";
                    MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void frmDesigner_Resize(object sender, EventArgs e)
        {
            try
            {
                // The cursor position is converted to panel coordinates and passed to the same
                // refit call the Home key uses. Pan offsets and the zoom ratio then go back to
                // their start values.
                var pt = dp.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
                dp.Zoom(pt, 0.0f, 1.2f, 0.833f);

                dp.X = 0.0f;
                dp.Y = 0.0f;
                m_ZoomRatio = 1.0f;

                // Each open child form is placed so its right edge meets dp's right edge, at dp's
                // top; PointToScreen turns the form-relative point into screen coordinates.
                if (m_FormFooting != null) m_FormFooting.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormFooting.Width, dp.Top));
                if (m_FormVentHole != null) m_FormVentHole.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormVentHole.Width, dp.Top));
                if (m_FormSlabArea != null) m_FormSlabArea.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormSlabArea.Width, dp.Top));
                if (m_FormWall != null) m_FormWall.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormWall.Width, dp.Top));
                if (m_FormWall4Go != null) m_FormWall4Go.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormWall4Go.Width, dp.Top));
                if (m_FormColumn != null) m_FormColumn.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormColumn.Width, dp.Top));
                if (m_FormFloor != null) m_FormFloor.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormFloor.Width, dp.Top));
                if (m_FormDesignLoad != null) m_FormDesignLoad.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormDesignLoad.Width, dp.Top));
                if (m_FormStress != null) m_FormStress.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormStress.Width, dp.Top));
                if (m_Form3D != null) m_Form3D.Location = PointToScreen(new Point(dp.Left + dp.Width - m_Form3D.Width, dp.Top));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Asks for confirmation before closing, with a stronger message when dp.Changed says there
        /// are unsaved edits. Cancel sets e.Cancel and keeps the window open.
        /// </summary>
        private void frmDesigner_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // This return still runs the finally block: e.Cancel stays false, so the undo/redo
                // files are deleted, but WriteConfig is skipped because IsFraud is checked again
                // there.
                if (Fd.IsFraud) return;

                if (dp.Changed)
                {
                    var message = "ﾃﾞｰﾀは変更されています。\n変更を破棄してｱﾌﾟﾘｹｰｼｮﾝを終了します。\nよろしいですか？";
                    var result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
                else
                {
                    var message = "ｱﾌﾟﾘｹｰｼｮﾝを終了します。\nよろしいですか？";
                    var result = MessageBox.Show(message, Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                    if (result == DialogResult.Cancel)
                    {
                        e.Cancel = true;
                        return;
                    }
                }
            }
            catch (Exception ex)
            {
                // If an exception occurs before e.Cancel is set, the message is shown and the
                // close goes ahead.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Only when the window really closes: a cancelled quit leaves the undo/redo files
                // and Config.xml as they are.
                if (!e.Cancel)
                {
                    //ﾌｧｲﾙの削除
                    m_Fd.DeleteUndoRedoFiles();

                    //ｺﾝﾌｨｸﾞﾌｧｲﾙの書込
                    if (!Fd.IsFraud) m_Fd.WriteConfig();
                }
            }
        }

        /// <summary>
        /// Handles navigation keys before the focused control sees them. Masking with KeyCode drops
        /// Shift, Ctrl and Alt, so Ctrl+Left pans the same as Left. Returning true for handled keys
        /// keeps the arrows from moving focus among the checkboxes and radio buttons.
        /// </summary>
        protected override bool ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            var pt = dp.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));
            var keyCode = keyData & System.Windows.Forms.Keys.KeyCode;

            switch (keyCode)
            {
                case Keys.Home:
                    #region 全体を画面に表示

                    dp.Zoom(pt, 0.0f, 1.2f, 0.833f);

                    dp.X = 0.0f;
                    dp.Y = 0.0f;
                    m_ZoomRatio = 1.0f;

                    #endregion
                    break;

                case Keys.PageUp:
                    #region 拡大

                    // Example: from 1.0, one press gives 1.2. Starting from 1.0, the nineteenth
                    // press would reach about 22.19 and is capped at 20. A result within 0.1 of 1
                    // snaps to exactly 1.
                    var r = m_ZoomRatio;
                    r *= m_ZoomUnit;
                    if (Math.Abs(r - 1.0f) < 0.1) r = 1.0f;
                    if (r > 20.0f) r = 20.0f;

                    dp.Zoom(pt, r, 1.2f, 0.833f);

                    m_ZoomRatio = r;
                    #endregion
                    break;

                case Keys.PageDown:
                    #region 縮小

                    // Example: from 1.2, 1.2 × (1/1.2) is near 1 and snaps to exactly 1.0. From
                    // 1.0, the result is about 0.833, which is outside the snap band. Starting
                    // from 1.0, the thirteenth press would give about 0.0935 and is raised to 0.1.
                    var l = m_ZoomRatio;
                    l *= 1.0f / m_ZoomUnit;
                    if (Math.Abs(l - 1.0f) < 0.1) l = 1.0f;
                    if (l < 0.1f) l = 0.1f;

                    dp.Zoom(pt, l, 1.2f, 0.833f);

                    m_ZoomRatio = l;
                    #endregion
                    break;

                case Keys.Left:
                    // Left and Down pass +m_Delta and Right and Up pass -m_Delta; the direction
                    // the view moves depends on dp.Shift.
                    dp.Shift(m_Delta, 0.0f);
                    break;

                case Keys.Right:
                    dp.Shift(-m_Delta, 0.0f);
                    break;

                case Keys.Up:
                    dp.Shift(0.0f, -m_Delta);
                    break;

                case Keys.Down:
                    dp.Shift(0.0f, m_Delta);
                    break;

                default:
                    // Keys not handled above go on to the menus (F1, Alt mnemonics, shortcuts).
                    return base.ProcessCmdKey(ref msg, keyData);
            }

            // The panel is redrawn after every key handled above.
            dp.Refresh();

            // True tells WinForms the key was consumed.
            return true;
        }

        /// <summary>
        /// ﾏｳｽﾎｲｰﾙ回転ｲﾍﾞﾝﾄ
        /// </summary>
        private void frmDesign_MouseWheel(object sender, MouseEventArgs e)
        {
            // Each wheel event is one zoom step around the cursor, whatever the size of e.Delta.
            try
            {
                var r = m_ZoomRatio;
                var pt = dp.PointToClient(new Point(Cursor.Position.X, Cursor.Position.Y));

                // A zero or positive Delta zooms in, and only a negative Delta zooms out.
                if (!(e.Delta < 0))
                {
                    r *= m_ZoomUnit;
                }
                else
                {
                    r *= 1.0f / m_ZoomUnit;
                }

                // Same snapping as the keys, plus limits on both sides. For example, at 20, a
                // further step in gives 24 and is cut back to 20; a step out from 20 gives about
                // 16.67, not the earlier value in the sequence from 1.
                if (Math.Abs(r - 1.0f) < 0.1) r = 1.0f;
                if (r < 0.1f) r = 0.1f;
                else if (r > 20.0f) r = 20.0f;

                // The cursor point anchors the zoom, and dp is repainted at once since the wheel
                // does not go through ProcessCmdKey.
                dp.Zoom(pt, r, 1.2f, 0.833f);

                m_ZoomRatio = r;
                dp.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion
    }
}
