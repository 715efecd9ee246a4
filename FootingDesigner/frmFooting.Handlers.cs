/*
 * Event handlers of the footing-beam editor: status-bar hints, reactions to footing type and shape
 * changes, change tracking, and the update that writes the edited line back to the plan. Changing
 * type or shape rebuilds the shape list and redraws the parameter table, and edits to the code,
 * cantilever, exclusion and grid rows each raise their own change flag. On update, single editing
 * replaces the line at m_Index with the LObject getter's result, while multi editing runs
 * ApplyChanges on each selected line-footing line. ApplyChanges lets the LObject getter write the
 * whole screen into the target and then restores whatever the flags mark as unchanged, using
 * GetInfoKey and IsRowChanged, whose item names must agree with each other and with the table's
 * F_Item values.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using C1.Win.FlexGrid;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmFooting : Form
    {
        #region イベントハンドラ

        /// <summary>
        /// ｺﾝﾄﾛｰﾙにﾏｳｽが入った時 (診断アドバイザ)
        /// </summary>
        private void Contorol_MouseEnter(object sender, EventArgs e)
        {
            // Hints are chosen by control name, so a control with any other name leaves the status
            // text unchanged.
            Control ctl = sender as Control;
            if (ctl == null) return;
            switch (ctl.Name)
            {
                case "txtLocation": this.sl.Text = "基礎梁の配置と長さです。"; break;
                case "txtCode": this.sl.Text = "基礎梁の符号を入力して下さい。"; break;
                case "rdoNuno": this.sl.Text = "布基礎とします。"; break;
                case "rdoBeta": this.sl.Text = "べた基礎とします。"; break;
                case "rdoDokuritu": this.sl.Text = "独立基礎とします。"; break;
                case "chkIsCanti": this.sl.Text = "片持ち梁とする場合にﾁｪｯｸして下さい。"; break;
                case "cboShape": this.sl.Text = "基礎形状を選択して下さい。"; break;
                case "chkExcept": this.sl.Text = "断面算定の検討対象外とする場合にﾁｪｯｸして下さい。"; break;
                case "btnUpdate": this.sl.Text = "入力内容を伏図の基礎梁に反映します。"; break;
            }
        }

        /// <summary>
        /// ｺﾝﾄﾛｰﾙからﾏｳｽが出た時
        /// </summary>
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.sl.Text = string.Empty;
        }

        /// <summary>
        /// 基礎種別の変更: 形状ﾘｽﾄを作り直し、先頭の形状で断面とﾊﾟﾗﾒｰﾀを作り直す
        /// </summary>
        private void rdo_CheckedChanged(object sender, EventArgs e)
        {
            // Both the radio that goes off and the one that goes on raise the event; only the
            // second one is acted on.
            RadioButton rdo = sender as RadioButton;
            if (rdo == null || !rdo.Checked) return;
            try
            {
                // SetComboList rebuilds the shape list for the newly checked type.
                this.SetComboList();
                // Selecting the first shape lets cboShape_SelectedIndexChanged redraw the table
                // with that shape's defaults; with an empty list nothing is drawn.
                if (this.cboShape.Items.Count > 0) this.cboShape.SelectedIndex = 0;
                // Both flags make ApplyChanges take type, shape, every row and the line style from
                // the screen.
                this.m_TypeChanged = true;
                this.m_ShapeChanged = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// 基礎形状の変更: ﾃｰﾌﾞﾙを空にして Draw させ、その形状の既定値で作り直す
        /// </summary>
        private void cboShape_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SetComboList clears the list, which reports -1; there is no shape to draw then.
            if (this.cboShape.SelectedIndex == -1) return;
            try
            {
                // Each Draw method fills the rows of its shape only into an empty table, and
                // resets the change flags there.
                if (this.m_Table != null) this.m_Table.Clear();
                this.Draw();
                // Set after Draw, because Draw resets the change flags and would otherwise clear
                // this one.
                this.m_ShapeChanged = true;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void txtCode_TextChanged(object sender, EventArgs e)
        {
            // Set on any text change, even one that restores the original code, so multi editing
            // then writes the code to every target.
            this.m_CodeChanged = true;
        }

        private void chkIsCanti_CheckedChanged(object sender, EventArgs e)
        {
            this.m_IsCantiChanged = true;
        }

        private void chkExcept_CheckedChanged(object sender, EventArgs e)
        {
            // InitializeFlag does not reset this flag, so it is compared with the object instead.
            bool stored = this.m_LObject != null && this.m_LObject.Info.ContainsKey("Except");
            // The flag follows the difference from the stored value: checking and then unchecking
            // a box for a line without "Except" leaves it false.
            this.m_ExceptChanged = this.chkExcept.Checked != stored;
        }

        /// <summary>
        /// 更新: 入力内容を伏図の基礎梁へ反映する
        /// </summary>
        private void btnUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Nothing has been loaded yet.
                if (this.m_LObject == null) return;
                if (!this.Check())
                {
                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                bool isMulti = this.m_IsMulti && this.m_MultiLObjects != null;
                // A line index out of range stops here, before an undo snapshot is pushed.
                if (!isMulti && (this.m_Index < 0 || this.m_Index >= this.m_Dp.Lines.Count)) return;

                // The snapshot is taken before any line changes, so undo restores the plan as it
                // was before this update.
                UndoRedoManager urm = this.m_FormDesigner.Urm;
                if (urm != null) urm.PushUndo(new UndoRedo(this.m_Dp.Name, this.m_Dp.Lines.Clone()), null);

                if (isMulti)
                {
                    // Row flags are recomputed from the grid once, before any target is processed,
                    // since ApplyChanges reads them for every line.
                    this.SetChangedFlag();
                    for (int i = 0; i < this.m_MultiLObjects.Count; i++)
                    {
                        LineObject target = this.m_MultiLObjects[i];
                        // Only lines whose layer equals the LineFooting name are changed; others
                        // in the selection are left alone.
                        if (target.Layer == LayerEnum.LineFooting.ToString()) this.ApplyChanges(target);
                    }
                }
                else
                {
                    // The getter writes the inputs into the edited copy, which then replaces the
                    // line on the plan.
                    this.m_Dp.Lines[this.m_Index] = this.LObject;
                }

                if (urm != null)
                {
                    if (urm.AfterUndo) urm.ClearRedoStack();
                    else if (urm.AfterRedo) urm.ClearUndoStack();
                }
                // These two flags are cleared separately, after InitializeFlag, so the next update
                // starts with no pending changes.
                this.InitializeFlag();
                this.m_ExceptChanged = false;
                this.m_dhChanged = false;
                this.m_Dp.Refresh();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        /// <summary>
        /// ﾀﾞﾌﾞﾙｸﾘｯｸで断面図とﾊﾟﾗﾒｰﾀ表を描き直す
        /// </summary>
        private void frmFooting_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                this.Draw();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
        }

        private void fg_MouseMove(object sender, MouseEventArgs e)
        {
            this.sl.Text = "ﾊﾟﾗﾒｰﾀを入力して下さい。寸法はmm、主筋は2-D13、ｽﾀｰﾗｯﾌﾟはD10@200の形式です。";
        }

        private void fg_MouseLeave(object sender, EventArgs e)
        {
            this.sl.Text = string.Empty;
        }

        /// <summary>
        /// ｸﾞﾘｯﾄﾞ編集後: 初期値と異なる行の変更ﾌﾗｸﾞを立てる
        /// </summary>
        private void fg_AfterEdit(object sender, RowColEventArgs e)
        {
            // Row flags are refreshed after each cell edit, and ApplyChanges reads them through
            // IsRowChanged.
            this.SetChangedFlag();
        }

        #endregion

        #region 複数編集

        /// <summary>
        /// 複数選択時: 変更された項目だけを対象の基礎梁へ反映する
        /// </summary>
        private void ApplyChanges(LineObject target)
        {
            // A type or shape change skips all the keeping below, so every row and the line style
            // come from the screen.
            bool shapeChanged = this.m_TypeChanged || this.m_ShapeChanged;
            // The values and styles the user did not change are saved first, the getter then
            // writes the whole screen into the target, and the saved ones are put back.
            Hashtable keep = new Hashtable();
            if (!shapeChanged)
            {
                this.Keep(keep, target, "Type");
                this.Keep(keep, target, "Shape");
                // Rows whose item GetInfoKey does not know return null and are never kept, so
                // their values always come from the screen.
                for (int i = 0; i < this.m_Table.Rows.Count; i++)
                {
                    string item = this.m_Table.Rows[i]["F_Item"].ToString();
                    string key = this.GetInfoKey(item);
                    if (key != null && !this.IsRowChanged(item)) this.Keep(keep, target, key);
                }
            }
            if (!this.m_CodeChanged) this.Keep(keep, target, "Code");
            if (!this.m_IsCantiChanged) this.Keep(keep, target, "IsCanti");
            if (!this.m_ExceptChanged) this.Keep(keep, target, "Except");
            // Line appearance is saved outside Info and restored below according to the b and h1
            // flags.
            float thickness = target.Thickness;
            bool isHatching = target.IsHatching;
            System.Drawing.Drawing2D.DashStyle style = target.Style;

            // m_LObject is pointed at the target so the getter writes into it; finally puts the
            // edited object back even if the getter throws.
            LineObject edited = this.m_LObject;
            this.m_LObject = target;
            try
            {
                LineObject applied = this.LObject;
            }
            finally
            {
                this.m_LObject = edited;
            }

            foreach (DictionaryEntry de in keep)
            {
                // A null entry means the key was absent, so any value the getter wrote is removed
                // again; e.g. an unchanged "Except" stays absent on a target that had none.
                if (de.Value == null) target.Info.Remove((string)de.Key);
                else target.Info.Set((string)de.Key, de.Value);
            }
            // Thickness is kept unless b was changed.
            if (!shapeChanged && !this.m_bChanged) target.Thickness = thickness;
            // Hatching and dash style are kept unless h1 was changed.
            if (!shapeChanged && !this.m_h1Changed)
            {
                target.IsHatching = isHatching;
                target.Style = style;
            }
        }

        private void Keep(Hashtable keep, LineObject target, string key)
        {
            // Stores null to mark an absent key, which ApplyChanges turns back into a removal.
            keep[key] = target.Info.ContainsKey(key) ? target.Info[key] : null;
        }

        /// <summary>
        /// ﾊﾟﾗﾒｰﾀ名から LObject が書き込む Info のｷｰを返す
        /// </summary>
        private string GetInfoKey(string item)
        {
            // The two labels for each of ct and cb map to one key, so either table layout writes
            // the same Info entry; an unknown item returns null.
            switch (item)
            {
                case "b": case "h1": case "h2": case "h3": case "dh":
                case "B": case "B1": case "B2": case "t":
                    return item;
                case "B(初期値)": return "BStart";
                case "Bの増分": return "BIncrement";
                case "ΔS": return "DeltaS";
                case "ct(上端筋芯)": case "cx,ct(上端筋芯)": return "ct";
                case "cb(下端筋芯)": case "cx,cb(下端筋芯)": return "cb";
                case "cl(ﾍﾞｰｽ筋芯)": return "cl(ﾍﾞｰｽ筋芯)";
                case "kt(かぶり)": return "kt";
                case "kb(かぶり)": return "kb";
                case "kl(かぶり)": return "kl";
                case "主筋(上)": return "UpperMainBar";
                case "主筋(下)": return "LowerMainBar";
                case "腹筋": return "MidBar";
                case "ｽﾀｰﾗｯﾌﾟ": return "Stirrup";
                case "ﾍﾞｰｽ筋": return "BaseBar";
                case "配力筋": return "TransmitBar";
            }
            return null;
        }

        /// <summary>
        /// SetChangedFlag が立てたﾌﾗｸﾞを返す
        /// </summary>
        private bool IsRowChanged(string item)
        {
            // Unknown items count as unchanged; an item listed in GetInfoKey but missing here
            // would always be kept at the target's value.
            switch (item)
            {
                case "b": return this.m_bChanged;
                case "h1": return this.m_h1Changed;
                case "h2": return this.m_h2Changed;
                case "h3": return this.m_h3Changed;
                case "dh": return this.m_dhChanged;
                case "B": return this.m_BChanged;
                case "B1": return this.m_B1Changed;
                case "B2": return this.m_B2Changed;
                case "t": return this.m_tChanged;
                case "B(初期値)": return this.m_BStartChanged;
                case "Bの増分": return this.m_BIncrementChanged;
                case "ΔS": return this.m_DeltaSChanged;
                case "ct(上端筋芯)": case "cx,ct(上端筋芯)": return this.m_ctChanged;
                case "cb(下端筋芯)": case "cx,cb(下端筋芯)": return this.m_cbChanged;
                case "cl(ﾍﾞｰｽ筋芯)": return this.m_clChanged;
                case "kt(かぶり)": return this.m_ktChanged;
                case "kb(かぶり)": return this.m_kbChanged;
                case "kl(かぶり)": return this.m_klChanged;
                case "主筋(上)": return this.m_UpperMainBarChanged;
                case "主筋(下)": return this.m_LowerMainBarChanged;
                case "腹筋": return this.m_MidBarChanged;
                case "ｽﾀｰﾗｯﾌﾟ": return this.m_StirrupChanged;
                case "ﾍﾞｰｽ筋": return this.m_BaseBarChanged;
                case "配力筋": return this.m_TransmitBarChanged;
            }
            return false;
        }

        #endregion
    }
}
