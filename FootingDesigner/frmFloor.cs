/*
 * Edits the floor-load settings of a floor polygon, or of several selected polygons at once, by
 * writing them into each polygon's Info dictionary. Setting Object fills the combo boxes from the
 * Fd load tables and loads the stored keys, while m_Loading keeps Input_Changed from counting that
 * fill as user edits. Each input control carries its Info key in Tag, so Input_Changed collects
 * the keys the user actually touched into m_Changed. On update, single editing replaces the
 * polygon at m_Index through the Object getter, whereas multi editing writes only the changed keys
 * into each selected first-floor polygon, after an undo snapshot of all polygons.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 1階床 (床荷重範囲) の編集: 荷重表の固定・積載荷重名、積雪、負担幅
    /// </summary>
    public partial class frmFloor : Form
    {
        /// <summary>
        /// Supplies the dead and live load name lists for the combo boxes.
        /// </summary>
        private Fd m_Fd = null;
        /// <summary>
        /// Panel whose Polygons collection is replaced or edited on update and then refreshed.
        /// </summary>
        private DrawingPanel m_Dp = null;
        /// <summary>
        /// Gives access to the undo manager and to the selection that is cleared on close.
        /// </summary>
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// Position of the edited polygon in m_Dp.Polygons, also shown in the title; -1 while multi
        /// editing.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// Index and IsMulti reset each other, so whichever setter is called last decides the
        /// editing mode.
        /// </summary>
        private bool m_IsMulti = false;
        /// <summary>
        /// Polygon loaded into the screen; in single editing the Object getter writes the inputs
        /// into it.
        /// </summary>
        private PolygonObject m_Object = null;
        /// <summary>
        /// Own list, filled by copying from the Polygons passed in.
        /// </summary>
        private List<PolygonObject> m_MultiObjects = null;
        /// <summary>
        /// 画面に読み込んでから変更された Info キー。複数編集ではこれだけを反映する
        /// </summary>
        private List<string> m_Changed = new List<string>();
        /// <summary>
        /// True only while the Object setter fills the controls.
        /// </summary>
        private bool m_Loading = false;

        /// <summary>
        /// The Tag strings are the Info keys that Input_Changed records and Apply looks up, so they
        /// must match the names used in Apply exactly.
        /// </summary>
        public frmFloor(Fd fd, DrawingPanel dp, frmDesigner frm)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
            this.m_FormDesigner = frm;
            this.cboDeadLoad.Tag = "DeadLoadName";
            this.cboLiveLoad.Tag = "LiveLoadName";
            this.chkSnow.Tag = "SnowLoadName";
            this.txtLoadShareWidth.Tag = "LoadShareWidth";
        }

        #region プロパティ

        /// <summary>
        /// Setting an index always switches back to single editing.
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

        /// <summary>
        /// Turning multi editing on clears the index, so the title shows no number.
        /// </summary>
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
            set { this.m_Object = value; }
        }

        /// <summary>
        /// 複数選択。閉じられた他のｴﾃﾞｨﾀが選択集合をｸﾘｱするので、写しを持つ
        /// </summary>
        public Polygons MultiObjects
        {
            set
            {
                this.m_MultiObjects = new List<PolygonObject>();
                for (int i = 0; i < value.Count; i++) this.m_MultiObjects.Add(value[i]);
            }
        }

        /// <summary>
        /// 読み出すと画面の入力を多角形の Info へ書き込んで返す
        /// </summary>
        public PolygonObject Object
        {
            // Reading has a side effect: Apply with onlyChanged false writes all four inputs into
            // m_Object, removing SnowLoadName or LoadShareWidth when the box is unchecked or the
            // width is empty.
            get
            {
                this.Apply(this.m_Object, false);
                return this.m_Object;
            }
            set
            {
                this.m_Object = value;
                // Set first so that change events raised while the controls are filled record
                // nothing in m_Changed.
                this.m_Loading = true;
                try
                {
                    // The lists are rebuilt each time, because the load tables may have been
                    // edited since the last object.
                    this.cboDeadLoad.Items.Clear();
                    this.cboDeadLoad.Items.AddRange(this.m_Fd.GetDeadLoadList("1階床", true).ToArray());
                    this.cboLiveLoad.Items.Clear();
                    // Without a live load table the live load list stays empty, so Check cannot
                    // pass until a table exists.
                    if (this.m_Fd.LiveLoadTable != null)
                        this.cboLiveLoad.Items.AddRange(this.m_Fd.GetLiveLoadList(string.Empty, false));
                    // IndexOf gives -1 when the stored name is no longer in the list, so such a
                    // name shows as unselected and must be chosen again before Check passes.
                    this.cboDeadLoad.SelectedIndex = value.Info.ContainsKey("DeadLoadName") ? this.cboDeadLoad.Items.IndexOf(value.Info["DeadLoadName"].ToString()) : -1;
                    this.cboLiveLoad.SelectedIndex = value.Info.ContainsKey("LiveLoadName") ? this.cboLiveLoad.Items.IndexOf(value.Info["LiveLoadName"].ToString()) : -1;
                    // Only the presence of the key matters, not its value.
                    this.chkSnow.Checked = value.Info.ContainsKey("SnowLoadName");
                    this.txtLoadShareWidth.Text = value.Info.ContainsKey("LoadShareWidth") ? value.Info["LoadShareWidth"].ToString() : string.Empty;
                }
                finally
                {
                    this.m_Loading = false;
                }
                // Cleared after loading, so a later multi update applies only the edits made since
                // this object was shown.
                this.m_Changed.Clear();
                this.err.Clear();
                // With an index the title carries the polygon name and index, e.g. "[3]"; in multi
                // editing only the plain title is shown.
                if (this.m_Index != -1)
                    this.Text = Application.ProductName + "：1階床 " + value.Name + "[" + this.m_Index.ToString() + "]";
                else
                    this.Text = Application.ProductName + "：1階床";
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool Check()
        {
            // Every failing input is marked before returning, not just the first.
            bool flag = true;
            this.err.Clear();
            // Fd reads LiveLoadName whenever DeadLoadName is present, so both are required.
            foreach (ComboBox c in new ComboBox[] { this.cboDeadLoad, this.cboLiveLoad })
            {
                if (c.SelectedIndex == -1)
                {
                    flag = false;
                    this.err.SetError(c, "選択して下さい。");
                }
            }
            // An empty width passes, since Apply then removes the key.
            string w = this.txtLoadShareWidth.Text.Trim();
            // IsNumeric runs first so Convert.ToSingle never sees text it cannot parse; "0" and
            // "-2" fail, "1.5" and "" pass.
            if (w != string.Empty && (!Information.IsNumeric(w) || Convert.ToSingle(w) <= 0))
            {
                flag = false;
                this.err.SetError(this.txtLoadShareWidth, "0より大きい数値を入力して下さい。");
            }
            return flag;
        }

        /// <summary>
        /// With onlyChanged false all four keys are written; with true only keys in m_Changed are,
        /// so each target keeps its other values, e.g. ticking only snow leaves every polygon's own
        /// dead and live load names.
        /// </summary>
        private void Apply(PolygonObject po, bool onlyChanged)
        {
            if (!onlyChanged || this.m_Changed.Contains("DeadLoadName"))
                po.Info.Set("DeadLoadName", this.cboDeadLoad.Text);
            if (!onlyChanged || this.m_Changed.Contains("LiveLoadName"))
                po.Info.Set("LiveLoadName", this.cboLiveLoad.Text);
            // Snow is stored by presence only; the calculation takes the job's snow load.
            if (!onlyChanged || this.m_Changed.Contains("SnowLoadName"))
            {
                if (this.chkSnow.Checked) po.Info.Set("SnowLoadName", "積雪荷重");
                else po.Info.Remove("SnowLoadName");
            }
            // An empty share width removes the key, and the footing's own width is used then.
            if (!onlyChanged || this.m_Changed.Contains("LoadShareWidth"))
            {
                string w = this.txtLoadShareWidth.Text.Trim();
                if (w != string.Empty) po.Info.Set("LoadShareWidth", w);
                else po.Info.Remove("LoadShareWidth");
            }
        }

        #endregion

        #region イベント

        private void Input_Changed(object sender, EventArgs e)
        {
            // Each key is recorded once, and nothing is recorded while loading.
            string key = (string)((Control)sender).Tag;
            if (!this.m_Loading && !this.m_Changed.Contains(key)) this.m_Changed.Add(key);
        }

        /// <summary>
        /// 更新: 入力内容を伏図の床へ反映する
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing has been loaded yet.
                if (this.m_Object == null) return;
                if (!this.Check())
                {
                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Multi editing needs both the flag and a copied selection; otherwise the
                // single-index path is used.
                bool isMulti = this.m_IsMulti && this.m_MultiObjects != null;
                // An index outside the polygon list stops here, before an undo snapshot is pushed.
                if (!isMulti && (this.m_Index < 0 || this.m_Index >= this.m_Dp.Polygons.Count)) return;
                UndoRedoManager urm = this.m_FormDesigner.Urm;
                // The snapshot is taken before any polygon changes, so undo restores the whole set
                // as it was.
                if (urm != null) urm.PushUndo(new UndoRedo(this.m_Dp.Name, this.m_Dp.Polygons.Clone()), null);
                if (isMulti)
                {
                    for (int i = 0; i < this.m_MultiObjects.Count; i++)
                    {
                        // Only polygons whose Layer contains the Floor1 name are changed; other
                        // selected shapes are left alone.
                        if (this.m_MultiObjects[i].Layer.IndexOf(LayerEnum.Floor1.ToString()) != -1)
                            this.Apply(this.m_MultiObjects[i], true);
                    }
                }
                else
                {
                    // The getter writes the inputs into m_Object, which then replaces the polygon
                    // at m_Index.
                    this.m_Dp.Polygons[this.m_Index] = this.Object;
                }
                if (urm != null)
                {
                    // An edit right after an undo drops the redo stack; right after a redo it
                    // drops the undo stack.
                    if (urm.AfterUndo) urm.ClearRedoStack();
                    else if (urm.AfterRedo) urm.ClearUndoStack();
                }
                // Cleared so the next multi update does not apply these keys again.
                this.m_Changed.Clear();
                this.m_Dp.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmFloor_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the designer's selection here is why MultiObjects keeps its own copy.
            this.m_FormDesigner.ClearSelectedObjects();
        }

        #endregion
    }
}
