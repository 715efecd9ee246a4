/*
 * Edits a column point's three axial forces, stored as text in the point's Info under the fixed
 * Keys. In single mode, Index names a slot in the drawing panel's Points and Update replaces that
 * slot with the edited point. In multi mode, Update writes only the fields the user changed to
 * each selected point on the column layer. Assigning Object loads the boxes and resets change
 * tracking, and each Update pushes an undo snapshot of the panel's points before changing
 * anything. Closing the window clears the designer's selection.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 柱の編集 (軸力)
    /// </summary>
    public partial class frmColumn : Form
    {
        /// <summary>
        /// Column が読む軸力の Info キー。m_Boxes と同じ順
        /// </summary>
        private static readonly string[] Keys = { "NL", "NSPlus", "NSMinus" };

        private Fd m_Fd = null;
        private DrawingPanel m_Dp = null;
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// -1 means no single slot: setting IsMulti true forces it back to -1, and setting Index
        /// turns multi mode off.
        /// </summary>
        private int m_Index = -1;
        private bool m_IsMulti = false;
        private PointObject m_PObject = null;
        private List<PointObject> m_MultiObjects = null;
        private TextBox[] m_Boxes = null;
        /// <summary>
        /// 画面に読み込んでから変更された軸力キー。複数編集ではこれだけを反映する
        /// </summary>
        private List<string> m_Changed = new List<string>();
        /// <summary>
        /// Set while Object fills the boxes, so those TextChanged events are not recorded as user
        /// edits.
        /// </summary>
        private bool m_Loading = false;

        public frmColumn(Fd fd, DrawingPanel dp, frmDesigner frm)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
            this.m_FormDesigner = frm;
            // The order must match Keys. Each box's Tag holds its key, so the one shared
            // TextChanged handler can tell which force was edited.
            this.m_Boxes = new TextBox[] { this.txtNL, this.txtNSPlus, this.txtNSMinus };
            for (int i = 0; i < this.m_Boxes.Length; i++)
            {
                this.m_Boxes[i].Tag = Keys[i];
                this.m_Boxes[i].TextChanged += this.txt_TextChanged;
            }
        }

        #region プロパティ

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
        /// 配置された点。Object の読み出しで画面の入力が書き込まれる
        /// </summary>
        public PointObject Point
        {
            set { this.m_PObject = value; }
        }

        /// <summary>
        /// 複数選択。閉じられた他のｴﾃﾞｨﾀが選択集合をｸﾘｱするので、写しを持つ
        /// </summary>
        public Points MultiObjects
        {
            set
            {
                this.m_MultiObjects = new List<PointObject>();
                for (int i = 0; i < value.Count; i++) this.m_MultiObjects.Add(value[i]);
            }
        }

        /// <summary>
        /// 読み出すと画面の軸力を点の Info へ書き込んで返す
        /// </summary>
        public PointObject Object
        {
            get
            {
                // With onlyChanged false, all three boxes are written whether edited or not.
                this.Apply(this.m_PObject, false);
                return this.m_PObject;
            }
            set
            {
                this.m_PObject = value;
                this.m_Loading = true;
                try
                {
                    for (int i = 0; i < Keys.Length; i++)
                        this.m_Boxes[i].Text = value.Info.ContainsKey(Keys[i]) ? value.Info[Keys[i]].ToString() : "0";
                }
                finally
                {
                    this.m_Loading = false;
                }
                // Cleared after loading, so only edits made from here on count as changed.
                this.m_Changed.Clear();
                this.err.Clear();
                // Example: Index 3 on a point named C1 gives a title ending in 柱 C1[3].
                if (this.m_Index != -1)
                    this.Text = Application.ProductName + "：柱 " + value.Name + "[" + this.m_Index.ToString() + "]";
                else
                    this.Text = Application.ProductName + "：柱";
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// 入力チェック
        /// </summary>
        public bool Check()
        {
            bool flag = true;
            this.err.Clear();
            for (int i = 0; i < this.m_Boxes.Length; i++)
            {
                // Information.IsNumeric decides what counts as a number. Every box is checked, so
                // all bad fields get an icon at once.
                if (!Information.IsNumeric(this.m_Boxes[i].Text))
                {
                    flag = false;
                    this.err.SetError(this.m_Boxes[i], "数値を入力して下さい。");
                }
            }
            return flag;
        }

        /// <summary>
        /// 先頭の入力欄を選択する
        /// </summary>
        public void Select1st()
        {
            this.ActiveControl = this.txtNL;
            this.txtNL.SelectAll();
        }

        private void Apply(PointObject p, bool onlyChanged)
        {
            for (int i = 0; i < Keys.Length; i++)
            {
                if (!onlyChanged || this.m_Changed.Contains(Keys[i]))
                    p.Info.Set(Keys[i], this.m_Boxes[i].Text.Trim());
            }
        }

        #endregion

        #region イベント

        private void txt_TextChanged(object sender, EventArgs e)
        {
            string key = (string)((Control)sender).Tag;
            if (!this.m_Loading && !this.m_Changed.Contains(key)) this.m_Changed.Add(key);
        }

        /// <summary>
        /// 更新: 入力内容を伏図の柱へ反映する
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.m_PObject == null) return;
                if (!this.Check())
                {
                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                // Multi mode also needs the copied selection; without it the update runs in single
                // mode and needs a valid index.
                bool isMulti = this.m_IsMulti && this.m_MultiObjects != null;
                // An out-of-range index returns before anything is pushed to undo.
                if (!isMulti && (this.m_Index < 0 || this.m_Index >= this.m_Dp.Points.Count)) return;
                UndoRedoManager urm = this.m_FormDesigner.Urm;
                // The snapshot is taken before any point changes, so one undo restores the points
                // as they were before this update.
                if (urm != null) urm.PushUndo(new UndoRedo(this.m_Dp.Name, this.m_Dp.Points.Clone()), null);
                if (isMulti)
                {
                    for (int i = 0; i < this.m_MultiObjects.Count; i++)
                    {
                        // Only points whose layer string contains the column layer name are
                        // written. Apply with true copies just the keys in m_Changed.
                        if (this.m_MultiObjects[i].Layer.IndexOf(LayerEnum.Column.ToString()) != -1)
                            this.Apply(this.m_MultiObjects[i], true);
                    }
                }
                else
                {
                    // Reading Object writes the boxes into m_PObject, and that same object is
                    // stored in the panel's slot.
                    this.m_Dp.Points[this.m_Index] = this.Object;
                }
                if (urm != null)
                {
                    if (urm.AfterUndo) urm.ClearRedoStack();
                    else if (urm.AfterRedo) urm.ClearUndoStack();
                }
                // Resets tracking so a later multi update does not send fields already applied.
                this.m_Changed.Clear();
                this.m_Dp.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmColumn_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs on every close, whichever way the window was closed.
            this.m_FormDesigner.ClearSelectedObjects();
        }

        #endregion
    }
}
