/*
 * Edits the thickness, the four bar entries and the three flags of slab-area polygons, reading and
 * writing each value under an Info key that is also stored in the Tag of its control. The Object
 * setter loads a polygon's Info into the controls with m_Loading raised, so that loading is not
 * recorded as an edit. After loading, Input_Changed records each key the user touches in
 * m_Changed. btnUpdate_Click validates with Check and pushes an undo snapshot. In single mode it
 * writes every value back to the polygon at m_Index through the Object getter; in multi mode it
 * writes only the touched keys, through Apply, to each SlabArea polygon of the copied selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// ｽﾗﾌﾞ範囲の編集: 厚さ、配筋 (D13@200 の形式)、ﾀﾞﾌﾞﾙ配筋と片持ちの指定
    /// </summary>
    public partial class frmSlabArea : Form
    {
        /// <summary>
        /// Each key's position matches m_Bars (and FlagKeys matches m_Flags), so one loop index
        /// addresses both the Info key and its control.
        /// </summary>
        private static readonly string[] BarKeys = { "HBar", "VBar", "HLowerBar", "VLowerBar" };
        private static readonly string[] FlagKeys = { "IsDouble", "IsXCanti", "IsYCanti" };

        private Fd m_Fd = null;
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Designer の作業用ｽﾗﾌﾞ
        /// </summary>
        private Slab m_Slab = null;
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// -1 means no single polygon is targeted; IsMulti true forces this value.
        /// </summary>
        private int m_Index = -1;
        private bool m_IsMulti = false;
        private PolygonObject m_Object = null;
        private List<PolygonObject> m_MultiObjects = null;
        private TextBox[] m_Bars = null;
        private CheckBox[] m_Flags = null;
        /// <summary>
        /// 画面に読み込んでから変更された Info キー。複数編集ではこれだけを反映する
        /// </summary>
        private List<string> m_Changed = new List<string>();
        /// <summary>
        /// True only while the Object setter fills the controls, so the TextChanged and
        /// CheckedChanged events it raises are not recorded in m_Changed.
        /// </summary>
        private bool m_Loading = false;

        public frmSlabArea(Fd fd, DrawingPanel dp, Slab slab, frmDesigner frm)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
            this.m_Slab = slab;
            this.m_FormDesigner = frm;
            // Input_Changed reads this Tag as the Info key to mark as changed.
            this.txtThickness.Tag = "t";
            this.m_Bars = new TextBox[] { this.txtHBar, this.txtVBar, this.txtHLowerBar, this.txtVLowerBar };
            this.m_Flags = new CheckBox[] { this.chkIsDouble, this.chkIsXCanti, this.chkIsYCanti };
            for (int i = 0; i < BarKeys.Length; i++) this.m_Bars[i].Tag = BarKeys[i];
            for (int i = 0; i < FlagKeys.Length; i++) this.m_Flags[i].Tag = FlagKeys[i];
        }

        #region プロパティ

        /// <summary>
        /// Setting Index turns multi mode off, so it must come before IsMulti = true, or the multi
        /// selection is ignored on update.
        /// </summary>
        public int Index
        {
            set
            {
                this.m_Index = value;
                this.m_IsMulti = false;
            }
        }

        public string LocationInfo
        {
            set { this.txtLocation.Text = value; }
        }

        public bool IsMulti
        {
            set
            {
                this.m_IsMulti = value;
                if (value) this.m_Index = -1;
            }
        }

        public bool HideUpdateButton
        {
            set { this.btnUpdate.Visible = !value; }
        }

        /// <summary>
        /// 描画された多角形。Object の読み出しで画面の入力が書き込まれる
        /// </summary>
        public PolygonObject Polygon
        {
            // Only stores the polygon; unlike the Object setter it loads nothing into the controls
            // and keeps m_Changed as it is.
            set { this.m_Object = value; }
        }

        /// <summary>
        /// 複数選択。閉じられた他のｴﾃﾞｨﾀが選択集合をｸﾘｱするので、写しを持つ
        /// </summary>
        public Polygons MultiObjects
        {
            set
            {
                // The list holds the same polygon objects, so Apply edits the selected polygons in
                // place.
                this.m_MultiObjects = new List<PolygonObject>();
                for (int i = 0; i < value.Count; i++) this.m_MultiObjects.Add(value[i]);
            }
        }

        /// <summary>
        /// 読み出すと画面の入力を多角形の Info へ書き込んで返す
        /// </summary>
        public PolygonObject Object
        {
            get
            {
                // onlyChanged is false, so every key is rewritten, including the derived Level and
                // cover entries, on each read.
                this.Apply(this.m_Object, false);
                return this.m_Object;
            }
            set
            {
                this.m_Object = value;
                this.m_Loading = true;
                try
                {
                    // A slab without "t" is 150 thick in the calculation (Fd.StripFootingCalc.cs); the standard
                    // thickness is offered here.
                    this.txtThickness.Text = value.Info.ContainsKey("t") ? value.Info["t"].ToString() : Slab.StandardThickness.ToString();
                    // A missing bar key shows an empty box.
                    for (int i = 0; i < BarKeys.Length; i++)
                        this.m_Bars[i].Text = value.Info.ContainsKey(BarKeys[i]) ? value.Info[BarKeys[i]].ToString() : string.Empty;
                    // Only the presence of the key is read; a stored value is ignored.
                    for (int i = 0; i < FlagKeys.Length; i++)
                        this.m_Flags[i].Checked = value.Info.ContainsKey(FlagKeys[i]);
                    // Called directly because CheckedChanged does not fire when the checked state
                    // is unchanged, which would leave the lower bars enabled or disabled from the
                    // previous polygon.
                    this.SetEnabled();
                }
                finally
                {
                    this.m_Loading = false;
                }
                // Cleared after loading so edits made before this polygon was loaded are not
                // written to it.
                this.m_Changed.Clear();
                this.err.Clear();
                if (this.m_Index != -1)
                    this.Text = Application.ProductName + "：ｽﾗﾌﾞ " + value.Name + "[" + this.m_Index.ToString() + "]";
                else
                    this.Text = Application.ProductName + "：ｽﾗﾌﾞ";
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool Check()
        {
            // Every field is checked even after a failure, so each bad field gets its own error
            // mark.
            bool flag = true;
            this.err.Clear();
            // IsNumeric is tested first so that Convert never sees non-numeric text; "0" and "-5"
            // pass it but fail the second test.
            if (!Information.IsNumeric(this.txtThickness.Text) || Convert.ToSingle(this.txtThickness.Text) <= 0)
            {
                flag = false;
                this.err.SetError(this.txtThickness, "0より大きい数値を入力して下さい。");
            }
            // The same rule as Check3rd: a bar of the slab list, '@', and a numeric pitch. An empty
            // bar is left for the calculation or the span table to fill.
            List<string> bars = Footing.GetBarList(true);
            for (int i = 0; i < this.m_Bars.Length; i++)
            {
                string v = this.m_Bars[i].Text.Trim();
                // Disabled lower bars are not validated, since Apply writes them as empty anyway.
                if (!this.m_Bars[i].Enabled || v == string.Empty) continue;
                // "D13@200" gives ["D13", "200"] and passes; "D13", "D13@200@1" and "D13@abc" fail
                // on the count or the pitch.
                string[] ss = v.Split('@');
                if (ss.Length != 2 || !bars.Contains(ss[0]) || !Information.IsNumeric(ss[1]))
                {
                    flag = false;
                    this.err.SetError(this.m_Bars[i], "D13@200の形式で入力して下さい。");
                }
            }
            return flag;
        }

        /// <summary>
        /// With onlyChanged true, keys absent from m_Changed keep each polygon's own value; the
        /// Level and cover entries at the end are written in both modes.
        /// </summary>
        private void Apply(PolygonObject po, bool onlyChanged)
        {
            if (!onlyChanged || this.m_Changed.Contains("t"))
                po.Info.Set("t", this.txtThickness.Text.Trim());
            for (int i = 0; i < BarKeys.Length; i++)
            {
                if (onlyChanged && !this.m_Changed.Contains(BarKeys[i])) continue;
                // A disabled bar box, meaning double bars are off, is written as an empty string
                // rather than its leftover text.
                po.Info.Set(BarKeys[i], this.m_Bars[i].Enabled ? this.m_Bars[i].Text.Trim() : string.Empty);
            }
            // The flags are stored by presence only, as the calculation tests ContainsKey.
            for (int i = 0; i < FlagKeys.Length; i++)
            {
                if (onlyChanged && !this.m_Changed.Contains(FlagKeys[i])) continue;
                if (this.m_Flags[i].Checked) po.Info.Set(FlagKeys[i], true);
                else po.Info.Remove(FlagKeys[i]);
            }
            // 3D 表示はｽﾗﾌﾞ天端と筋芯を Info から読む（筋芯は Info に無ければ共有設定の値）
            Slab slab = new Slab(this.m_Fd, this.m_Dp, po);
            // Level is always reset to the standard level, replacing any stored value.
            po.Info.Set("Level", Slab.StandardLevel.ToString());
            po.Info.Set("cl1", slab.cl1.ToString());
            po.Info.Set("cu1", slab.cu1.ToString());
            po.Info.Set("cl2", slab.cl2.ToString());
            po.Info.Set("cu2", slab.cu2.ToString());
        }

        /// <summary>
        /// 下端筋はﾀﾞﾌﾞﾙ配筋の時だけ入力する
        /// </summary>
        private void SetEnabled()
        {
            this.txtHLowerBar.Enabled = this.chkIsDouble.Checked;
            this.txtVLowerBar.Enabled = this.chkIsDouble.Checked;
        }

        #endregion

        #region イベント

        private void Input_Changed(object sender, EventArgs e)
        {
            // Runs during loading too, so the lower-bar boxes follow the checkbox at once.
            if (sender == this.chkIsDouble) this.SetEnabled();
            // Every control wired to this handler has its Tag set in the constructor.
            string key = (string)((Control)sender).Tag;
            if (!this.m_Loading && !this.m_Changed.Contains(key)) this.m_Changed.Add(key);
            // Turning double off also clears the lower bars of every edited slab.
            if (!this.m_Loading && sender == this.chkIsDouble)
            {
                // Either toggle adds both keys, so in multi mode Apply writes the lower bars as
                // they stand: empty when double is off, the box text when it is on.
                if (!this.m_Changed.Contains("HLowerBar")) this.m_Changed.Add("HLowerBar");
                if (!this.m_Changed.Contains("VLowerBar")) this.m_Changed.Add("VLowerBar");
            }
        }

        /// <summary>
        /// 更新: 入力内容を伏図のｽﾗﾌﾞ範囲へ反映する
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing loaded yet, so there is nothing to write.
                if (this.m_Object == null) return;
                if (!this.Check())
                {
                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Multi mode needs both the flag and a copied selection; otherwise the single
                // index is used.
                bool isMulti = this.m_IsMulti && this.m_MultiObjects != null;
                // A stale index returns before any undo entry is pushed.
                if (!isMulti && (this.m_Index < 0 || this.m_Index >= this.m_Dp.Polygons.Count)) return;
                UndoRedoManager urm = this.m_FormDesigner.Urm;
                // The whole polygon collection is cloned before any edit, so one undo restores
                // every polygon changed below.
                if (urm != null) urm.PushUndo(new UndoRedo(this.m_Dp.Name, this.m_Dp.Polygons.Clone()), null);
                if (isMulti)
                {
                    for (int i = 0; i < this.m_MultiObjects.Count; i++)
                    {
                        // Objects from other layers in the selection are left untouched.
                        if (this.m_MultiObjects[i].Layer == LayerEnum.SlabArea.ToString())
                            this.Apply(this.m_MultiObjects[i], true);
                    }
                }
                else
                {
                    // The Object getter applies all inputs to m_Object before it is stored in the
                    // slot.
                    this.m_Dp.Polygons[this.m_Index] = this.Object;
                }
                if (urm != null)
                {
                    if (urm.AfterUndo) urm.ClearRedoStack();
                    else if (urm.AfterRedo) urm.ClearUndoStack();
                }
                // Cleared so a later multi update writes only edits made after this one.
                this.m_Changed.Clear();
                this.m_Dp.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmSlabArea_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The designer's selection is cleared here, which is why MultiObjects keeps its own
            // list.
            this.m_FormDesigner.ClearSelectedObjects();
        }

        #endregion
    }
}
