/*
 * Editor form for a footing. The constructor stores the property data, drawing panel, footing and
 * designer form it is given, resets the footing's heights, thickness and bar-center values to the
 * standard constants, and builds its table. The caller then configures the form through write-only
 * properties that set the index, location text, multi-selection flag, update-button visibility and
 * the line or point objects being edited. The remaining fields hold the designer-made controls,
 * string snapshots of initial parameter values, and one boolean per parameter or option recording
 * whether it changed.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using C1.Win.FlexGrid;

namespace FootingDesigner
{
    /// <summary>
    /// フーチングの編集
    /// </summary>
    public partial class frmFooting : Form
    {
        /// <summary>
        /// 
        /// </summary>
        /// <param name="fd"></param>
        /// <param name="dp"></param>
        /// <param name="fg"></param>
        /// <param name="frm"></param>
        public frmFooting(Fd fd, SYRALIO.DrawingPanel dp, Footing fg, frmDesigner frm)
        {
            // フォーム部品の初期化
            this.InitializeComponent();

            // パラメータ
            this.m_Fd = fd;
            // The parameter dp hides the control field this.dp, so m_Dp holds the caller's panel
            // while this.dp stays the form's own panel control.
            this.m_Dp = dp;
            // The parameter fg likewise hides the grid field this.fg; m_Fg keeps the caller's
            // footing object, which the next assignments change in place.
            this.m_Fg = fg;

            // パラメータの初期化
            this.m_Fg.h1 = Footing.StandardHeight;
            // Together with h1 just above, these writes replace whatever the caller's footing held
            // before the editor opened, so any earlier values on that object are lost.
            this.m_Fg.h2 = Footing.StandardDepth;
            // The thickness default comes from Slab, not from Footing like the other values.
            this.m_Fg.t = Slab.StandardThickness;
            this.m_Fg.ct1 = Footing.UpperBarCenter;
            this.m_Fg.ct2 = Footing.DualUpperBarCenter;
            this.m_Fg.cb1 = Footing.LowerBarCenter;
            this.m_Fg.cb2 = Footing.DualLowerBarCenter;

            // Designer
            this.m_FormDesigner = frm;

            // テーブルの作成
            this.CreateTable();
        }

        /// <summary>
        /// 添字
        /// </summary>
        public int Index
        {
            // Write-only, like the other properties here; until a caller sets it the index stays
            // at its initial value of -1.
            set
            {
                this.m_Index = value;
            }
        }

        /// <summary>
        /// 位置情報
        /// </summary>
        public string LocationInfo
        {
            set
            {
                // Writes straight into the location text box, so the text shows as soon as it is
                // set.
                this.txtLocation.Text = value;
            }
        }

        /// <summary>
        /// Write-only setter that stores the multi-selection state in m_IsMulti.
        /// </summary>
        public bool IsMulti
        {
            set
            {
                this.m_IsMulti = value;
            }
        }

        public bool HideUpdateButton
        {
            set
            {
                // The value is inverted: setting true hides the update button and false shows it.
                this.btnUpdate.Visible = !value;
            }
        }

        public SYRALIO.LineObject Line
        {
            set
            {
                // Stores the single line object to edit in m_LObject.
                this.m_LObject = value;
            }
        }

        public SYRALIO.Lines MultiLObjects
        {
            set
            {
                // A copy: closing another editor clears dp.SelectedLines before 更新.
                this.m_MultiLObjects = new SYRALIO.Lines();
                // Each set replaces the previous collection with a new one holding the given
                // lines.
                this.m_MultiLObjects.AddLines(value);
            }
        }

        public SYRALIO.Points MultiPObjects
        {
            set
            {
                // Unlike MultiLObjects, this keeps the collection passed in rather than building a
                // new one.
                this.m_MultiPObjects = value;
            }
        }

        private System.Windows.Forms.StatusStrip sts;

        private System.Windows.Forms.ToolStripStatusLabel sl;

        private System.Windows.Forms.TextBox txtLocation;

        private System.Windows.Forms.Label lblLocation;

        private System.Windows.Forms.Label lblPrompt;

        /// <summary>
        /// Grid control of the form, separate from the footing passed to the constructor under the
        /// same name.
        /// </summary>
        private SYRALIO.FlexGridEx fg;

        /// <summary>
        /// Panel control of the form; the caller's drawing panel is kept in m_Dp instead.
        /// </summary>
        private SYRALIO.DrawingPanel dp;

        private System.Windows.Forms.Label lblParameter;

        private System.Windows.Forms.Label lblType;

        private System.Windows.Forms.RadioButton rdoNuno;

        private System.Windows.Forms.RadioButton rdoBeta;

        private System.Windows.Forms.TextBox txtCode;

        private System.Windows.Forms.Label lblCode;

        private System.Windows.Forms.Label lblShape;

        private System.Windows.Forms.ComboBox cboShape;

        private System.Windows.Forms.Button btnUpdate;

        private System.Windows.Forms.CheckBox chkExcept;

        /// <summary>
        /// Third option alongside rdoNuno and rdoBeta for the footing type.
        /// </summary>
        private System.Windows.Forms.RadioButton rdoDokuritu;

        private System.Windows.Forms.CheckBox chkIsCanti;

        /// <summary>
        /// Error provider for showing input errors beside controls.
        /// </summary>
        private System.Windows.Forms.ErrorProvider err;

        /// <summary>
        /// プロパティデータ
        /// </summary>
        private Fd m_Fd = null;

        /// <summary>
        /// 描画パネル
        /// </summary>
        private SYRALIO.DrawingPanel m_Dp = null;

        /// <summary>
        /// フーチング
        /// </summary>
        private Footing m_Fg = null;

        /// <summary>
        /// Designer
        /// </summary>
        private frmDesigner m_FormDesigner = null;

        /// <summary>
        /// 添字
        /// </summary>
        private int m_Index = -1;

        /// <summary>
        /// 複数行フラグ
        /// </summary>
        private bool m_IsMulti = false;

        #region フラグ

        /// <summary>
        /// ソースの線分
        /// </summary>
        private SYRALIO.LineObject m_LSource = null;

        /// <summary>
        /// オブジェクトの線分
        /// </summary>
        private SYRALIO.LineObject m_LObject = null;

        /// <summary>
        /// ソースの点
        /// </summary>
        private SYRALIO.PointObject m_PSource = null;

        /// <summary>
        /// オブジェクトの点
        /// </summary>
        private SYRALIO.PointObject m_PObject = null;

        /// <summary>
        /// オブジェクトの線分
        /// </summary>
        private SYRALIO.Lines m_MultiLObjects = null;

        /// <summary>
        /// オブジェクトの点
        /// </summary>
        private SYRALIO.Points m_MultiPObjects = null;

        /// <summary>
        /// Data table of the form; null until it is created.
        /// </summary>
        private DataTable m_Table = null;

        /// <summary>
        /// Neighbouring footing on the left; null until assigned.
        /// </summary>
        private Footing m_LeftFooting = null;

        /// <summary>
        /// Neighbouring footing on the right; null until assigned.
        /// </summary>
        private Footing m_RightFooting = null;

        #region バックアップ

        /// <summary>
        /// This field and those down to m_InitBaseBarLength keep each parameter's starting value as
        /// a string, all empty until filled.
        /// </summary>
        private string m_Initb = string.Empty;

        private string m_Inith1 = string.Empty;

        private string m_Inith2 = string.Empty;

        private string m_Inith3 = string.Empty;

        private string m_Initdh = string.Empty;

        private string m_InitBs = string.Empty;

        private string m_InitBStart = string.Empty;

        private string m_InitBuStart = string.Empty;

        private string m_InitBIncrement = string.Empty;

        private string m_InitBuIncrement = string.Empty;

        private string m_InitB = string.Empty;

        private string m_InitB1 = string.Empty;

        private string m_InitB2 = string.Empty;

        private string m_Initt = string.Empty;

        private string m_InitDeltaS = string.Empty;

        private string m_Initct = string.Empty;

        private string m_Initcb = string.Empty;

        private string m_Initcl = string.Empty;

        private string m_Initkt = string.Empty;

        private string m_Initkb = string.Empty;

        private string m_Initkl = string.Empty;

        private string m_InitUpperMainBar = string.Empty;

        private string m_InitLowerMainBar = string.Empty;

        private string m_InitMidBar = string.Empty;

        private string m_InitStirrup = string.Empty;

        private string m_InitTransmitBar = string.Empty;

        private string m_InitBaseBar = string.Empty;

        private string m_InitStirrupLength = string.Empty;

        private string m_InitBaseBarLength = string.Empty;

        #endregion

        #region 配筋

        /// <summary>
        /// These five flags record whether the type, shape, code, cantilever and except options
        /// changed; all start false.
        /// </summary>
        private bool m_TypeChanged = false;

        private bool m_ShapeChanged = false;

        private bool m_CodeChanged = false;

        private bool m_IsCantiChanged = false;

        private bool m_ExceptChanged = false;

        #endregion

        #region 単一行

        /// <summary>
        /// One flag per parameter, matching the backup strings above, each starting false until
        /// that parameter changes.
        /// </summary>
        private bool m_bChanged = false;

        private bool m_h1Changed = false;

        private bool m_h2Changed = false;

        private bool m_h3Changed = false;

        private bool m_dhChanged = false;

        private bool m_BsChanged = false;

        private bool m_BStartChanged = false;

        private bool m_BuStartChanged = false;

        private bool m_BIncrementChanged = false;

        private bool m_BuIncrementChanged = false;

        private bool m_BChanged = false;

        private bool m_B1Changed = false;

        private bool m_B2Changed = false;

        private bool m_tChanged = false;

        private bool m_DeltaSChanged = false;

        private bool m_ctChanged = false;

        private bool m_cbChanged = false;

        private bool m_clChanged = false;

        private bool m_ktChanged = false;

        private bool m_kbChanged = false;

        private bool m_klChanged = false;

        private bool m_UpperMainBarChanged = false;

        private bool m_LowerMainBarChanged = false;

        private bool m_MidBarChanged = false;

        private bool m_StirrupChanged = false;

        private bool m_TransmitBarChanged = false;

        private bool m_BaseBarChanged = false;

        private bool m_StirrupLengthChanged = false;

        private bool m_BaseBarLengthChanged = false;

        #endregion

        /// <summary>
        /// Standard Windows Forms component container; null until components that need it are
        /// added.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #endregion
    }
}
