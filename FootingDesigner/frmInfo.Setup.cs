/*
 * Edits the job information in a tabbed dialog. Its text and combo boxes are exposed as typed
 * properties, which the caller sets before showing the dialog and reads back afterwards; blank or
 * non-numeric entries read as 0. Seismic and wind forces per floor live in four five-element
 * arrays, and m_Table mirrors only the first FloorCount floors as editable strings; UpdateForces
 * copies grid edits back before every read, rebuild or change in floor count. Event handlers are
 * wired only in Load, after the enabled states have been set from the caller's values. The menu
 * opens and saves the information through file dialogs, and OK closes only when Check passes.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>
    /// 物件情報（コンストラクタ、コントロール、プロパティ、イベントハンドラ）
    /// </summary>
    public partial class frmInfo : System.Windows.Forms.Form
    {
        #region フィールド
        /// <summary>
        /// The controls below are set up by InitializeComponent; the properties further down read
        /// and write them directly.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip sts;
        private System.Windows.Forms.ToolStripStatusLabel sl;
        private System.Windows.Forms.MenuStrip mnu;
        private System.Windows.Forms.ToolStripMenuItem mnuFile;
        private System.Windows.Forms.ToolStripMenuItem mnuOpen;
        private System.Windows.Forms.ToolStripMenuItem mnuSave;
        private System.Windows.Forms.ToolStripMenuItem mnuOverWrite;
        private System.Windows.Forms.ToolStripSeparator mnuSep0;
        private System.Windows.Forms.ToolStripMenuItem mnuClose;
        private System.Windows.Forms.ToolStripMenuItem mnuCancel;
        private System.Windows.Forms.ToolStripMenuItem mnuHelp;
        private System.Windows.Forms.ToolStripMenuItem mnuManual;
        private System.Windows.Forms.ToolStripMenuItem mnuVersion;
        private System.Windows.Forms.ErrorProvider err;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.OpenFileDialog ofd;
        private System.Windows.Forms.SaveFileDialog sfd;
        private System.Windows.Forms.TabControl tab;
        private System.Windows.Forms.TabPage tab0;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.Label lblJobTitle;
        private System.Windows.Forms.TextBox txtJobTitle;
        private System.Windows.Forms.Label lblBuildAddress;
        private System.Windows.Forms.TextBox txtBuildAddress;
        private System.Windows.Forms.Label lblClient;
        private System.Windows.Forms.TextBox txtClient;
        private System.Windows.Forms.Label lblCompany;
        private System.Windows.Forms.TextBox txtCompany;
        private System.Windows.Forms.Label lblStaff;
        private System.Windows.Forms.TextBox txtStaff;
        private System.Windows.Forms.Label lblOffice;
        private System.Windows.Forms.TextBox txtOffice;
        private System.Windows.Forms.Label lblArchitect;
        private System.Windows.Forms.TextBox txtArchitect;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtTitle;
        private System.Windows.Forms.Label lblDrawingArea;
        private System.Windows.Forms.TextBox txtX;
        private System.Windows.Forms.Label lblMulti;
        private System.Windows.Forms.TextBox txtY;
        private System.Windows.Forms.Label lblGridPitch;
        private System.Windows.Forms.ComboBox cboGridPitch;
        private System.Windows.Forms.Label lblMemo;
        private System.Windows.Forms.TextBox txtMemo;
        private System.Windows.Forms.TabPage tab1;
        private System.Windows.Forms.Label lblConstruction;
        private System.Windows.Forms.TextBox txtConstruction;
        private System.Windows.Forms.Label lblStructure;
        private System.Windows.Forms.ComboBox cboStructure;
        private System.Windows.Forms.Label lblBuildSize;
        private System.Windows.Forms.ComboBox cboBuildSize;
        private System.Windows.Forms.CheckBox chkHasPentHouse;
        private System.Windows.Forms.Label lblBuildRegion;
        private System.Windows.Forms.ComboBox cboBuildRegion;
        private System.Windows.Forms.Label lblFireProof;
        private System.Windows.Forms.ComboBox cboFireProof;
        private System.Windows.Forms.Label lblQuakeZoneCoef;
        private System.Windows.Forms.ComboBox cboQuakeZoneCoef;
        private System.Windows.Forms.Label lblRoughness;
        private System.Windows.Forms.ComboBox cboRoughness;
        private System.Windows.Forms.Label lblWindSpeed;
        private System.Windows.Forms.ComboBox cboWindSpeed;
        private System.Windows.Forms.Label lblMaxHeight;
        private System.Windows.Forms.TextBox txtMaxHeight;
        private System.Windows.Forms.Label lblEaveHeight;
        private System.Windows.Forms.TextBox txtEaveHeight;
        private System.Windows.Forms.Label lblFloorHeight5;
        private System.Windows.Forms.TextBox txtFloorHeight5;
        private System.Windows.Forms.Label lblFloorHeight4;
        private System.Windows.Forms.TextBox txtFloorHeight4;
        private System.Windows.Forms.Label lblFloorHeight3;
        private System.Windows.Forms.TextBox txtFloorHeight3;
        private System.Windows.Forms.Label lblFloorHeight2;
        private System.Windows.Forms.TextBox txtFloorHeight2;
        private System.Windows.Forms.Label lblFloorHeight1;
        private System.Windows.Forms.TextBox txtFloorHeight1;
        private System.Windows.Forms.Label lblFloorLevel;
        private System.Windows.Forms.TextBox txtFloorLevel;
        private System.Windows.Forms.Label lblTotalArea;
        private System.Windows.Forms.TextBox txtTotalArea;
        private System.Windows.Forms.Label lblWallHeight;
        private System.Windows.Forms.TextBox txtWallHeight;
        private System.Windows.Forms.Label lblInflection;
        private System.Windows.Forms.TextBox txtInflection;
        private System.Windows.Forms.Label lblHorizontalForce;
        private SYRALIO.FlexGridEx fg;
        private System.Windows.Forms.Label lblBuildSpec;
        private System.Windows.Forms.ComboBox cboBuildSpec;
        private System.Windows.Forms.Label lblSnowSpec;
        private System.Windows.Forms.ComboBox cboSnowSpec;
        private System.Windows.Forms.GroupBox grpSep;
        private System.Windows.Forms.Label lblSoilType;
        private System.Windows.Forms.ComboBox cboSoilType;
        private System.Windows.Forms.Label lblFootingType;
        private System.Windows.Forms.ComboBox cboFootingType;
        private System.Windows.Forms.Label lblSoilCapacity;
        private System.Windows.Forms.TextBox txtSoilCapacity;
        private System.Windows.Forms.Label lblFootingHeight;
        private System.Windows.Forms.TextBox txtFootingHeight;
        private System.Windows.Forms.Label lblFootingDepth;
        private System.Windows.Forms.TextBox txtFootingDepth;
        private System.Windows.Forms.Label lblSlabLevel;
        private System.Windows.Forms.TextBox txtSlabLevel;
        private System.Windows.Forms.Label lblSlabThickness;
        private System.Windows.Forms.TextBox txtSlabThickness;
        private System.Windows.Forms.Label lblBaseThickness;
        private System.Windows.Forms.TextBox txtBaseThickness;
        private System.Windows.Forms.CheckBox chkHasStirrupHook;
        private System.Windows.Forms.CheckBox chkHasBaseBarHook;
        private System.Windows.Forms.Label lblFc;
        private System.Windows.Forms.TextBox txtFc;
        private System.Windows.Forms.Label lblFtlSmall;
        private System.Windows.Forms.TextBox txtFtlSmall;
        private System.Windows.Forms.Label lblFtsSmall;
        private System.Windows.Forms.TextBox txtFtsSmall;
        private System.Windows.Forms.Label lblFtlLarge;
        private System.Windows.Forms.TextBox txtFtlLarge;
        private System.Windows.Forms.Label lblFtsLarge;
        private System.Windows.Forms.TextBox txtFtsLarge;
        private System.Windows.Forms.TabPage tab2;
        private System.Windows.Forms.Label lblPolicy;
        private System.Windows.Forms.TextBox txtPolicy;
        /// <summary>
        /// Supplies JobFolder, the starting folder for the open and save dialogs.
        /// </summary>
        Fd m_Fd = null;
        /// <summary>階別の地震力・風圧力（階, X, Y の文字列）。fg に表示する。</summary>
        DataTable m_Table = null;
        // 1階～5階（4階建て＋ﾍﾟﾝﾄﾊｳｽ）の値
        float[] m_QuakeX = new float[5];
        /// <summary>
        /// Each array always holds five floors, whatever FloorCount is, so values for floors hidden
        /// by a smaller building size are kept and come back when the floor count rises again.
        /// </summary>
        float[] m_QuakeY = new float[5];
        float[] m_WindX = new float[5];
        float[] m_WindY = new float[5];
        /// <summary>
        /// Baseline written only by the DrawingArea setter; it stays SizeF.Empty, 0 by 0, if the
        /// caller never sets it.
        /// </summary>
        SizeF m_DrawingArea = SizeF.Empty;
        /// <summary>
        /// True until OK passes Check; the window close button and Cancel both leave it true.
        /// </summary>
        bool m_Cancel = true;
        /// <summary>
        /// Path of the file last opened or saved in this dialog; it is empty until then, which
        /// sends overwrite to save-as.
        /// </summary>
        string m_InfoFileName = string.Empty;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public frmInfo(Fd fd)
        {
            InitializeComponent();
            m_Fd = fd;
            this.Text = Application.ProductName + "：物件情報";
            // The snow specs are the names SpanTable matches when it picks a span table file.
            this.cboSnowSpec.Items.AddRange(new object[] {
                "100cm以下・耐積雪等級１", "100cm以下・耐積雪等級２",
                "150cm以下・耐積雪等級１", "150cm以下・耐積雪等級２",
                "200cm以下・耐積雪等級１", "200cm以下・耐積雪等級２" });
            // Every column is a string, so the grid accepts any typed text; non-numeric entries
            // are filtered out when UpdateForces copies them back.
            m_Table = new DataTable("Force");
            foreach (string name in new string[] { "F_Floor", "F_QuakeX", "F_QuakeY", "F_WindX", "F_WindY" })
                m_Table.Columns.Add(name, typeof(string));
            // Builds the first rows from the zeroed arrays, using the floor count the controls
            // hold at this point; setting BuildSize, HasPentHouse or a force property later
            // rebuilds them.
            AddRecord();
        }

        #region プロパティ
        public bool Cancel { get { return m_Cancel; } }
        public DateTime CreationDate { get { return dtpDate.Value; } set { dtpDate.Value = value; } }
        public string JobTitle { get { return txtJobTitle.Text; } set { txtJobTitle.Text = value; } }
        public string Client { get { return txtClient.Text; } set { txtClient.Text = value; } }
        public string BuildAddress { get { return txtBuildAddress.Text; } set { txtBuildAddress.Text = value; } }
        public string Company { get { return txtCompany.Text; } set { txtCompany.Text = value; } }
        public string Office { get { return txtOffice.Text; } set { txtOffice.Text = value; } }
        public string Staff { get { return txtStaff.Text; } set { txtStaff.Text = value; } }
        public string Architect { get { return txtArchitect.Text; } set { txtArchitect.Text = value; } }
        public string Title { get { return txtTitle.Text; } set { txtTitle.Text = value; } }
        /// <summary>描画ｴﾘｱ（横x縦）。設定した値は DrawingAreaChanged の比較元になる。</summary>
        public SizeF DrawingArea
        {
            // Each box goes through ToSingle, so a blank or non-numeric size reads as 0.
            get { return new SizeF(ToSingle(txtX.Text), ToSingle(txtY.Text)); }
            set
            {
                // Kept as the comparison point for DrawingAreaChanged before the boxes are filled.
                m_DrawingArea = value;
                txtX.Text = value.Width.ToString();
                txtY.Text = value.Height.ToString();
            }
        }
        /// <summary>
        /// Compares the parsed boxes with the value last set; e.g. if it was set to 10000 by 8000
        /// and the user types 12000 in X, this returns true. If it was never set, any nonzero entry
        /// counts as a change.
        /// </summary>
        public bool DrawingAreaChanged { get { return DrawingArea != m_DrawingArea; } }
        public float GridPitch { get { return ToSingle(cboGridPitch.Text); } set { cboGridPitch.Text = value.ToString(); } }
        public string Memo { get { return txtMemo.Text; } set { txtMemo.Text = value; } }
        public string Construction { get { return txtConstruction.Text; } set { txtConstruction.Text = value; } }
        public string Structure { get { return cboStructure.Text; } set { cboStructure.Text = value; } }
        /// <summary>
        /// The handler is called directly because events are hooked only in Load; this keeps the
        /// floor-height boxes and the force table in step with a value set before ShowDialog.
        /// </summary>
        public string BuildSize { get { return cboBuildSize.Text; } set { cboBuildSize.Text = value; cboBuildSize_SelectedIndexChanged(this, EventArgs.Empty); } }
        public bool HasPentHouse { get { return chkHasPentHouse.Checked; } set { chkHasPentHouse.Checked = value; cboBuildSize_SelectedIndexChanged(this, EventArgs.Empty); } }
        public string BuildRegion { get { return cboBuildRegion.Text; } set { cboBuildRegion.Text = value; } }
        public string FireProof { get { return cboFireProof.Text; } set { cboFireProof.Text = value; } }
        /// <summary>
        /// Formats with one to three decimals, so 1 shows as "1.0" and 0.875 as "0.875".
        /// </summary>
        public float QuakeZoneCoef { get { return ToSingle(cboQuakeZoneCoef.Text); } set { cboQuakeZoneCoef.Text = value.ToString("0.0##"); } }
        public string Roughness { get { return cboRoughness.Text; } set { cboRoughness.Text = value; } }
        public float WindSpeed { get { return ToSingle(cboWindSpeed.Text); } set { cboWindSpeed.Text = value.ToString(); } }
        public float MaxHeight { get { return ToSingle(txtMaxHeight.Text); } set { txtMaxHeight.Text = value.ToString(); } }
        public float EaveHeight { get { return ToSingle(txtEaveHeight.Text); } set { txtEaveHeight.Text = value.ToString(); } }
        /// <summary>階高。1階から順に、階数（ﾍﾟﾝﾄﾊｳｽ含む）分を返す。</summary>
        public float[] FloorHeight
        {
            get
            {
                TextBox[] txts = FloorHeightBoxes;
                // Example: ２階建て with a pent house gives FloorCount 3, so the heights in boxes 1 to
                // 3 are returned and boxes 4 and 5 are ignored.
                float[] heights = new float[FloorCount];
                for (int i = 0; i < heights.Length; i++) heights[i] = ToSingle(txts[i].Text);
                return heights;
            }
            set
            {
                TextBox[] txts = FloorHeightBoxes;
                // Writes at most five values and ignores null; boxes beyond FloorCount are filled
                // too, though they are disabled.
                for (int i = 0; value != null && i < value.Length && i < txts.Length; i++) txts[i].Text = value[i].ToString();
            }
        }
        public float FloorLevel { get { return ToSingle(txtFloorLevel.Text); } set { txtFloorLevel.Text = value.ToString(); } }
        public float TotalArea { get { return ToSingle(txtTotalArea.Text); } set { txtTotalArea.Text = value.ToString(); } }
        public float WallHeight { get { return ToSingle(txtWallHeight.Text); } set { txtWallHeight.Text = value.ToString(); } }
        public float Inflection { get { return ToSingle(txtInflection.Text); } set { txtInflection.Text = value.ToString(); } }
        public string SnowSpec { get { return cboSnowSpec.Text; } set { cboSnowSpec.Text = value; } }
        public string BuildSpec { get { return cboBuildSpec.Text; } set { cboBuildSpec.Text = value; } }
        public string SoilType { get { return cboSoilType.Text; } set { cboSoilType.Text = value; } }
        public string FootingType { get { return cboFootingType.Text; } set { cboFootingType.Text = value; } }
        public float SoilCapacity { get { return ToSingle(txtSoilCapacity.Text); } set { txtSoilCapacity.Text = value.ToString(); } }
        public float FootingHeight { get { return ToSingle(txtFootingHeight.Text); } set { txtFootingHeight.Text = value.ToString(); } }
        public float FootingDepth { get { return ToSingle(txtFootingDepth.Text); } set { txtFootingDepth.Text = value.ToString(); } }
        public float SlabLevel { get { return ToSingle(txtSlabLevel.Text); } set { txtSlabLevel.Text = value.ToString(); } }
        public float SlabThickness { get { return ToSingle(txtSlabThickness.Text); } set { txtSlabThickness.Text = value.ToString(); } }
        public float BaseThickness { get { return ToSingle(txtBaseThickness.Text); } set { txtBaseThickness.Text = value.ToString(); } }
        public bool HasStirrupHook { get { return chkHasStirrupHook.Checked; } set { chkHasStirrupHook.Checked = value; } }
        public bool HasBaseBarHook { get { return chkHasBaseBarHook.Checked; } set { chkHasBaseBarHook.Checked = value; } }
        public float Fc { get { return ToSingle(txtFc.Text); } set { txtFc.Text = value.ToString(); } }
        // 鉄筋の許容応力度は表示のみ（ﾊﾟﾗﾒｰﾀ設定の値）
        public float ftlSmall { set { txtFtlSmall.Text = value.ToString(); } }
        public float ftsSmall { set { txtFtsSmall.Text = value.ToString(); } }
        public float ftlLarge { set { txtFtlLarge.Text = value.ToString(); } }
        public float ftsLarge { set { txtFtsLarge.Text = value.ToString(); } }
        /// <summary>
        /// The getters include values typed in the grid; the setters first save such edits, then
        /// overwrite the array and rebuild the grid.
        /// </summary>
        public float[] QuakeX { get { return GetForces(m_QuakeX); } set { SetForces(m_QuakeX, value); } }
        public float[] QuakeY { get { return GetForces(m_QuakeY); } set { SetForces(m_QuakeY, value); } }
        public float[] WindX { get { return GetForces(m_WindX); } set { SetForces(m_WindX, value); } }
        public float[] WindY { get { return GetForces(m_WindY); } set { SetForces(m_WindY, value); } }
        public string Policy { get { return txtPolicy.Text; } set { txtPolicy.Text = value; } }

        /// <summary>建物階数（ﾍﾟﾝﾄﾊｳｽを除く）。Fd.BuildSize と同じ読み替え。</summary>
        private int NofStories
        {
            get
            {
                // Any other text, including an empty box, counts as four stories.
                if (cboBuildSize.Text == "平屋建て") return 1;
                else if (cboBuildSize.Text == "２階建て") return 2;
                else if (cboBuildSize.Text == "３階建て") return 3;
                else return 4;
            }
        }
        /// <summary>ﾍﾟﾝﾄﾊｳｽを含む階数（最大5）。Fd.AddQuake/AddWind はこの数だけ配列を読む。</summary>
        private int FloorCount
        {
            // Math.Min keeps the count within the five-element arrays and the five height boxes;
            // four stories plus a pent house is the largest case.
            get { return Math.Min(5, NofStories + (chkHasPentHouse.Checked ? 1 : 0)); }
        }
        private TextBox[] FloorHeightBoxes
        {
            // A new array on every call, ordered from the 1st to the 5th floor, so index i is
            // floor i+1.
            get { return new TextBox[] { txtFloorHeight1, txtFloorHeight2, txtFloorHeight3, txtFloorHeight4, txtFloorHeight5 }; }
        }
        #endregion

        #region 地震力・風圧力テーブル
        /// <summary>
        /// m_QuakeX/Y, m_WindX/Y から階数分の行を作り直す（1階～FloorCount階）。
        /// </summary>
        private void AddRecord()
        {
            // Clears first, so calling this again never duplicates rows; a value typed in the grid
            // but not yet copied back is dropped here, which is why callers run UpdateForces
            // first.
            m_Table.Rows.Clear();
            for (int i = 1; i <= FloorCount; i++)
            {
                DataRow dr = m_Table.NewRow();
                dr["F_Floor"] = i.ToString();
                // Floor i reads array index i-1; e.g. row "2" shows m_QuakeX[1].
                dr["F_QuakeX"] = m_QuakeX[i - 1].ToString();
                dr["F_QuakeY"] = m_QuakeY[i - 1].ToString();
                dr["F_WindX"] = m_WindX[i - 1].ToString();
                dr["F_WindY"] = m_WindY[i - 1].ToString();
                m_Table.Rows.Add(dr);
            }
        }

        /// <summary>
        /// 表で編集された数値を配列へ戻す。数値でないｾﾙは配列の値を残す。
        /// </summary>
        private void UpdateForces()
        {
            foreach (DataRow dr in m_Table.Rows)
            {
                int floor;
                // The floor text is the only link from a row back to the arrays; rows whose floor
                // is not a whole number from 1 to 5 are skipped.
                if (!int.TryParse(dr["F_Floor"].ToString(), out floor) || floor < 1 || floor > 5) continue;
                // Example: a cell "12.5" sets the array value to 12.5, while "abc" or an empty
                // cell leaves the earlier value in place.
                if (Information.IsNumeric(dr["F_QuakeX"])) m_QuakeX[floor - 1] = Convert.ToSingle(dr["F_QuakeX"]);
                if (Information.IsNumeric(dr["F_QuakeY"])) m_QuakeY[floor - 1] = Convert.ToSingle(dr["F_QuakeY"]);
                if (Information.IsNumeric(dr["F_WindX"])) m_WindX[floor - 1] = Convert.ToSingle(dr["F_WindX"]);
                if (Information.IsNumeric(dr["F_WindY"])) m_WindY[floor - 1] = Convert.ToSingle(dr["F_WindY"]);
            }
        }

        private float[] GetForces(float[] forces)
        {
            // Pulls in grid edits first, so the caller sees values typed since the last rebuild.
            UpdateForces();
            float[] values = new float[FloorCount];
            // Returns a copy of only the first FloorCount floors; changing the returned array does
            // not change the form.
            Array.Copy(forces, values, values.Length);
            return values;
        }

        private void SetForces(float[] forces, float[] values)
        {
            // Saves pending grid edits for all four arrays before AddRecord rebuilds the rows, so
            // setting QuakeX does not wipe wind values typed in the grid.
            UpdateForces();
            // Values past the fifth are ignored; a shorter array replaces only the lowest floors
            // and leaves the rest as they were.
            for (int i = 0; values != null && i < values.Length && i < forces.Length; i++) forces[i] = values[i];
            AddRecord();
        }
        #endregion

        private static float ToSingle(string s)
        {
            // Used by the numeric getters that read a box, so a blank or invalid entry reads as 0
            // instead of throwing.
            return Information.IsNumeric(s) ? Convert.ToSingle(s) : 0f;
        }

        #region AddHandler
        private void AddHandler()
        {
            // Called from Load's finally block, so the handlers are added once per Load even when
            // the set-up throws.
            this.cboStructure.SelectedIndexChanged += cboStructure_SelectedIndexChanged;
            this.cboBuildSize.SelectedIndexChanged += cboBuildSize_SelectedIndexChanged;
            // The pent house adds a floor to the force table in the same way as the building size.
            this.chkHasPentHouse.CheckedChanged += cboBuildSize_SelectedIndexChanged;
            this.cboFootingType.SelectedIndexChanged += cboFootingType_SelectedIndexChanged;

            this.mnuOpen.Click += mnuOpen_Click;
            this.mnuSave.Click += mnuSave_Click;
            this.mnuOverWrite.Click += mnuOverWrite_Click;
            // Closing from the menu goes through the same Check as the OK button.
            this.mnuClose.Click += btnOk_Click;
            this.mnuCancel.Click += btnCancel_Click;
            this.mnuManual.Click += mnuManual_Click;
            this.mnuVersion.Click += mnuVersion_Click;
            this.btnOk.Click += btnOk_Click;
            this.btnCancel.Click += btnCancel_Click;
        }
        #endregion

        private void frmInfo_Load(object sender, EventArgs e)
        {
            try
            {
                // The handlers run once by hand so the enabled state follows the values the
                // caller set before ShowDialog.
                cboStructure_SelectedIndexChanged(this, EventArgs.Empty);
                cboBuildSize_SelectedIndexChanged(this, EventArgs.Empty);
                cboFootingType_SelectedIndexChanged(this, EventArgs.Empty);
                // Runs after the building-size handler has rebuilt m_Table for the current floor
                // count.
                ShowTable();
            }
            catch (Exception ex)
            {
                // A failure here is only reported; the dialog still opens, and the handlers are
                // still attached.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Handlers are attached after the set-up above, as in frmFooting.
                AddHandler();
            }
        }

        #region コンボボックス
        private void cboStructure_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 壁構造は1階壁高と反曲点高比、ｽﾊﾟﾝ表使用は積雪仕様と建物仕様を使う
            bool isWall = cboStructure.Text == "壁構造";
            bool useSpanTable = cboStructure.Text == "ｽﾊﾟﾝ表使用";
            // The boxes are only enabled or disabled; their values stay and are still returned by
            // the properties.
            txtWallHeight.Enabled = isWall;
            txtInflection.Enabled = isWall;
            cboSnowSpec.Enabled = useSpanTable;
            cboBuildSpec.Enabled = useSpanTable;
        }

        private void cboBuildSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            TextBox[] txts = FloorHeightBoxes;
            // Example: ３階建て without a pent house enables boxes 1 to 3 and disables 4 and 5.
            for (int i = 0; i < txts.Length; i++) txts[i].Enabled = i < FloorCount;
            // Values typed into the table are kept when the number of floors changes.
            UpdateForces();
            // Rebuilds the rows for the new FloorCount from the arrays, which still hold the
            // floors that drop out of view.
            AddRecord();
        }

        private void cboFootingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // べた基礎はｽﾗﾌﾞ天端とｽﾗﾌﾞ厚、布基礎はﾍﾞｰｽ厚を使う
            bool isBeta = cboFootingType.Text == "べた基礎";
            // Any footing type other than べた基礎, including an empty box, enables the base thickness
            // instead.
            txtSlabLevel.Enabled = isBeta;
            txtSlabThickness.Enabled = isBeta;
            txtBaseThickness.Enabled = !isBeta;
        }
        #endregion

        #region メニュー・ボタン
        private void mnuOpen_Click(object sender, EventArgs e)
        {
            try
            {
                ofd.Filter = "物件情報ﾌｧｲﾙ(*.xml)|*.xml|すべてのﾌｧｲﾙ(*.*)|*.*";
                ofd.FileName = string.Empty;
                // The dialog starts in the job folder only when that folder exists; otherwise it
                // uses its own default.
                if (Directory.Exists(m_Fd.JobFolder)) ofd.InitialDirectory = m_Fd.JobFolder;
                if (ofd.ShowDialog(this) != DialogResult.OK) return;
                // The file name and status text are updated only after LoadData returns, so a load
                // that throws keeps the previous name.
                LoadData(ofd.FileName);
                m_InfoFileName = ofd.FileName;
                sl.Text = Path.GetFileName(m_InfoFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuSave_Click(object sender, EventArgs e)
        {
            try
            {
                sfd.Filter = "物件情報ﾌｧｲﾙ(*.xml)|*.xml";
                // The job title is offered as the default file name.
                sfd.FileName = txtJobTitle.Text;
                if (Directory.Exists(m_Fd.JobFolder)) sfd.InitialDirectory = m_Fd.JobFolder;
                if (sfd.ShowDialog(this) != DialogResult.OK) return;
                SaveData(sfd.FileName);
                m_InfoFileName = sfd.FileName;
                sl.Text = Path.GetFileName(m_InfoFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuOverWrite_Click(object sender, EventArgs e)
        {
            try
            {
                // A file not yet saved or opened in this dialog falls back to save-as.
                if (!File.Exists(m_InfoFileName))
                {
                    mnuSave_Click(sender, e);
                    return;
                }
                // An existing file is rewritten only after the user confirms; m_InfoFileName stays
                // the same.
                if (MessageBox.Show(Path.GetFileName(m_InfoFileName) + " に上書きしてよろしいですか？", Application.ProductName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question) == DialogResult.OK)
                    SaveData(m_InfoFileName);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuManual_Click(object sender, EventArgs e)
        {
            try
            {
                // The manual is looked for in the folder of the executable.
                string fileName = Application.StartupPath + "\\マニュアル.pdf";
                // UseShellExecute lets the shell open the PDF with whichever program is associated
                // with it.
                if (File.Exists(fileName))
                    Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
                else
                    MessageBox.Show(fileName + "\nが見つかりません。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuVersion_Click(object sender, EventArgs e)
        {
            // Shown modally and disposed as soon as it closes.
            frmVersion frm = new frmVersion();
            frm.ShowDialog();
            frm.Dispose();
        }

        /// <summary>
        /// OK（保存して閉じる）：入力ﾁｪｯｸに通ったときだけ確定する。
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                // When Check returns false, the loop below looks for errors registered in err to
                // decide which page to show.
                if (!Check())
                {
                    // The first tab page holding an error icon is brought to the front.
                    foreach (TabPage page in tab.TabPages)
                    {
                        // Page tab1 also counts as having an error when any row of the force table
                        // carries a DataTable row error.
                        bool hasError = page == tab1 && m_Table.HasErrors;
                        // A copy is walked: under Mono the error provider adds its icons to the page.
                        Control[] controls = new Control[page.Controls.Count];
                        page.Controls.CopyTo(controls, 0);
                        foreach (Control c in controls)
                            if ((c is TextBox || c is ComboBox || c is DateTimePicker) && err.GetError(c) != string.Empty) hasError = true;
                        // Stops at the first page in the tab control's order that holds an error.
                        if (hasError) { tab.SelectedTab = page; break; }
                    }
                    sl.Text = "入力に不備があります。ｴﾗｰｱｲｺﾝの項目を確認して下さい。";
                    return;
                }
                // Reached only when Check passes, so the caller reads the properties only after a
                // validated OK.
                m_Cancel = false;
                Close();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Set again because an earlier attempt can leave it unchanged; the caller treats true
            // as discard.
            m_Cancel = true;
            Close();
        }
        #endregion
    }
}
