/*
 * Edits walls like frmWall, but for span-table use the only force is one non-negative value, Nc,
 * kept in Info under "NC". It reuses frmWall's type names, tags, type lookup and wall styling.
 * Edits are tracked in m_Changed as "Type" and "NC", and in multi editing only those are written.
 * Unlike frmWall, Apply removes no Info keys, and changing the type enables or disables no input.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 壁の編集 (ｽﾊﾟﾝ表使用時: 壁種別とｽﾊﾟﾝ表で引く軸力 Nc)
    /// </summary>
    public partial class frmWall4Go : Form
    {
        private Fd m_Fd = null;
        private DrawingPanel m_Dp = null;
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// Stays -1 unless Index is set; -1 drops the index from the title and makes a single-line
        /// update return without changes.
        /// </summary>
        private int m_Index = -1;
        private bool m_IsMulti = false;
        private LineObject m_LObject = null;
        private List<LineObject> m_MultiObjects = null;
        /// <summary>
        /// 画面に読み込んでから変更された項目 ("Type", "NC")。複数編集ではこれだけを反映する
        /// </summary>
        private List<string> m_Changed = new List<string>();
        /// <summary>
        /// True only while the Object setter fills the controls, so the change handlers ignore
        /// those values.
        /// </summary>
        private bool m_Loading = false;

        public frmWall4Go(Fd fd, DrawingPanel dp, frmDesigner frm)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
            this.m_FormDesigner = frm;
            // The items follow frmWall.TypeTags in order, so SelectedIndex selects the tag
            // directly.
            this.cboType.Items.AddRange(frmWall.TypeNames);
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
                // Clearing the index means the single-line path is not taken; without MultiObjects
                // the update button then does nothing.
                this.m_IsMulti = value;
                if (value) this.m_Index = -1;
            }
        }

        public bool HideUpdateButton
        {
            set { this.btnUpdate.Visible = !value; }
        }

        public LineObject Line
        {
            set { this.m_LObject = value; }
        }

        /// <summary>
        /// 複数選択。閉じられた他のｴﾃﾞｨﾀが選択集合をｸﾘｱするので、写しを持つ
        /// </summary>
        public Lines MultiObjects
        {
            set
            {
                // Only references are copied, so Apply edits the drawn lines themselves.
                this.m_MultiObjects = new List<LineObject>();
                for (int i = 0; i < value.Count; i++) this.m_MultiObjects.Add(value[i]);
            }
        }

        /// <summary>
        /// 読み出すと画面の入力を線の Tag, Info["NC"], 表示ｽﾀｲﾙへ書き込んで返す
        /// </summary>
        public LineObject Object
        {
            get
            {
                // Reading writes both the type and NC into the stored line before returning it.
                this.Apply(this.m_LObject, false);
                return this.m_LObject;
            }
            set
            {
                this.m_LObject = value;
                this.m_Loading = true;
                try
                {
                    this.cboType.SelectedIndex = frmWall.GetTypeIndex(value.Tag);
                    // A line without "NC" shows "0".
                    this.txtNC.Text = value.Info.ContainsKey("NC") ? value.Info["NC"].ToString() : "0";
                }
                finally
                {
                    this.m_Loading = false;
                }
                // Cleared after loading so that only later user edits count.
                this.m_Changed.Clear();
                this.err.Clear();
                if (this.m_Index != -1)
                    this.Text = Application.ProductName + "：壁 " + value.Name + "[" + this.m_Index.ToString() + "]";
                else
                    this.Text = Application.ProductName + "：壁";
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
            if (this.cboType.SelectedIndex == -1)
            {
                flag = false;
                this.err.SetError(this.cboType, "選択して下さい。");
            }
            // Nc is looked up in the short-beam span table, so it may not be negative.
            if (!Information.IsNumeric(this.txtNC.Text) || Convert.ToSingle(this.txtNC.Text) < 0)
            {
                // Because of short-circuit evaluation, Convert.ToSingle runs only on numeric text:
                // "-1" is rejected, while "0" and "12.5" pass.
                flag = false;
                this.err.SetError(this.txtNC, "0以上の数値を入力して下さい。");
            }
            return flag;
        }

        private void Apply(LineObject l, bool onlyChanged)
        {
            // In multi editing the type, and with it the display style, changes only if the user
            // picked a type.
            if (!onlyChanged || this.m_Changed.Contains("Type"))
            {
                l.Tag = frmWall.TypeTags[this.cboType.SelectedIndex];
                frmWall.SetWallStyle(l, l.Tag);
            }
            // NC is written for every wall type; no key is removed here.
            if (!onlyChanged || this.m_Changed.Contains("NC"))
                l.Info.Set("NC", this.txtNC.Text.Trim());
        }

        #endregion

        #region イベント

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.m_Loading && !this.m_Changed.Contains("Type")) this.m_Changed.Add("Type");
        }

        private void txtNC_TextChanged(object sender, EventArgs e)
        {
            if (!this.m_Loading && !this.m_Changed.Contains("NC")) this.m_Changed.Add("NC");
        }

        /// <summary>
        /// 更新: 入力内容を伏図の壁へ反映する
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // With no line loaded the button does nothing.
                if (this.m_LObject == null) return;
                if (!this.Check())
                {
                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool isMulti = this.m_IsMulti && this.m_MultiObjects != null;
                if (!isMulti && (this.m_Index < 0 || this.m_Index >= this.m_Dp.Lines.Count)) return;
                UndoRedoManager urm = this.m_FormDesigner.Urm;
                // All lines are cloned into the undo stack before any change, so one undo restores
                // the state from before this update.
                if (urm != null) urm.PushUndo(new UndoRedo(this.m_Dp.Name, this.m_Dp.Lines.Clone()), null);
                if (isMulti)
                {
                    for (int i = 0; i < this.m_MultiObjects.Count; i++)
                    {
                        // Selected objects outside the wall layer are skipped.
                        if (this.m_MultiObjects[i].Layer.IndexOf(LayerEnum.Wall.ToString()) != -1)
                            this.Apply(this.m_MultiObjects[i], true);
                    }
                }
                else
                {
                    // The Object getter writes the full input into the loaded line before it is
                    // stored at Index.
                    this.m_Dp.Lines[this.m_Index] = this.Object;
                }
                if (urm != null)
                {
                    // Depending on whether the last stack operation was an undo or a redo, the
                    // manager clears one of its stacks.
                    if (urm.AfterUndo) urm.ClearRedoStack();
                    else if (urm.AfterRedo) urm.ClearUndoStack();
                }
                // Cleared so that a later multi update writes only newer edits.
                this.m_Changed.Clear();
                this.m_Dp.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmWall4Go_FormClosed(object sender, FormClosedEventArgs e)
        {
            // This clears the designer's selection, which MultiObjects copied for that reason.
            this.m_FormDesigner.ClearSelectedObjects();
        }

        #endregion
    }
}
