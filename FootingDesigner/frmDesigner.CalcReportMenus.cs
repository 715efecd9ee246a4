/*
 * Handles the designer window's menu commands for layer visibility, drawing edit modes, undo and
 * redo, footing calculation, calculation-sheet output, the design load and stress views, DXF
 * output, the footing list and estimates. Most handlers work on the shared drawing control dp and
 * the design object m_Fd. They wrap their work in try/catch so an exception is shown as a warning
 * box instead of leaving the event. The calculation commands follow one path: the input checks
 * (Check1st, Check2nd and, for output, Check3rd) must each return an empty string, then the
 * footing type and m_Fd.UseSpanTable choose which m_Fd calculation chain fills the slab, footing
 * and vent-hole lists. Results go on to follow-up windows such as frmFootingList, whose table rows
 * write codes back onto drawing objects, or frmResult for printing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        #region メニュー[View]-[Layer Status]→[Hide all]イベントハンドラ

        /// <summary>
        /// [View]-[Layer Status]→[Hide all]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuHideAll_Click(object sender, EventArgs e)
        {
            try
            {
                // Unchecks every layer item under the View menu so the menu agrees with the
                // checkboxes cleared below.
                mnuShowGrid.Checked = false;
                mnuShowBaseLine.Checked = false;
                mnuShowSubLine.Checked = false;
                mnuShowOutline.Checked = false;
                mnuShowLocation.Checked = false;
                mnuShowLineFooting.Checked = false;
                mnuShowPointFooting.Checked = false;
                mnuShowSlabArea.Checked = false;
                mnuShowSlabBlock.Checked = false;
                mnuShowVentHole.Checked = false;
                mnuShowAnchorBolt.Checked = false;
                mnuShowBody.Checked = false;
                mnuShowText.Checked = false;

                m_AvoidLayerStatusChanged = false;
                // The checkbox set differs from the menu set: chkSlab stands for both slab menu
                // items (area and block), and chkCode has no menu item in the list above.
                chkGrid.Checked = false;
                chkBaseLine.Checked = false;
                chkSubLine.Checked = false;
                chkOutline.Checked = false;
                chkLocation.Checked = false;
                chkLineFooting.Checked = false;
                chkPointFooting.Checked = false;
                chkSlab.Checked = false;
                chkVentHole.Checked = false;
                chkAnchorBolt.Checked = false;
                chkBody.Checked = false;
                chkText.Checked = false;
                chkCode.Checked = false;
                m_AvoidLayerStatusChanged = false;
                // LayerStatus_Changed is called directly, once the whole set of boxes is cleared,
                // with lnkCheckOff as the sender and empty event data.
                LayerStatus_Changed(lnkCheckOff, EventArgs.Empty);
            }
            catch (Exception Ex)
            {
                // Any failure is reported as a warning box titled with the product name; most
                // handlers below use the same pattern.
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region メニュー[Operations]-[Generate base lines…]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Generate base lines…]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuGenerateBaseLines_Click(object sender, EventArgs e)
        {
            // Declared outside try so finally can dispose the dialog whether it was accepted,
            // cancelled or threw.
            frmGenerateBaseLines FormGenerateBaseLines = null;  // frmGenerateBaseLinesの変数

            try
            {
                FormGenerateBaseLines = new frmGenerateBaseLines(m_Fd);
                // Puts the dialog's right edge on dp's right edge and its top on dp's top,
                // converting from form client coordinates to screen coordinates: with dp.Left 10,
                // dp.Width 800 and a dialog 300 wide, x is 10 + 800 - 300 = 510 before
                // PointToScreen.
                FormGenerateBaseLines.Location = PointToScreen(
                    new Point(dp.Left + dp.Width - FormGenerateBaseLines.Width, dp.Top));
                // ShowDialog blocks until the dialog closes; its Cancel property then decides
                // whether anything is drawn.
                FormGenerateBaseLines.ShowDialog();
                if (FormGenerateBaseLines.Cancel == false)
                {
                    // The undo entry is pushed from dp before DrawBaseLine runs, so it is recorded
                    // while dp still holds the drawing as it was before generation.
                    UndoRedo Item = new UndoRedo(dp.Name, "FileName");
                    m_Urm.PushUndo(Item, dp);

                    // Pitches and name arrays are read from the dialog here, before finally
                    // disposes it; DrawBaseLine takes the X pitch and names, then the Y pitch and
                    // names.
                    float XPitch = FormGenerateBaseLines.XPitch;          // Ｘ間隔
                    float YPitch = FormGenerateBaseLines.YPitch;          // Ｙ間隔
                    string[] XNameArray = FormGenerateBaseLines.XNameArray;  // Ｘ位置名称の配列
                    string[] YNameArray = FormGenerateBaseLines.YNameArray;  // Ｙ位置名称の配列
                    DrawBaseLine(XPitch, XNameArray, YPitch, YNameArray);
                    // After this new edit, history in one direction is dropped: if the last
                    // history action was an undo the redo stack is cleared, and if it was a redo
                    // the undo stack is cleared; if neither flag is set both stacks are kept.
                    if (m_Urm.AfterUndo)
                        m_Urm.ClearRedoStack();
                    else if (m_Urm.AfterRedo)
                        m_Urm.ClearUndoStack();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (FormGenerateBaseLines != null)
                    FormGenerateBaseLines.Dispose();
                // SetLayerStatus is in finally, so the layer controls are refreshed after a cancel
                // or an error as well.
                SetLayerStatus();
            }
        }

        #endregion

        #region メニュー[Operations]-[Move]-[△Area move]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Move]-[△Area move]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuAreaMove_Click(object sender, EventArgs e)
        {
            // The area (△) variants of move, copy and delete use Contain selection, and the each
            // (○) variants use Cross selection.
            dp.SelectMode = SelectModeEnum.Contain;
            dp.Mode = ModeEnum.Move;
            // Points, lines, polygons and strings become selectable; rectangles are enabled in
            // this file only by Stretch.
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            // Polygons on the LoadArea layer are switched off after all polygons are switched on,
            // so the layer-specific setting is the one left in effect and load-area polygons stay
            // out of the move.
            dp.Polygons.SetEnabled(LayerEnum.LoadArea.ToString(), false, false);
            dp.Strings.SetEnabled(true);
            // Resets the command button fonts, as the other move, copy and delete handlers here
            // also do.
            SetDefaultCommandButtonFont();
        }

        #endregion

        #region メニュー[Operations]-[Move]-[○Each move]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Move]-[○Each move]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuMultiMove_Click(object sender, EventArgs e)
        {
            // Same setup as area move, but with Cross selection.
            dp.SelectMode = SelectModeEnum.Cross;
            dp.Mode = ModeEnum.Move;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            // As in area move, the LoadArea exclusion has to follow the blanket polygon enable.
            dp.Polygons.SetEnabled(LayerEnum.LoadArea.ToString(), false, false);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        #endregion

        #region メニュー[Operations]-[Copy]-[△Area copy]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Copy]-[△Area copy]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuAreaCopy_Click(object sender, EventArgs e)
        {
            // Copy uses the same enabling rules as move, with dp.Mode set to Copy.
            dp.SelectMode = SelectModeEnum.Contain;
            dp.Mode = ModeEnum.Copy;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Polygons.SetEnabled(LayerEnum.LoadArea.ToString(), false, false);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        #endregion

        #region メニュー[Operations]-[Copy]-[○Each copy]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Copy]-[○Each copy]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuMultiCopy_Click(object sender, EventArgs e)
        {
            dp.SelectMode = SelectModeEnum.Cross;
            dp.Mode = ModeEnum.Copy;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            // LoadArea polygons are kept out of copying by the same ordered pair of calls as in
            // the move handlers.
            dp.Polygons.SetEnabled(LayerEnum.LoadArea.ToString(), false, false);
            SetDefaultCommandButtonFont();
        }

        #endregion

        #region メニュー[Operations]-[Delete]-[△Area delete]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Delete]-[△Area delete]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuAreaDelete_Click(object sender, EventArgs e)
        {
            // Delete makes no LoadArea exclusion, so polygons on every layer, load areas included,
            // are enabled for deletion.
            dp.SelectMode = SelectModeEnum.Contain;
            dp.Mode = ModeEnum.Delete;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        #endregion

        #region メニュー[Operations]-[Delete]-[○Each delete]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Delete]-[○Each delete]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuMultiDelete_Click(object sender, EventArgs e)
        {
            // Cross-selection counterpart of area delete, enabling the same collections.
            dp.SelectMode = SelectModeEnum.Cross;
            dp.Mode = ModeEnum.Delete;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
            SetDefaultCommandButtonFont();
        }

        #endregion

        #region メニュー[Operations]-[Stretch]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Stretch]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuStretch_Click(object sender, EventArgs e)
        {
            // Stretch leaves dp.SelectMode as the previous command set it, enables rectangles as
            // well, and does not call SetDefaultCommandButtonFont.
            dp.Mode = ModeEnum.Stretch;
            dp.Points.SetEnabled(true);
            dp.Lines.SetEnabled(true);
            dp.Rectangles.SetEnabled(true);
            dp.Polygons.SetEnabled(true);
            dp.Strings.SetEnabled(true);
        }

        #endregion

        #region メニュー[Operations]-[Undo]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Undo]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuUndo_Click(object sender, EventArgs e)
        {
            try
            {
                // Returns quietly when there is nothing to undo, so the menu item can be clicked
                // at any time without an error.
                if (m_Urm.CanUndo == false)
                    return;
                m_Urm.Undo(dp);
                // SetLayerStatus runs after dp has been restored, so the layer controls are
                // updated from the restored drawing.
                SetLayerStatus();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region メニュー[Operations]-[Redo]イベントハンドラ

        /// <summary>
        /// メニュー[Operations]-[Redo]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuRedo_Click(object sender, EventArgs e)
        {
            try
            {
                // Mirror of Undo: does nothing when nothing can be redone, otherwise redoes on dp
                // and refreshes the layer controls.
                if (m_Urm.CanRedo == false)
                    return;
                m_Urm.Redo(dp);
                SetLayerStatus();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region メニュー[Calculation]ドロップダウンイベントハンドラ

        /// <summary>
        /// メニュー[Calculation]ドロップダウンイベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">ドロップダウン イベント データを格納しているオブジェクト</param>
        private void mnuCalc_Click(object sender, EventArgs e)
        {
            // The design load and stress entries, in both the mnu and tmn menu sets, are enabled
            // only when the span table is off; as the Calculation drop-down handler, this re-reads
            // m_Fd.UseSpanTable each time it runs.
            mnuDesignLoad.Enabled = !m_Fd.UseSpanTable;
            tmnDesignLoad.Enabled = !m_Fd.UseSpanTable;
            mnuStress.Enabled = !m_Fd.UseSpanTable;
            tmnStress.Enabled = !m_Fd.UseSpanTable;
        }

        #endregion

        #region メニュー[Calculation]-[Calculate footing operation]イベントハンドラ

        /// <summary>
        /// メニュー[Calculation]-[Calculate footing operation]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuCalcFooting_Click(object sender, EventArgs e)
        {
            // All three result lists start as null; in the non-slab chains SlabList stays null,
            // which the NG collection below checks for.
            frmMessage FormMessage = null;                                  // frmMessageの変数
            frmFootingList FormFootingList = null;                          // frmFootingListの変数
            List<Slab> SlabList = null;              // Slabのコレクション
            List<Footing> FootingList = null;        // Footingのコレクション
            List<VentHole> VentHoleList = null;      // SpaceHoleのコレクション
            DialogResult Result;                                            // ダイアログリザルトの項目

            try
            {
                // 入力チェック(1st)
                string CheckResult1 = Check1st();
                // Check1st must return an empty string to continue; any other text is shown as the
                // list of input problems in a modal frmMessage, which is disposed before
                // returning.
                if (CheckResult1 != string.Empty)
                {
                    FormMessage = new frmMessage();
                    FormMessage.Prompt = "入力に不備があります。";
                    FormMessage.Message = CheckResult1;
                    FormMessage.ShowCancelButton = false;
                    FormMessage.Owner = this;
                    FormMessage.Location = PointToScreen(
                        new Point(dp.Left + dp.Width - FormMessage.Width, dp.Top));
                    FormMessage.ShowDialog();
                    FormMessage.Dispose();
                    return;
                }

                // 入力チェック(2nd)
                string CheckResult2 = Check2nd();
                // Check2nd runs only after Check1st has passed, so only the messages of the first
                // failing stage are shown.
                if (CheckResult2 != string.Empty)
                {
                    FormMessage = new frmMessage();
                    FormMessage.Prompt = "入力に不備があります。";
                    FormMessage.Message = CheckResult2;
                    FormMessage.ShowCancelButton = false;
                    FormMessage.Owner = this;
                    FormMessage.Location = PointToScreen(
                        new Point(dp.Left + dp.Width - FormMessage.Width, dp.Top));
                    FormMessage.ShowDialog();
                    FormMessage.Dispose();
                    return;
                }

                // Nothing is calculated unless the user confirms with OK; Cancel leaves the
                // handler with no change.
                Result = MessageBox.Show("基礎断面の自動算定を行います。よろしいですか？",
                    Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (Result == DialogResult.OK)
                {
                    Cursor = Cursors.WaitCursor;
                    // The static Footing.FootingType is compared with the fixed べた基礎 string to
                    // select the slab chain, and any other value selects the base and
                    // strip-footing chain; UseSpanTable then chooses between the direct methods
                    // and the Calc4Go span-table methods.
                    if (Footing.FootingType == "べた基礎")
                    {
                        if (m_Fd.UseSpanTable == false)
                        {
                            // In the direct slab chain, CalcSlab builds the slab list that
                            // CalcOverturning and CalcBetaFooting take, so it must run first;
                            // every calculation call in this handler passes true as its last
                            // argument, where mnuOutputResult_Click passes false.
                            SlabList = m_Fd.CalcSlab(dp, true);                  // 床版リスト
                            m_Fd.CalcOverturning(dp, SlabList);      // 転倒
                            m_Fd.CalcBetaFooting(dp, SlabList, true);        // 直接基礎
                            FootingList = new List<Footing>();
                            //計算はFootingをを含むリストを渡して行うが、
                            //すでにFootingクラスにBCが代入されている為、ここで新しいリストを取る必要がある
                            VentHoleList = m_Fd.CalcVentHole(dp, SlabList, FootingList, true);    // 換気孔
                        }
                        else
                        {
                            // Span-table path: empty lists are created here and passed into the
                            // Calc4Go methods to be filled, instead of being returned by them.
                            SlabList = new List<Slab>();
                            FootingList = new List<Footing>();
                            VentHoleList = new List<VentHole>();
                            m_Fd.Calc4GoSlab(dp, SlabList, true);
                            m_Fd.Calc4GoFooting(dp, FootingList, VentHoleList, true);
                        }
                    }
                    else
                    {
                        if (m_Fd.UseSpanTable == false)
                        {
                            // CalcBase returns the footing list that CalcNunoFooting then works on
                            // and CalcVentHole reads; this chain has no slab list, so CalcVentHole
                            // receives null for it.
                            FootingList = m_Fd.CalcBase(dp, true);              // ベース
                            m_Fd.CalcNunoFooting(dp, FootingList, true);         // ぬの基礎
                            VentHoleList = m_Fd.CalcVentHole(dp, null, FootingList, true);    // 換気孔
                        }
                        else
                        {
                            // Calc4GoFooting receives both lists before Calc4GoBase works on the
                            // footing list.
                            FootingList = new List<Footing>();
                            VentHoleList = new List<VentHole>();
                            m_Fd.Calc4GoFooting(dp, FootingList, VentHoleList, true);
                            m_Fd.Calc4GoBase(dp, FootingList, true);
                        }
                    }

                    // 床版、基礎、換気孔のNG内容を重複なく集める
                    StringBuilder sb = new StringBuilder();
                    // Collects NG text without repeats: a result string is appended only if it
                    // does not already occur anywhere in the builder. For example, results "A",
                    // then "AB", then "A" leave "AAB", because the third is found and skipped; a
                    // result that is only a substring of earlier text is skipped in the same way.
                    if (SlabList != null)
                    {
                        for (int i = 0; i < SlabList.Count; i++)
                        {
                            string s = SlabList[i].Result.ToString();
                            if (s != string.Empty)
                            {
                                if (sb.ToString().IndexOf(s) == -1)
                                    sb.Append(s);
                            }
                        }
                    }
                    // FootingList and VentHoleList are read without a null check; every branch
                    // above assigns both before this point.
                    for (int i = 0; i < FootingList.Count; i++)
                    {
                        string s = FootingList[i].Result.ToString();
                        if (s != string.Empty)
                        {
                            if (sb.ToString().IndexOf(s) == -1)
                                sb.Append(s);
                        }
                    }
                    for (int i = 0; i < VentHoleList.Count; i++)
                    {
                        string s = VentHoleList[i].Result.ToString();
                        if (s != string.Empty)
                        {
                            if (sb.ToString().IndexOf(s) == -1)
                                sb.Append(s);
                        }
                    }
                    // The NG window is modeless (Show), so the footing list dialog below opens
                    // while it stays visible.
                    if (sb.ToString() != string.Empty)
                    {
                        FormMessage = new frmMessage();
                        FormMessage.Prompt = "断面算定でNG箇所があります。";
                        FormMessage.Message = sb.ToString();
                        FormMessage.ShowCancelButton = false;
                        FormMessage.Owner = this;
                        FormMessage.Location = PointToScreen(
                            new Point(dp.Left + dp.Width - FormMessage.Width, dp.Top));
                        FormMessage.Show();
                    }

                    // The footing list opens after every confirmed calculation, whether or not NG
                    // results were found.
                    FormFootingList = new frmFootingList(m_Fd, dp);
                    FormFootingList.Location = PointToScreen(
                        new Point(dp.Left + dp.Width - FormFootingList.Width, dp.Top));
                    FormFootingList.ShowDialog();
                    if (FormFootingList.Cancel == false)
                    {
                        // Layer names searched when mapping table rows back to drawing objects:
                        // line footings and vent holes.
                        string[] s = new string[]{
                            LayerEnum.LineFooting.ToString()                            ,
                            LayerEnum.VentHole.ToString()
                        };
                        // Each row of the table carries a type, a name and a code; the code is
                        // stored under "Code" in the Info of the first drawing object with that
                        // name on these layers.
                        for (int i = 0; i <= FormFootingList.Table.Rows.Count - 1; i++)
                        {
                            // テーブルから符号を取得
                            DataRow dr = FormFootingList.Table.Rows[i];
                            string Type = dr["F_Type"].ToString();
                            string Name = dr["F_Name"].ToString();
                            string Code = dr["F_Code"].ToString();

                            // Rows whose F_Type is 人通口 are matched against points and all other
                            // rows against lines; when no object with the row's name is found, the
                            // row is skipped.
                            if (Type != "人通口")
                            {
                                LineObject LineObject = null;
                                Lines Lines = dp.Lines.SearchByName(s, Name);
                                if (Lines.Count > 0) LineObject = Lines[0];
                                if (LineObject != null) LineObject.Info.Set("Code", Code);
                            }
                            else
                            {
                                Points Points = dp.Points.SearchByName(s, Name);
                                if (Points.Count > 0)
                                {
                                    PointObject PointObject = Points[0];
                                    PointObject.Info.Set("Code", Code);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // The lists are released and the cursor reset in finally, so the wait cursor is
                // cleared after a failed check, a cancel or an exception.
                SlabList = null;
                FootingList = null;
                VentHoleList = null;
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region メニュー[Calculation]-[Output calculation sheet]イベントハンドラ

        /// <summary>
        /// メニュー[Calculation]-[Output calculation sheet]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuOutputResult_Click(object sender, EventArgs e)
        {
            // FormCalculate, the two load tables and SlabAll are disposed in finally; the result
            // lists are only set to null.
            frmCalculate FormCalculate = null;                              // frmCalculateの変数
            DataTable DeadLoadDetail = null;         // 固定荷重の参考図用データテーブル
            DataTable DesignLoad = null;             // 設計荷重一覧
            Slab SlabAll = null;         // 床版（全体）
            List<Slab> SlabList = null;              // Slabのコレクション
            List<Footing> FootingList = null;        // Footingのコレクション
            List<VentHole> VentHoleList = null;      // Spaceholeのコレクション

            try
            {
                // 入力チェック(1st)
                string CheckResult1 = Check1st();
                // Unlike mnuCalcFooting_Click, a failed check here shows the message window
                // modelessly and returns at once.
                if (CheckResult1 != string.Empty)
                {
                    frmMessage FormMessage = new frmMessage();
                    FormMessage.Prompt = "入力に不備があります。";
                    FormMessage.Message = CheckResult1;
                    FormMessage.ShowCancelButton = false;
                    FormMessage.Owner = this;
                    FormMessage.Location = PointToScreen(
                        new Point(dp.Left + dp.Width - FormMessage.Width, dp.Top));
                    FormMessage.Show();
                    return;
                }

                // 入力チェック(2nd)
                string CheckResult2 = Check2nd();
                if (CheckResult2 != string.Empty)
                {
                    frmMessage FormMessage = new frmMessage();
                    FormMessage.Prompt = "入力に不備があります。";
                    FormMessage.Message = CheckResult2;
                    FormMessage.ShowCancelButton = false;
                    FormMessage.Owner = this;
                    FormMessage.Location = PointToScreen(
                        new Point(dp.Left + dp.Width - FormMessage.Width, dp.Top));
                    FormMessage.Show();
                    return;
                }

                // 入力チェック(3rd)
                string CheckResult3 = Check3rd();
                // Among the handlers here, Check3rd is run only by this output command.
                if (CheckResult3 != string.Empty)
                {
                    frmMessage FormMessage = new frmMessage();
                    FormMessage.Prompt = "入力に不備があります。";
                    FormMessage.Message = CheckResult3;
                    FormMessage.ShowCancelButton = false;
                    FormMessage.Owner = this;
                    FormMessage.Location = PointToScreen(
                        new Point(dp.Left + dp.Width - FormMessage.Width, dp.Top));
                    FormMessage.Show();
                    return;
                }

                // After frmCalculate closes, its AllItems, Selected, OutputItems and font sizes
                // are read and passed to frmResult.
                FormCalculate = new frmCalculate(m_Fd);
                FormCalculate.Location = PointToScreen(
                    new Point(dp.Left + dp.Width - FormCalculate.Width, dp.Top));
                FormCalculate.ShowDialog();
                if (FormCalculate.Cancel == false)
                {
                    Cursor = Cursors.WaitCursor;
                    // The dead-load detail and design-load tables are built before the footing
                    // calculations and handed to frmResult as they are.
                    DeadLoadDetail = m_Fd.GetDeadLoadDetailTable(dp);
                    DesignLoad = m_Fd.GetDesignLoadTable(dp);
                    if (Footing.FootingType == "べた基礎")
                    {
                        if (m_Fd.UseSpanTable == false)
                        {
                            // Same calculation chains as mnuCalcFooting_Click, but with false as
                            // the last argument, and here the CalcOverturning result is kept as
                            // SlabAll for the report.
                            SlabList = m_Fd.CalcSlab(dp, false);                  // 床版リスト
                            SlabAll = m_Fd.CalcOverturning(dp, SlabList);  // 転倒
                            m_Fd.CalcBetaFooting(dp, SlabList, false);        // 直接基礎
                            FootingList = new List<Footing>();
                            //計算はFootingをを含むリストを渡して行うが、
                            //すでにFootingクラスにBCが代入されている為、ここで新しいリストを取る必要がある
                            VentHoleList = m_Fd.CalcVentHole(dp, SlabList, FootingList, false);   // 換気孔
                        }
                        else
                        {
                            SlabList = new List<Slab>();
                            FootingList = new List<Footing>();
                            VentHoleList = new List<VentHole>();
                            m_Fd.Calc4GoSlab(dp, SlabList, false);
                            m_Fd.Calc4GoFooting(dp, FootingList, VentHoleList, false);
                        }
                    }
                    else
                    {
                        if (m_Fd.UseSpanTable == false)
                        {
                            FootingList = m_Fd.CalcBase(dp, false);              // ベース
                            m_Fd.CalcNunoFooting(dp, FootingList, false);         // ぬの基礎
                            VentHoleList = m_Fd.CalcVentHole(dp, null, FootingList, false);        // 換気孔
                        }
                        else
                        {
                            FootingList = new List<Footing>();
                            VentHoleList = new List<VentHole>();
                            // In this span-table branch Calc4GoFooting runs before Calc4GoBase,
                            // as mnuCalcFooting_Click does (Calc4GoFooting fills the list). Any
                            // change to this order must be checked against the resulting
                            // FootingList contents.
                            m_Fd.Calc4GoFooting(dp, FootingList, VentHoleList, false);
                            m_Fd.Calc4GoBase(dp, FootingList, false);
                        }
                    }

                    // スパン表では算定除外として出力されるが、過去のID計算に合わせるため、リストから削除する
                    for (int i = VentHoleList.Count - 1; i >= 0; i--)
                    {
                        // Vent holes whose footing has Except set are removed. The loop runs from
                        // the end so each Remove only shifts items already checked: with three
                        // entries of which the last two are excluded, index 2 is removed, then
                        // index 1, leaving one entry.
                        if (VentHoleList[i].Footing.Except)
                            VentHoleList.Remove(VentHoleList[i]);
                    }
                    for (int i = FootingList.Count - 1; i >= 0; i--)
                    {
                        // Footings are filtered the same way, by their own Except flag.
                        if (FootingList[i].Except)
                            FootingList.Remove(FootingList[i]);
                    }
                    // 記号でソート（やらないとスパン表のループが換気口後に入ってきて面倒）
                    FootingSortComparer comparer = new FootingSortComparer();
                    // Both comparers get CompareCode set to true before sorting; footings and vent
                    // holes are sorted separately.
                    comparer.CompareCode = true;
                    FootingList.Sort(comparer);
                    VentHoleSortComparer Vcomparer = new VentHoleSortComparer();
                    Vcomparer.CompareCode = true;
                    VentHoleList.Sort(Vcomparer);


                    // frmResult receives the lists after filtering and sorting, along with the
                    // quake and wind tables taken from m_Fd.
                    frmResult FormResult = new frmResult(m_Fd, dp);
                    FormResult.AllItems = FormCalculate.AllItems;
                    FormResult.Selected = FormCalculate.Selected;
                    FormResult.OutputItems = FormCalculate.OutputItems;
                    FormResult.DeadLoadDetail = DeadLoadDetail;
                    FormResult.DesignLoad = DesignLoad;
                    FormResult.Quake = m_Fd.QuakeTable;
                    FormResult.Wind = m_Fd.WindTable;
                    FormResult.SlabList = SlabList;
                    FormResult.SlabAll = SlabAll;
                    FormResult.FootingList = FootingList;
                    FormResult.VentHoleList = VentHoleList;
                    FormResult.PlanFontSize = FormCalculate.PlanFontSize;
                    FormResult.StressFontSize = FormCalculate.StressFontSize;
                    FormResult.Owner = this;
                    // frmResult is shown modeless and owned by this form; the loop below then
                    // waits for it.
                    FormResult.Show();

                    #region 印刷が終わるまで待機
                    // Pumps the message queue with DoEvents until FormResult.EndPrint becomes
                    // true, so frmResult keeps running while this handler stays on the stack; the
                    // NG message below is reached only after that.
                    while (true)
                    {
                        Application.DoEvents();
                        if (FormResult.EndPrint)
                        {
                            break;
                        }
                    }
                    #endregion

                    // FormResult.Message holds any NG text produced during output; when it is
                    // empty, nothing more is shown.
                    if (FormResult.Message != string.Empty)
                    {
                        frmMessage FormMessage = new frmMessage();
                        FormMessage.Prompt = "計算結果にNGが出ています。";
                        FormMessage.Message = FormResult.Message;
                        FormMessage.ShowCancelButton = false;
                        FormMessage.Owner = this;
                        FormMessage.Location = PointToScreen(
                            new Point(dp.Left + dp.Width - FormMessage.Width, dp.Top));
                        FormMessage.Show();
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // On the normal path, frmResult has already set EndPrint by the time SlabAll and
                // the tables it was given are disposed here.
                if (FormCalculate != null) FormCalculate.Dispose();
                if (DeadLoadDetail != null) DeadLoadDetail.Dispose();
                if (DesignLoad != null) DesignLoad.Dispose();
                if (SlabAll != null) SlabAll.Dispose();
                SlabList = null;
                FootingList = null;
                VentHoleList = null;
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region メニュー[Calculation]-[Design load]イベントハンドラ

        /// <summary>
        /// メニュー[Calculation]-[Design load]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuDesignLoad_Click(object sender, EventArgs e)
        {
            // Only SlabAll and SlabList are local; the footing results go into the m_Footings
            // field, which stays on the form after this call returns.
            Slab SlabAll = null;         // 床版（全体）
            List<Slab> SlabList = null;              // Slabのコレクション

            try
            {
                Cursor = Cursors.WaitCursor;
                // The current mode and layer are saved only when coming from a mode other than
                // Stress or DLoadArea, so moving between these two views keeps the mode from
                // before the first of them was entered.
                if (m_Mode != SelectedModeEnum.Stress && m_Mode != SelectedModeEnum.DLoadArea)
                {
                    m_PrevMode = m_Mode;
                    m_PrevLayer = m_Layer;
                    SetDefaultCommandButtonFont();
                }
                // m_Footings is emptied first; the slab chain passes it to CalcVentHole, and the
                // other chain replaces it with the list CalcBase returns.
                m_Footings.Clear();
                // This handler has no span-table branch and always runs the direct chain;
                // mnuCalc_Click disables the menu entry while the span table is in use.
                if (Footing.FootingType == "べた基礎")
                {
                    SlabList = m_Fd.CalcSlab(dp, false);                  // 床版リスト
                    SlabAll = m_Fd.CalcOverturning(dp, SlabList);  // 転倒
                    m_Fd.CalcBetaFooting(dp, SlabList, false);        // 直接基礎
                    m_Fd.CalcVentHole(dp, SlabList, m_Footings, false);           // 換気孔
                }
                else
                {
                    m_Footings = m_Fd.CalcBase(dp, false);                   // ベース
                    m_Fd.CalcNunoFooting(dp, m_Footings, false);              // ぬの基礎
                    m_Fd.CalcVentHole(dp, null, m_Footings, false);                  // 換気孔
                }
                // An existing design load window is reused unless it was never created or has been
                // disposed.
                if (m_FormDesignLoad == null || m_FormDesignLoad.IsDisposed)
                    m_FormDesignLoad = new frmDesignLoad(this);
                m_FormDesignLoad.Owner = this;
                m_FormDesignLoad.Location = PointToScreen(
                    new Point(dp.Left + dp.Width - m_FormDesignLoad.Width, dp.Top));
                // CloseForms is given the window about to be shown; the mode, dp.Mode and layers
                // are then set before Show.
                CloseForms(m_FormDesignLoad);
                // m_Mode becomes DLoadArea, one of the two modes that the save check above treats
                // as already active.
                m_Mode = SelectedModeEnum.DLoadArea;
                dp.Mode = ModeEnum.FooingSelectMode;
                SetLayer();
                m_FormDesignLoad.Show();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // SlabAll is disposed on every path, while the modeless design load window stays
                // open after the handler returns.
                if (SlabAll != null) SlabAll.Dispose();
                SlabList = null;
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region メニュー[Calculation]-[Stress]イベントハンドラ

        /// <summary>
        /// メニュー[Calculation]-[Stress]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuStress_Click(object sender, EventArgs e)
        {
            // Same setup as the design load command, ending in the stress window and Stress mode.
            Slab SlabAll = null;         // 床版（全体）
            List<Slab> SlabList = null;              // Slabのコレクション

            try
            {
                Cursor = Cursors.WaitCursor;
                if (m_Mode != SelectedModeEnum.Stress && m_Mode != SelectedModeEnum.DLoadArea)
                {
                    m_PrevMode = m_Mode;
                    m_PrevLayer = m_Layer;
                    SetDefaultCommandButtonFont();
                }
                m_Footings.Clear();
                if (Footing.FootingType == "べた基礎")
                {
                    SlabList = m_Fd.CalcSlab(dp, false);                  // 床版リスト
                    SlabAll = m_Fd.CalcOverturning(dp, SlabList);  // 転倒
                    m_Fd.CalcBetaFooting(dp, SlabList, false);        // 直接基礎
                    m_Fd.CalcVentHole(dp, SlabList, m_Footings, false);           // 換気孔
                }
                else
                {
                    m_Footings = m_Fd.CalcBase(dp, false);                   // ベース
                    m_Fd.CalcNunoFooting(dp, m_Footings, false);              // ぬの基礎
                    m_Fd.CalcVentHole(dp, null, m_Footings, false);                  // 換気孔
                }
                // The stress window is built with m_Fd, dp, m_Footings and this form only when
                // none exists or the old one has been disposed.
                if (m_FormStress == null || m_FormStress.IsDisposed)
                    m_FormStress = new frmStress(m_Fd, dp, m_Footings, this);
                m_FormStress.Owner = this;
                m_FormStress.Location = PointToScreen(
                    new Point(dp.Left + dp.Width - m_FormStress.Width, dp.Top));
                CloseForms(m_FormStress);
                m_Mode = SelectedModeEnum.Stress;
                dp.Mode = ModeEnum.FooingSelectMode;
                SetLayer();
                m_FormStress.Show();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (SlabAll != null) SlabAll.Dispose();
                SlabList = null;
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region メニュー[Calculation]-[DXF]イベントハンドラ

        /// <summary>
        /// メニュー[Calculation]-[DXF]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuDrawing_Click(object sender, EventArgs e)
        {
            // Disposed in finally after the modal DXF dialog closes.
            frmOutputDxf FormOutputDxf = null;          // OutputDxfの変数

            try
            {
                // 入力チェック(1st)
                string CheckResult1 = Check1st();
                // Only Check1st is required before DXF output; a failure shows a modeless message
                // centered on the screen rather than next to dp.
                if (CheckResult1 != string.Empty)
                {
                    frmMessage FormMessage = new frmMessage();
                    FormMessage.Prompt = "入力に不備があります。";
                    FormMessage.Message = CheckResult1;
                    FormMessage.ShowCancelButton = false;
                    FormMessage.Owner = this;
                    FormMessage.StartPosition = FormStartPosition.CenterScreen;
                    FormMessage.Show();
                    return;
                }

                // The wait cursor is set before frmOutputDxf is built and stays on through
                // ShowDialog until finally resets it.
                Cursor = Cursors.WaitCursor;
                FormOutputDxf = new frmOutputDxf(m_Fd, dp);
                FormOutputDxf.Location = PointToScreen(
                    new Point(dp.Left + dp.Width - FormOutputDxf.Width, dp.Top));
                FormOutputDxf.ShowDialog();
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (FormOutputDxf != null) FormOutputDxf.Dispose();
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region メニュー[Report]-[Foundation list]イベントハンドラ

        /// <summary>
        /// メニュー[Report]-[Foundation list]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuList_Click(object sender, EventArgs e)
        {
            // Opens the footing list without recalculating; accepted rows write codes back to the
            // drawing in the same way as after the footing calculation.
            frmFootingList FormFootingList = null;      // frmFootingListの変数

            try
            {
                FormFootingList = new frmFootingList(m_Fd, dp);
                FormFootingList.Location = PointToScreen(
                    new Point(dp.Left + dp.Width - FormFootingList.Width, dp.Top));
                FormFootingList.ShowDialog();
                if (FormFootingList.Cancel == false)
                {
                    // Same two layers as in mnuCalcFooting_Click: line footings and vent holes.
                    string[] s = new string[]{
                        LayerEnum.LineFooting.ToString()                        ,
                        LayerEnum.VentHole.ToString()
                    };
                    for (int i = 0; i <= FormFootingList.Table.Rows.Count - 1; i++)
                    {
                        // テーブルから符号を取得
                        DataRow dr = FormFootingList.Table.Rows[i];
                        string Type = dr["F_Type"].ToString();
                        string Name = dr["F_Name"].ToString();
                        string Code = dr["F_Code"].ToString();

                        // 人通口 rows are looked up among points and other rows among lines; the
                        // first object found with the row's name gets the code, and names with no
                        // match are skipped.
                        if (Type != "人通口")
                        {
                            LineObject LineObject = null;
                            Lines Lines = dp.Lines.SearchByName(s, Name);
                            if (Lines.Count > 0) LineObject = Lines[0];
                            if (LineObject != null) LineObject.Info.Set("Code", Code);
                        }
                        else
                        {
                            Points Points = dp.Points.SearchByName(s, Name);
                            if (Points.Count > 0)
                            {
                                PointObject PointObject = Points[0];
                                PointObject.Info.Set("Code", Code);
                            }
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (FormFootingList != null) FormFootingList.Dispose();
                Cursor = Cursors.Default;
            }
        }

        #endregion

        #region メニュー[Report]-[Estimate]イベントハンドラ

        /// <summary>
        /// メニュー[Report]-[Estimate]イベントハンドラ
        /// </summary>
        /// <param name="sender">イベントを発生させるオブジェクト</param>
        /// <param name="e">イベント データを格納しているオブジェクト</param>
        private void mnuEstimate_Click(object sender, EventArgs e)
        {
            // The condition dialog is disposed in finally; the estimate window itself is modeless,
            // owned by this form, and not disposed here.
            frmEstimateCondition FormEstimateCondition = null;      // 見積り条件設定
            frmEstimate FormEstimate = null;                        // 見積り結果一覧

            try
            {
                FormEstimateCondition = new frmEstimateCondition();
                // Footing.UseUnit is a static setting: it is loaded into the condition dialog and
                // written back only if the dialog was not cancelled.
                FormEstimateCondition.UseUnit = Footing.UseUnit;
                FormEstimateCondition.Location = PointToScreen(
                    new Point(dp.Left + dp.Width - FormEstimateCondition.Width, dp.Top));
                FormEstimateCondition.ShowDialog();
                if (FormEstimateCondition.Cancel == false)
                {
                    Footing.UseUnit = FormEstimateCondition.UseUnit;
                    // frmEstimate is created only after Footing.UseUnit has been updated from the
                    // dialog.
                    FormEstimate = new frmEstimate(m_Fd, dp);
                    FormEstimate.Owner = this;
                    FormEstimate.Show();
                }
            }
            catch (Exception Ex)
            {
                MessageBox.Show(Ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (FormEstimateCondition != null) FormEstimateCondition.Dispose();
                Cursor = Cursors.Default;
            }
        }

        #endregion
    }
}
