/*
 * Edits the wall type and axial forces of one drawn wall line, or of several selected walls at
 * once, and writes them back into each line's Tag, Info and display style. A caller sets Index or
 * IsMulti, then Line or MultiObjects, then Object to load the screen. While loading, m_Loading
 * stops the change handlers from recording the loaded values as user edits. The update button runs
 * Check and pushes an undo snapshot of the panel's lines. It then either stores the Object
 * getter's result at Index, or applies only the changed fields to each selected wall-layer line.
 * The static TypeTags, GetTypeIndex and SetWallStyle are also used by frmWall4Go.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 壁の編集 (壁種別と軸力)
    /// </summary>
    public partial class frmWall : Form
    {
        /// <summary>
        /// 壁種別の表示名。順に Tag の TypeTags と対応する (CSV 取込みと同じ4種)
        /// </summary>
        internal static readonly string[] TypeNames = { "耐力壁", "支持壁", "間仕切壁", "軸組耐力壁" };

        /// <summary>
        /// Same order as TypeNames, so the combo box's SelectedIndex indexes both arrays: selecting
        /// index 2 shows the third name and writes InnerPartition's name into Tag.
        /// </summary>
        internal static readonly string[] TypeTags =
        {
            WallTypeEnum.Bearing.ToString(),
            WallTypeEnum.Support.ToString(),
            WallTypeEnum.InnerPartition.ToString(),
            WallTypeEnum.FrameBearing.ToString()
        };

        /// <summary>
        /// 軸力の Info キー。m_Boxes と同じ順
        /// </summary>
        private static readonly string[] Keys =
        {
            "NL", "NSLeft", "NSRight", "NLLeft", "NLRight",
            "NSLeftPlus", "NSLeftMinus", "NSRightPlus", "NSRightMinus"
        };

        private Fd m_Fd = null;
        private DrawingPanel m_Dp = null;
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// Stays -1 unless Index is set; -1 drops the index from the title, and in single editing
        /// it makes the update button return without changes.
        /// </summary>
        private int m_Index = -1;
        private bool m_IsMulti = false;
        private LineObject m_LObject = null;
        /// <summary>
        /// A separate list holding the same line objects, so Apply changes the drawn lines
        /// themselves.
        /// </summary>
        private List<LineObject> m_MultiObjects = null;
        /// <summary>
        /// Each box pairs with Keys at the same position; the constructor and Apply both rely on
        /// this order.
        /// </summary>
        private TextBox[] m_Boxes = null;
        /// <summary>
        /// 画面に読み込んでから変更された項目 ("Type" と軸力キー)。複数編集ではこれだけを反映する
        /// </summary>
        private List<string> m_Changed = new List<string>();
        /// <summary>
        /// True only while the Object setter fills the controls, so that TextChanged and
        /// SelectedIndexChanged do not count those values as edits.
        /// </summary>
        private bool m_Loading = false;

        public frmWall(Fd fd, DrawingPanel dp, frmDesigner frm)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
            this.m_FormDesigner = frm;
            this.m_Boxes = new TextBox[]
            {
                this.txtNL, this.txtNSLeft, this.txtNSRight, this.txtNLLeft, this.txtNLRight,
                this.txtNSLeftPlus, this.txtNSLeftMinus, this.txtNSRightPlus, this.txtNSRightMinus
            };
            // Tagging each box with its key lets txt_TextChanged find the changed key from the
            // sender alone.
            for (int i = 0; i < this.m_Boxes.Length; i++)
            {
                this.m_Boxes[i].Tag = Keys[i];
                this.m_Boxes[i].TextChanged += this.txt_TextChanged;
            }
            // The item order must match TypeTags, because Apply indexes TypeTags with
            // SelectedIndex.
            this.cboType.Items.AddRange(TypeNames);
        }

        #region プロパティ

        /// <summary>
        /// 添字 (dp.Lines)。設定すると単独編集になる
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
                // Clearing the index means the single-line path is not taken; if MultiObjects was
                // never set, the update button returns without changing anything.
                this.m_IsMulti = value;
                if (value) this.m_Index = -1;
            }
        }

        public bool HideUpdateButton
        {
            set { this.btnUpdate.Visible = !value; }
        }

        /// <summary>
        /// 描画された線。Object の読み出しで画面の入力が書き込まれる
        /// </summary>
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
                // Copies only the references into a new list, so a later Clear of the caller's
                // selection leaves this list intact.
                this.m_MultiObjects = new List<LineObject>();
                for (int i = 0; i < value.Count; i++) this.m_MultiObjects.Add(value[i]);
            }
        }

        /// <summary>
        /// 読み出すと画面の入力を線の Tag, Info, 表示ｽﾀｲﾙへ書き込んで返す
        /// </summary>
        public LineObject Object
        {
            get
            {
                // Reading has a side effect: every field on screen, not only changed ones, is
                // written into the stored line before it is returned.
                this.Apply(this.m_LObject, false);
                return this.m_LObject;
            }
            set
            {
                this.m_LObject = value;
                this.m_Loading = true;
                try
                {
                    // Setting SelectedIndex raises cboType_SelectedIndexChanged, which enables the
                    // boxes for the loaded type; m_Loading keeps this out of m_Changed. A key
                    // missing from Info is shown as "0".
                    this.cboType.SelectedIndex = GetTypeIndex(value.Tag);
                    for (int i = 0; i < Keys.Length; i++)
                    {
                        this.m_Boxes[i].Text = value.Info.ContainsKey(Keys[i]) ? value.Info[Keys[i]].ToString() : "0";
                    }
                }
                finally
                {
                    this.m_Loading = false;
                }
                // Cleared after loading so that only later user edits count in multi editing.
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
            // All controls are checked before returning, so every faulty field gets its error mark
            // at once.
            bool flag = true;
            this.err.Clear();
            if (this.cboType.SelectedIndex == -1)
            {
                flag = false;
                this.err.SetError(this.cboType, "選択して下さい。");
            }
            for (int i = 0; i < this.m_Boxes.Length; i++)
            {
                // Disabled boxes are skipped, so a key the chosen type does not use never blocks
                // an update, whatever its text.
                if (this.m_Boxes[i].Enabled && !Information.IsNumeric(this.m_Boxes[i].Text))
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
            this.ActiveControl = this.cboType;
        }

        /// <summary>
        /// 画面の入力を壁へ書き込む。onlyChanged では変更された項目だけを書き込む
        /// </summary>
        private void Apply(LineObject l, bool onlyChanged)
        {
            // In multi editing the type is rewritten only if the user changed it; otherwise each
            // line keeps its own type.
            if (!onlyChanged || this.m_Changed.Contains("Type"))
            {
                l.Tag = TypeTags[this.cboType.SelectedIndex];
                SetWallStyle(l, l.Tag);
            }
            // Keys the wall type does not use are removed, so a value left from another type does
            // not reach the calculation.
            string tag = TypeTags[GetTypeIndex(l.Tag)];
            // For a Bearing line in multi editing where only NL was changed, NL is set from its
            // box, NSLeft and NSRight are kept, and the other six keys are removed.
            for (int i = 0; i < Keys.Length; i++)
            {
                if (!IsUsed(Keys[i], tag))
                    l.Info.Remove(Keys[i]);
                else if (!onlyChanged || this.m_Changed.Contains(Keys[i]))
                    l.Info.Set(Keys[i], this.m_Boxes[i].Text.Trim());
            }
        }

        /// <summary>
        /// 壁種別ごとに使う軸力
        /// </summary>
        private static bool IsUsed(string key, string tag)
        {
            // FrameBearing uses NLLeft, NLRight and the four NS plus/minus keys, that is every key
            // except NL, NSLeft and NSRight.
            if (tag == WallTypeEnum.FrameBearing.ToString())
                return key != "NL" && key != "NSLeft" && key != "NSRight";
            if (tag == WallTypeEnum.Bearing.ToString())
                return key == "NL" || key == "NSLeft" || key == "NSRight";
            // Support, InnerPartition and any other tag use NL alone.
            return key == "NL";
        }

        /// <summary>
        /// Tag から壁種別の番号を返す。無い時は耐力壁
        /// </summary>
        internal static int GetTypeIndex(string tag)
        {
            // A null or empty tag falls back to 0, the Bearing entry.
            if (string.IsNullOrEmpty(tag)) return 0;
            int i = Array.IndexOf(TypeTags, tag);
            if (i != -1) return i;
            // When no exact match exists, substrings are tested in this order, so a tag such as
            // "WallSupport" maps to 1 and any tag containing none of them maps to 0.
            if (tag.IndexOf("FrameBearing") != -1) return 3;
            if (tag.IndexOf("Partition") != -1) return 2;
            if (tag.IndexOf("Support") != -1) return 1;
            return 0;
        }

        /// <summary>
        /// 壁種別に応じた表示ｽﾀｲﾙ (CSV 取込みと同じ)
        /// </summary>
        internal static void SetWallStyle(LineObject l, string tag)
        {
            // A fresh line supplies the default end markers and thickness.
            LineObject plain = new LineObject(PointF.Empty, PointF.Empty);
            // Colour, width, style, fill and end shapes are reset first, so a line changed from
            // Bearing to Support loses its fill.
            l.Color = Fd.ColorWall;
            l.Width = Fd.WidthWall;
            l.Style = Fd.StyleWall;
            l.IsFill = false;
            l.StartShape = plain.StartShape;
            l.EndShape = plain.EndShape;
            if (tag == WallTypeEnum.Bearing.ToString())
            {
                // Bearing walls are drawn filled in the wall colour with thickness 100.
                l.Thickness = 100;
                l.IsFill = true;
                l.FillColor = Fd.ColorWall;
            }
            else if (tag == WallTypeEnum.Support.ToString())
            {
                l.Thickness = 100;
            }
            else if (tag == WallTypeEnum.InnerPartition.ToString())
            {
                // Partitions are thinner, at 60, and use the partition line width.
                l.Thickness = 60;
                l.Width = Fd.WidthPartition;
            }
            else
            {
                l.Thickness = plain.Thickness;
                l.Style = DashStyle.Dash;
                l.StartShape = LineEndShapeEnum.Cylinder;
                l.StartSize = new SizeF(150, 150);
                l.StartColor = Color.Aqua;
                l.StartWidth = 1;
                l.EndShape = LineEndShapeEnum.Cylinder;
                l.EndSize = new SizeF(150, 150);
                l.EndColor = Color.Aqua;
                l.EndWidth = 1;
            }
        }

        private void SetEnabled()
        {
            // With no selection the boxes are enabled as for Bearing.
            string tag = TypeTags[Math.Max(0, this.cboType.SelectedIndex)];
            for (int i = 0; i < Keys.Length; i++) this.m_Boxes[i].Enabled = IsUsed(Keys[i], tag);
        }

        #endregion

        #region イベント

        private void cboType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs during loading too, so the enabled boxes always follow the shown type.
            this.SetEnabled();
            if (!this.m_Loading && !this.m_Changed.Contains("Type")) this.m_Changed.Add("Type");
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            // The key comes from the Tag set in the constructor.
            string key = (string)((Control)sender).Tag;
            if (!this.m_Loading && !this.m_Changed.Contains(key)) this.m_Changed.Add(key);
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
                // Multi editing needs both the flag and the copied selection; otherwise the
                // single-line path is taken.
                bool isMulti = this.m_IsMulti && this.m_MultiObjects != null;
                if (!isMulti && (this.m_Index < 0 || this.m_Index >= this.m_Dp.Lines.Count)) return;
                UndoRedoManager urm = this.m_FormDesigner.Urm;
                // The snapshot clones all the panel's lines before any change, so one undo
                // restores the state from before this update.
                if (urm != null) urm.PushUndo(new UndoRedo(this.m_Dp.Name, this.m_Dp.Lines.Clone()), null);
                if (isMulti)
                {
                    for (int i = 0; i < this.m_MultiObjects.Count; i++)
                    {
                        // Only lines whose Layer contains the wall layer name are edited; other
                        // selected objects are left untouched.
                        if (this.m_MultiObjects[i].Layer.IndexOf(LayerEnum.Wall.ToString()) != -1)
                            this.Apply(this.m_MultiObjects[i], true);
                    }
                }
                else
                {
                    // The Object getter writes the full input into the loaded line, which is then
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
                // Cleared so that a following multi update writes only edits made after this one.
                this.m_Changed.Clear();
                this.m_Dp.Refresh();
            }
            catch (Exception ex)
            {
                // Any exception is shown in a message box rather than passed on.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmWall_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Clearing the designer's selection on close is the reason MultiObjects keeps its own
            // list.
            this.m_FormDesigner.ClearSelectedObjects();
        }

        #endregion
    }
}
