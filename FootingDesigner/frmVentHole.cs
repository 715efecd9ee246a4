/*
 * Edits one vent hole point that sits on a drawing panel. The Object setter loads the point's Info
 * keys into the text boxes and falls back to Footing.VentHoleSize for width and height. The getter
 * writes the boxes back into that same point. Index must be set before Object, because the setter
 * reads it to build the caption. Check validates the boxes and flags bad ones through the error
 * provider. The update handler runs Check, pushes an undo snapshot, replaces the point in the
 * panel's list and redraws, and closing the form clears the designer's selection.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.VisualBasic;
using SYRALIO;

namespace FootingDesigner
{
    /// <summary>
    /// 人通口 (床下換気口) の編集: 符号、寸法、開口補強筋
    /// </summary>
    public partial class frmVentHole : Form
    {
        private Fd m_Fd = null;
        private DrawingPanel m_Dp = null;
        private frmDesigner m_FormDesigner = null;
        /// <summary>
        /// Position of the edited point in m_Dp.Points. The value -1 leaves the index out of the
        /// caption and makes the update button return without doing anything.
        /// </summary>
        private int m_Index = -1;
        /// <summary>
        /// The getter writes into this same instance instead of building a new one, so Point or
        /// Object must be set before Object is read.
        /// </summary>
        private PointObject m_PObject = null;

        public frmVentHole(Fd fd, DrawingPanel dp, frmDesigner frm)
        {
            this.InitializeComponent();
            this.m_Fd = fd;
            this.m_Dp = dp;
            this.m_FormDesigner = frm;
        }

        #region プロパティ

        public int Index
        {
            set { this.m_Index = value; }
        }

        public string LocationInfo
        {
            set { this.txtLocation.Text = value; }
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
        /// 読み出すと画面の入力を点の Info (Code, Width, Height, D, 補強筋) へ書き込んで返す
        /// </summary>
        public PointObject Object
        {
            get
            {
                PointObject p = this.m_PObject;
                // Code and D are optional: an empty box removes the key, as frmFooting does for
                // the code.
                if (this.txtCode.Text.Trim() != string.Empty) p.Info.Set("Code", this.txtCode.Text.Trim());
                else p.Info.Remove("Code");
                // Width, height and the three bar keys are always written, even when empty. The
                // update handler runs Check before it reads Object.
                p.Info.Set("Width", this.txtWidth.Text.Trim());
                p.Info.Set("Height", this.txtHeight.Text.Trim());
                if (this.txtD.Text.Trim() != string.Empty) p.Info.Set("D", this.txtD.Text.Trim());
                else p.Info.Remove("D");
                p.Info.Set("UpperMainBar", this.txtUpperMainBar.Text.Trim());
                p.Info.Set("LowerMainBar", this.txtLowerMainBar.Text.Trim());
                p.Info.Set("Stirrup", this.txtStirrup.Text.Trim());
                return p;
            }
            set
            {
                this.m_PObject = value;
                this.txtCode.Text = GetInfo(value, "Code", string.Empty);
                // A missing Width or Height key shows the size from Footing.VentHoleSize, while
                // the other boxes start empty.
                this.txtWidth.Text = GetInfo(value, "Width", Footing.VentHoleSize.Width.ToString());
                this.txtHeight.Text = GetInfo(value, "Height", Footing.VentHoleSize.Height.ToString());
                this.txtD.Text = GetInfo(value, "D", string.Empty);
                this.txtUpperMainBar.Text = GetInfo(value, "UpperMainBar", string.Empty);
                this.txtLowerMainBar.Text = GetInfo(value, "LowerMainBar", string.Empty);
                this.txtStirrup.Text = GetInfo(value, "Stirrup", string.Empty);
                this.err.Clear();
                // With index 3 and a point named P, the caption becomes the product name followed
                // by ：人通口 P[3].
                if (this.m_Index != -1)
                    this.Text = Application.ProductName + "：人通口 " + value.Name + "[" + this.m_Index.ToString() + "]";
                else
                    this.Text = Application.ProductName + "：人通口";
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
            // Main bar and stirrup entries must match one of these bar names exactly.
            List<string> bars = Footing.GetBarList(false);
            foreach (TextBox t in new TextBox[] { this.txtWidth, this.txtHeight })
            {
                // Width and height are required, so empty or non-numeric text, zero and negative
                // values all fail.
                if (!Information.IsNumeric(t.Text) || Convert.ToSingle(t.Text) <= 0)
                {
                    flag = false;
                    this.err.SetError(t, "0より大きい数値を入力して下さい。");
                }
            }
            string d = this.txtD.Text.Trim();
            // D may be left empty, but any value given must be a positive number.
            if (d != string.Empty && (!Information.IsNumeric(d) || Convert.ToSingle(d) <= 0))
            {
                flag = false;
                this.err.SetError(this.txtD, "0より大きい数値を入力して下さい。");
            }
            // Main bars are n-Dxx, several joined by commas, as in frmFooting.Check.
            foreach (TextBox t in new TextBox[] { this.txtUpperMainBar, this.txtLowerMainBar })
            {
                string v = t.Text.Trim();
                if (v == string.Empty) continue;
                foreach (string part in v.Split(','))
                {
                    // For example, 2-D13,3-D16 splits into 2-D13 and 3-D16, and each passes only
                    // with a count without a leading zero before the hyphen and a listed bar after
                    // it. Parts are not trimmed, so 02-D13, 2D13 or a space after a comma all
                    // fail.
                    string[] hai = part.Split('-');
                    if (hai.Length != 2 || !Regex.IsMatch(hai[0], @"^[1-9][0-9]*$") || !bars.Contains(hai[1]))
                    {
                        flag = false;
                        this.err.SetError(t, "n-Dxxの形式で入力して下さい。");
                    }
                }
            }
            string s = this.txtStirrup.Text.Trim();
            if (s != string.Empty)
            {
                // For example, D10@200 splits into D10 and 200 and passes if D10 is listed. D10@
                // fails because an empty pitch is not numeric, and D10@200@5 fails because it has
                // three pieces.
                string[] ss = s.Split('@');
                if (!bars.Contains(ss[0]) || ss.Length > 2 || (ss.Length == 2 && !Information.IsNumeric(ss[1])))
                {
                    flag = false;
                    this.err.SetError(this.txtStirrup, "Dxx または Dxx@ﾋﾟｯﾁ の形式で入力して下さい。");
                }
            }
            return flag;
        }

        private static string GetInfo(PointObject p, string key, string def)
        {
            // Returns the stored value as text, or def when the point has no such key.
            return p.Info.ContainsKey(key) ? p.Info[key].ToString() : def;
        }

        #endregion

        #region イベント

        /// <summary>
        /// 更新: 入力内容を伏図の人通口へ反映する
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Does nothing when there is no point or the index lies outside the panel's point
                // list.
                if (this.m_PObject == null || this.m_Index < 0 || this.m_Index >= this.m_Dp.Points.Count) return;
                if (!this.Check())
                {
                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                UndoRedoManager urm = this.m_FormDesigner.Urm;
                // The snapshot clones the whole point list before the replacement. It is skipped
                // when the designer has no undo manager.
                if (urm != null) urm.PushUndo(new UndoRedo(this.m_Dp.Name, this.m_Dp.Points.Clone()), null);
                this.m_Dp.Points[this.m_Index] = this.Object;
                if (urm != null)
                {
                    // After an undo, this edit clears the redo stack. After a redo, it clears the
                    // undo stack instead.
                    if (urm.AfterUndo) urm.ClearRedoStack();
                    else if (urm.AfterRedo) urm.ClearUndoStack();
                }
                this.m_Dp.Refresh();
            }
            catch (Exception ex)
            {
                // Any exception during the update is reported in a message box and not passed on.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void frmVentHole_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Closing the editor clears the designer's selected objects.
            this.m_FormDesigner.ClearSelectedObjects();
        }

        #endregion
    }
}
