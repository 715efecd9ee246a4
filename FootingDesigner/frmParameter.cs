/*
 * Registers each editable setting as a name with a value type, a getter that formats the current
 * static value of Footing, Slab or VentHole as text, and a setter that parses text back into that
 * value, all kept in one dictionary. On load the grid is filled from that dictionary, ordered,
 * labelled and filtered by the parameter table held by Fd, with a drop-down cell for boolean and
 * enum items. OK commits the grid and checks every row against its item type. Only when all rows
 * pass does it call each setter and clear the cancel flag before closing, so the caller reads
 * Cancel to learn whether the static values changed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace FootingDesigner
{
    /// <summary>
    /// ﾊﾟﾗﾒｰﾀ設定。表示は現在の Footing/Slab/VentHole の静的値、OK でその静的値へ戻す
    /// （ﾌｧｲﾙへの書き込みは呼び出し側の Fd.WriteParameter）。
    /// </summary>
    public partial class frmParameter : Form
    {
        /// <summary>項目の型と、現在値の取得・値の設定</summary>
        class Item
        {
            /// <summary>
            /// Declared value type of the item; float, bool, string and enum each select a
            /// different validation rule in btnOk_Click, and bool and enum also get a drop-down
            /// cell in the grid.
            /// </summary>
            public Type Type;
            /// <summary>
            /// Formats the live static value as grid text; called when the row is created and again
            /// for the drop-down cell's initial value.
            /// </summary>
            public Func<string> Get;
            /// <summary>
            /// Parses grid text into the static field; called only from btnOk_Click after every row
            /// has passed validation, with the text already trimmed.
            /// </summary>
            public Action<string> Set;
        }

        /// <summary>
        /// Supplies ParameterTable, which decides which items appear, in what order and under what
        /// labels.
        /// </summary>
        Fd m_Fd = null;
        /// <summary>
        /// Starts true and is cleared only by a fully valid OK, so closing the window by any other
        /// route leaves Cancel reporting true.
        /// </summary>
        bool m_Cancel = true;
        /// <summary>
        /// Keyed by the item name that must match the F_Item column of the parameter table; each
        /// grid row carries this key in its Tag.
        /// </summary>
        Dictionary<string, Item> m_Items = new Dictionary<string, Item>();

        /// <summary>
        /// Only registers the items here; nothing reaches the grid until the Load event, so the
        /// values shown are those current when the form loads.
        /// </summary>
        public frmParameter(Fd fd)
        {
            InitializeComponent();
            m_Fd = fd;
            this.Text = Application.ProductName + "：ﾊﾟﾗﾒｰﾀ設定";
            // The same item-to-field mapping as Fd.ReadParameter.
            Add("ConcreteType", typeof(string), () => Footing.ConcreteType, v => Footing.ConcreteType = v);
            // Float items round-trip through text: Get uses float.ToString and Set uses
            // Convert.ToSingle, both under the current culture, so the decimal separator shown is
            // the one read back.
            Add("Fc", typeof(float), () => Footing.Fc.ToString(), v => Footing.Fc = Convert.ToSingle(v));
            Add("SmallBar", typeof(string), () => Footing.SmallBar, v => Footing.SmallBar = v);
            Add("LargeBar", typeof(string), () => Footing.LargeBar, v => Footing.LargeBar = v);
            Add("ftlSmall", typeof(float), () => Footing.ftlSmall.ToString(), v => Footing.ftlSmall = Convert.ToSingle(v));
            Add("ftsSmall", typeof(float), () => Footing.ftsSmall.ToString(), v => Footing.ftsSmall = Convert.ToSingle(v));
            Add("ftlLarge", typeof(float), () => Footing.ftlLarge.ToString(), v => Footing.ftlLarge = Convert.ToSingle(v));
            Add("ftsLarge", typeof(float), () => Footing.ftsLarge.ToString(), v => Footing.ftsLarge = Convert.ToSingle(v));
            Add("SgRc", typeof(float), () => Footing.SgRc.ToString(), v => Footing.SgRc = Convert.ToSingle(v));
            Add("SgC", typeof(float), () => Footing.SgC.ToString(), v => Footing.SgC = Convert.ToSingle(v));
            Add("SgSoil", typeof(float), () => Footing.SgSoil.ToString(), v => Footing.SgSoil = Convert.ToSingle(v));
            Add("EarthPressureCoef", typeof(float), () => Footing.EarthPressureCoef.ToString(), v => Footing.EarthPressureCoef = Convert.ToSingle(v));
            Add("AlphaMax", typeof(float), () => Footing.AlphaMax.ToString(), v => Footing.AlphaMax = Convert.ToSingle(v));
            Add("BaseExtRatio", typeof(float), () => Footing.BaseExtRatio.ToString(), v => Footing.BaseExtRatio = Convert.ToSingle(v));
            Add("BaseMax", typeof(float), () => Footing.BaseMax.ToString(), v => Footing.BaseMax = Convert.ToSingle(v));
            Add("StirrupPitchMax", typeof(float), () => Footing.StirrupPitchMax.ToString(), v => Footing.StirrupPitchMax = Convert.ToSingle(v));
            Add("StirrupPitchMin", typeof(float), () => Footing.StirrupPitchMin.ToString(), v => Footing.StirrupPitchMin = Convert.ToSingle(v));
            Add("BaseBarPitchMax", typeof(float), () => Footing.BaseBarPitchMax.ToString(), v => Footing.BaseBarPitchMax = Convert.ToSingle(v));
            Add("BaseBarPitchMin", typeof(float), () => Footing.BaseBarPitchMin.ToString(), v => Footing.BaseBarPitchMin = Convert.ToSingle(v));
            Add("StirrupKt", typeof(float), () => Footing.StirrupKt.ToString(), v => Footing.StirrupKt = Convert.ToSingle(v));
            Add("StirrupKb", typeof(float), () => Footing.StirrupKb.ToString(), v => Footing.StirrupKb = Convert.ToSingle(v));
            Add("StirrupKl", typeof(float), () => Footing.StirrupKl.ToString(), v => Footing.StirrupKl = Convert.ToSingle(v));
            Add("StirrupKs", typeof(float), () => Footing.StirrupKs.ToString(), v => Footing.StirrupKs = Convert.ToSingle(v));
            Add("StirrupKsDouble", typeof(float), () => Footing.StirrupKsDouble.ToString(), v => Footing.StirrupKsDouble = Convert.ToSingle(v));
            Add("TransmitBarKs", typeof(float), () => Footing.TransmitBarKs.ToString(), v => Footing.TransmitBarKs = Convert.ToSingle(v));
            Add("UpperBarCenter", typeof(float), () => Footing.UpperBarCenter.ToString(), v => Footing.UpperBarCenter = Convert.ToSingle(v));
            Add("LowerBarCenter", typeof(float), () => Footing.LowerBarCenter.ToString(), v => Footing.LowerBarCenter = Convert.ToSingle(v));
            Add("DualUpperBarCenter", typeof(float), () => Footing.DualUpperBarCenter.ToString(), v => Footing.DualUpperBarCenter = Convert.ToSingle(v));
            Add("DualLowerBarCenter", typeof(float), () => Footing.DualLowerBarCenter.ToString(), v => Footing.DualLowerBarCenter = Convert.ToSingle(v));
            Add("DualMainBarPitch", typeof(float), () => Footing.DualMainBarPitch.ToString(), v => Footing.DualMainBarPitch = Convert.ToSingle(v));
            Add("UpperBarCenterFromStpTop", typeof(float), () => Footing.UpperBarCenterFromStpTop.ToString(), v => Footing.UpperBarCenterFromStpTop = Convert.ToSingle(v));
            Add("LowerBarCenterFromStpBottom", typeof(float), () => Footing.LowerBarCenterFromStpBottom.ToString(), v => Footing.LowerBarCenterFromStpBottom = Convert.ToSingle(v));
            // String items are stored as typed after trimming; their only check in btnOk_Click is
            // that the text is not empty.
            Add("MainBarMin", typeof(string), () => Footing.MainBarMin, v => Footing.MainBarMin = v);
            Add("MainBarMax", typeof(string), () => Footing.MainBarMax, v => Footing.MainBarMax = v);
            Add("StirrupPitchRound", typeof(float), () => Footing.StirrupPitchRound.ToString(), v => Footing.StirrupPitchRound = Convert.ToSingle(v));
            Add("BaseBarPitchRound", typeof(float), () => Footing.BaseBarPitchRound.ToString(), v => Footing.BaseBarPitchRound = Convert.ToSingle(v));
            // Boolean items show as True or False, the text bool.ToString produces, and Set
            // applies Convert.ToBoolean to the chosen text.
            Add("UseBeamAtMin", typeof(bool), () => Footing.UseBeamAtMin.ToString(), v => Footing.UseBeamAtMin = Convert.ToBoolean(v));
            Add("UseBarCenter", typeof(bool), () => Footing.UseBarCenter.ToString(), v => Footing.UseBarCenter = Convert.ToBoolean(v));
            Add("HasStirrupHook", typeof(bool), () => Footing.HasStirrupHook.ToString(), v => Footing.HasStirrupHook = Convert.ToBoolean(v));
            Add("IsMainBarDualSame", typeof(bool), () => Footing.IsMainBarDualSame.ToString(), v => Footing.IsMainBarDualSame = Convert.ToBoolean(v));
            Add("IsMainBarSame", typeof(bool), () => Footing.IsMainBarSame.ToString(), v => Footing.IsMainBarSame = Convert.ToBoolean(v));
            Add("IsFulcrumCrossPoint", typeof(bool), () => Footing.IsFulcrumCrossPoint.ToString(), v => Footing.IsFulcrumCrossPoint = Convert.ToBoolean(v));
            // The enum item is shown by member name and read back with Enum.Parse; the drop-down
            // offers the names from Enum.GetNames, so a name chosen from the list parses.
            Add("DesignLoad", typeof(FootingLoadEnum), () => Footing.DesignLoad.ToString(), v => Footing.DesignLoad = (FootingLoadEnum)Enum.Parse(typeof(FootingLoadEnum), v));
            // A key need not name its target: this item and the Slab items below write into Slab,
            // and the VentHole items into VentHole, while the key is what a parameter table row
            // must name.
            Add("TriangleRatio", typeof(float), () => Slab.TriangleRatio.ToString(), v => Slab.TriangleRatio = Convert.ToSingle(v));
            Add("JointMainBar", typeof(bool), () => Footing.JointMainBar.ToString(), v => Footing.JointMainBar = Convert.ToBoolean(v));
            Add("JointMidBar", typeof(bool), () => Footing.JointMidBar.ToString(), v => Footing.JointMidBar = Convert.ToBoolean(v));
            Add("JointTransmitBar", typeof(bool), () => Footing.JointTransmitBar.ToString(), v => Footing.JointTransmitBar = Convert.ToBoolean(v));
            Add("LevelingConcreteThickness", typeof(float), () => Footing.LevelingConcreteThickness.ToString(), v => Footing.LevelingConcreteThickness = Convert.ToSingle(v));
            Add("LevelingConcreteExtLength", typeof(float), () => Footing.LevelingConcreteExtLength.ToString(), v => Footing.LevelingConcreteExtLength = Convert.ToSingle(v));
            Add("CobbleStoneThickness", typeof(float), () => Footing.CobbleStoneThickness.ToString(), v => Footing.CobbleStoneThickness = Convert.ToSingle(v));
            // Here the key SlabStandardThickness differs from the value it reads and writes,
            // Slab.StandardThickness.
            Add("SlabStandardThickness", typeof(float), () => Slab.StandardThickness.ToString(), v => Slab.StandardThickness = Convert.ToSingle(v));
            Add("SlabStandardLevel", typeof(float), () => Slab.StandardLevel.ToString(), v => Slab.StandardLevel = Convert.ToSingle(v));
            Add("SlabBarMinPitch", typeof(float), () => Slab.MinPitch.ToString(), v => Slab.MinPitch = Convert.ToSingle(v));
            Add("SlabBarMaxPitch", typeof(float), () => Slab.MaxPitch.ToString(), v => Slab.MaxPitch = Convert.ToSingle(v));
            Add("SlabUpperBarCenter", typeof(float), () => Slab.UpperBarCenter.ToString(), v => Slab.UpperBarCenter = Convert.ToSingle(v));
            Add("SlabLowerBarCenter", typeof(float), () => Slab.LowerBarCenter.ToString(), v => Slab.LowerBarCenter = Convert.ToSingle(v));
            Add("SlabDoubleUpperBarCenter", typeof(float), () => Slab.DoubleUpperBarCenter.ToString(), v => Slab.DoubleUpperBarCenter = Convert.ToSingle(v));
            Add("SlabDoubleLowerBarCenter", typeof(float), () => Slab.DoubleLowerBarCenter.ToString(), v => Slab.DoubleLowerBarCenter = Convert.ToSingle(v));
            Add("SlabEndLength", typeof(float), () => Slab.EndLength.ToString(), v => Slab.EndLength = Convert.ToSingle(v));
            Add("SlabPitchRound", typeof(float), () => Slab.PitchRound.ToString(), v => Slab.PitchRound = Convert.ToSingle(v));
            Add("SlabMinBar", typeof(string), () => Slab.MinBar, v => Slab.MinBar = v);
            Add("SlabMaxBar", typeof(string), () => Slab.MaxBar, v => Slab.MaxBar = v);
            Add("SlabUseBarCenter", typeof(bool), () => Slab.UseBarCenter.ToString(), v => Slab.UseBarCenter = Convert.ToBoolean(v));
            Add("VentHoleWidth", typeof(float), () => VentHole.StandardWidth.ToString(), v => VentHole.StandardWidth = Convert.ToSingle(v));
            Add("VentHoleHeight", typeof(float), () => VentHole.StandardHeight.ToString(), v => VentHole.StandardHeight = Convert.ToSingle(v));
            Add("IgnoreVentHoleUnderWall", typeof(bool), () => VentHole.IgnoreUnderWall.ToString(), v => VentHole.IgnoreUnderWall = Convert.ToBoolean(v));
            Add("UseUnit", typeof(bool), () => Footing.UseUnit.ToString(), v => Footing.UseUnit = Convert.ToBoolean(v));
            Add("UnitMaxLength", typeof(float), () => Footing.UnitMaxLength.ToString(), v => Footing.UnitMaxLength = Convert.ToSingle(v));
            // The per-diameter length groups (CutLength, LapLength, SJointLength, CJointLength)
            // each have one float item per bar size from D10 to D25, six items per group.
            Add("CutLengthD10", typeof(float), () => Footing.CutLengthD10.ToString(), v => Footing.CutLengthD10 = Convert.ToSingle(v));
            Add("CutLengthD13", typeof(float), () => Footing.CutLengthD13.ToString(), v => Footing.CutLengthD13 = Convert.ToSingle(v));
            Add("CutLengthD16", typeof(float), () => Footing.CutLengthD16.ToString(), v => Footing.CutLengthD16 = Convert.ToSingle(v));
            Add("CutLengthD19", typeof(float), () => Footing.CutLengthD19.ToString(), v => Footing.CutLengthD19 = Convert.ToSingle(v));
            Add("CutLengthD22", typeof(float), () => Footing.CutLengthD22.ToString(), v => Footing.CutLengthD22 = Convert.ToSingle(v));
            Add("CutLengthD25", typeof(float), () => Footing.CutLengthD25.ToString(), v => Footing.CutLengthD25 = Convert.ToSingle(v));
            Add("LapLengthD10", typeof(float), () => Footing.LapLengthD10.ToString(), v => Footing.LapLengthD10 = Convert.ToSingle(v));
            Add("LapLengthD13", typeof(float), () => Footing.LapLengthD13.ToString(), v => Footing.LapLengthD13 = Convert.ToSingle(v));
            Add("LapLengthD16", typeof(float), () => Footing.LapLengthD16.ToString(), v => Footing.LapLengthD16 = Convert.ToSingle(v));
            Add("LapLengthD19", typeof(float), () => Footing.LapLengthD19.ToString(), v => Footing.LapLengthD19 = Convert.ToSingle(v));
            Add("LapLengthD22", typeof(float), () => Footing.LapLengthD22.ToString(), v => Footing.LapLengthD22 = Convert.ToSingle(v));
            Add("LapLengthD25", typeof(float), () => Footing.LapLengthD25.ToString(), v => Footing.LapLengthD25 = Convert.ToSingle(v));
            Add("SJointLengthD10", typeof(float), () => Footing.SJointLengthD10.ToString(), v => Footing.SJointLengthD10 = Convert.ToSingle(v));
            Add("SJointLengthD13", typeof(float), () => Footing.SJointLengthD13.ToString(), v => Footing.SJointLengthD13 = Convert.ToSingle(v));
            Add("SJointLengthD16", typeof(float), () => Footing.SJointLengthD16.ToString(), v => Footing.SJointLengthD16 = Convert.ToSingle(v));
            Add("SJointLengthD19", typeof(float), () => Footing.SJointLengthD19.ToString(), v => Footing.SJointLengthD19 = Convert.ToSingle(v));
            Add("SJointLengthD22", typeof(float), () => Footing.SJointLengthD22.ToString(), v => Footing.SJointLengthD22 = Convert.ToSingle(v));
            Add("SJointLengthD25", typeof(float), () => Footing.SJointLengthD25.ToString(), v => Footing.SJointLengthD25 = Convert.ToSingle(v));
            Add("CJointLengthD10", typeof(float), () => Footing.CJointLengthD10.ToString(), v => Footing.CJointLengthD10 = Convert.ToSingle(v));
            Add("CJointLengthD13", typeof(float), () => Footing.CJointLengthD13.ToString(), v => Footing.CJointLengthD13 = Convert.ToSingle(v));
            Add("CJointLengthD16", typeof(float), () => Footing.CJointLengthD16.ToString(), v => Footing.CJointLengthD16 = Convert.ToSingle(v));
            Add("CJointLengthD19", typeof(float), () => Footing.CJointLengthD19.ToString(), v => Footing.CJointLengthD19 = Convert.ToSingle(v));
            Add("CJointLengthD22", typeof(float), () => Footing.CJointLengthD22.ToString(), v => Footing.CJointLengthD22 = Convert.ToSingle(v));
            Add("CJointLengthD25", typeof(float), () => Footing.CJointLengthD25.ToString(), v => Footing.CJointLengthD25 = Convert.ToSingle(v));
        }

        public bool Cancel { get { return m_Cancel; } }

        /// <summary>
        /// Uses the indexer rather than Dictionary.Add, so registering the same name twice keeps
        /// the later getter and setter instead of throwing.
        /// </summary>
        private void Add(string name, Type type, Func<string> get, Action<string> set)
        {
            m_Items[name] = new Item { Type = type, Get = get, Set = set };
        }

        /// <summary>
        /// Builds two parallel lists, item keys and display labels, then adds one grid row per
        /// pair; any exception stops the filling and is shown as a warning, leaving the rows added
        /// so far.
        /// </summary>
        private void frmParameter_Load(object sender, EventArgs e)
        {
            try
            {
                // Rows follow Parameter.xml (label, order, shown or not); each item appears once.
                List<string> names = new List<string>();
                List<string> labels = new List<string>();
                // Without a parameter table every registered item is shown, labelled by its own
                // key.
                if (m_Fd.ParameterTable != null)
                {
                    // An empty filter selects every row, sorted ascending by F_Order, so the grid
                    // follows the table order rather than the registration order.
                    foreach (DataRow dr in m_Fd.ParameterTable.Select(string.Empty, "F_Order"))
                    {
                        string name = dr["F_Item"].ToString();
                        // Rows naming an unregistered item are skipped, and for a name listed
                        // twice only the first row in F_Order is kept, so each key has one grid
                        // row and btnOk_Click sets it once.
                        if (!m_Items.ContainsKey(name) || names.Contains(name)) continue;
                        // Only an F_Show of true, in any letter case, shows the row; a null value
                        // converts to an empty string and so hides it.
                        if (Convert.ToString(dr["F_Show"]).ToLower() != "true") continue;
                        names.Add(name);
                        labels.Add(dr["F_Name"].ToString());
                    }
                }
                else
                {
                    names.AddRange(m_Items.Keys);
                    labels.AddRange(m_Items.Keys);
                }
                for (int i = 0; i < names.Count; i++)
                {
                    Item item = m_Items[names[i]];
                    // Column 0 holds the label and column 1 the value text; btnOk_Click reads
                    // column 1 only.
                    int index = dgv.Rows.Add(labels[i], item.Get());
                    DataGridViewRow row = dgv.Rows[index];
                    // The key goes in Tag because the visible label comes from the table and need
                    // not equal the key.
                    row.Tag = names[i];
                    // Boolean and enum rows replace the text cell with a drop-down, so the user
                    // picks the value rather than typing it.
                    if (item.Type == typeof(bool) || item.Type.IsEnum)
                    {
                        DataGridViewComboBoxCell cell = new DataGridViewComboBoxCell();
                        // The choices contain the Get text, so the initial value is one of them:
                        // True/False match bool.ToString, and Enum.GetNames matches the enum's
                        // ToString for a named member.
                        cell.Items.AddRange(item.Type == typeof(bool) ? new string[] { "True", "False" } : Enum.GetNames(item.Type));
                        cell.Value = item.Get();
                        row.Cells[1] = cell;
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Works in two passes: the first marks every invalid row so all errors show at once, and
        /// the second applies values, so one bad row leaves every static value untouched.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Commits any cell still being edited so its text is in Value before it is checked.
            dgv.EndEdit();
            bool valid = true;
            foreach (DataGridViewRow row in dgv.Rows)
            {
                Item item = m_Items[row.Tag.ToString()];
                // Convert.ToString turns a null cell into an empty string, which then fails the
                // check for its type.
                string value = Convert.ToString(row.Cells[1].Value).Trim();
                bool b;
                string error = string.Empty;
                // Checks run in order and the first match wins: "abc" for a float item gives the
                // numeric message, empty text for a string item gives the input message, and a
                // bool or enum value outside its choices gives the select message.
                if (item.Type == typeof(float) && !Information.IsNumeric(value)) error = "数値を入力して下さい。";
                else if (item.Type == typeof(bool) && !bool.TryParse(value, out b)) error = "選択して下さい。";
                else if (item.Type.IsEnum && Array.IndexOf(Enum.GetNames(item.Type), value) == -1) error = "選択して下さい。";
                else if (value == string.Empty) error = "入力して下さい。";
                // Assigning an empty ErrorText clears any mark left from an earlier failed OK.
                row.Cells[1].ErrorText = error;
                if (error != string.Empty) valid = false;
            }
            if (!valid)
            {
                // The form stays open with the marked rows so the user can correct them and press
                // OK again.
                lblMessage.Text = "入力に不備があります。";
                return;
            }
            foreach (DataGridViewRow row in dgv.Rows)
                m_Items[row.Tag.ToString()].Set(Convert.ToString(row.Cells[1].Value).Trim());
            // Cleared only after the setters have run, so Cancel turns false only when values were
            // written.
            m_Cancel = false;
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Reports to the caller that nothing changed; no setter has been called.
            m_Cancel = true;
            Close();
        }
    }
}
