/*
 * Handles the menu, toolbar, printing and drawing-panel events of the designer form. Most handlers
 * work on the shared panel `dp`, the model `m_Fd`/`Fd` and the undo manager `m_Urm`. The base-line
 * and point handlers run after the panel reports a drawn or selected object by index. They open a
 * dialog, then either write the edited object back at that index or remove it. Each accepted edit
 * that goes through `m_Urm` has a snapshot pushed first. Then whichever of the undo or redo stacks
 * belongs to the opposite direction is cleared.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using System.Text;
using SYRALIO;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// Resets the reinforcement of every footing line and vent-hole point in place, after the
        /// user confirms an OK/Cancel prompt. Only objects whose Layer string equals the matching
        /// LayerEnum name are touched; all other objects keep their data.
        /// </summary>
        private void mnuInitializeFooting_Click(object sender, EventArgs e)
        {
            try
            {
                string msg = "基礎梁配筋の初期化を行います。" +
                    "主筋は削除され、ｽﾀｰﾗｯﾌﾟ, 腹筋, ﾍﾞｰｽ筋, 配力筋は最小径のものがｾｯﾄされます。" +
                    "よろしいですか？";

                DialogResult result = MessageBox.Show(msg, Application.ProductName,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                if (result == DialogResult.OK)
                {
                    // The wait cursor is set only after OK, but the finally block restores the
                    // default cursor on every path, including Cancel and exceptions.
                    Cursor = Cursors.WaitCursor;

                    // 基礎梁配筋の初期化
                    for (int i = 0; i < dp.Lines.Count; i++)
                    {
                        if (dp.Lines[i].Layer == LayerEnum.LineFooting.ToString())
                        {
                            LineObject line = dp.Lines[i];

                            // Dropping "Code" and blanking both main-bar keys leaves the line with
                            // no main bars, while the stirrup is always rewritten as D10.
                            line.Info.Remove("Code");
                            line.Info.Set("UpperMainBar", "");
                            line.Info.Set("LowerMainBar", "");
                            line.Info.Set("Stirrup", "D10");
                            // MidBar, TransmitBar and BaseBar are overwritten only when the key
                            // already exists, so a line never gains keys its footing type did not
                            // give it.
                            if (line.Info.ContainsKey("MidBar")) line.Info.Set("MidBar", "D10");
                            if (line.Info.ContainsKey("TransmitBar"))
                            {
                                // TransmitBar gets a bare diameter only when FootingType equals
                                // the べた基礎 string; every other type gets a count-prefixed value
                                // ("2-D10").
                                if (Footing.FootingType == "べた基礎")
                                    line.Info.Set("TransmitBar", "D10");
                                else
                                    line.Info.Set("TransmitBar", "2-D10");
                            }
                            if (line.Info.ContainsKey("BaseBar")) line.Info.Set("BaseBar", "D10");
                        }
                    }

                    // 開口補強筋の初期化
                    for (int i = 0; i < dp.Points.Count; i++)
                    {
                        // Vent-hole points get the same main-bar and stirrup reset as footing
                        // lines, but no MidBar, TransmitBar or BaseBar handling.
                        if (dp.Points[i].Layer == LayerEnum.VentHole.ToString())
                        {
                            PointObject pt = dp.Points[i];

                            pt.Info.Remove("Code");
                            pt.Info.Set("UpperMainBar", "");
                            pt.Info.Set("LowerMainBar", "");
                            pt.Info.Set("Stirrup", "D10");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        // ******************* 表示メニュー
        private void mnu3D_Click(object sender, EventArgs e)
        {
            try
            {
                Cursor = Cursors.WaitCursor;

                // The 3D window is created once and reused; a new one is built only if none exists
                // yet or the user closed (disposed) the previous one.
                if (m_Form3D == null || m_Form3D.IsDisposed)
                    m_Form3D = new frm3D(m_Fd, dp);

                m_Form3D.Owner = this;
                // Places the 3D window flush with the right edge of the drawing panel, 25 pixels
                // below its top.
                m_Form3D.Location = new Point(dp.Right - m_Form3D.Width, dp.Top + 25);
                m_Form3D.Show();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                Cursor = Cursors.Default;
            }
        }

        private void mnuDistanceFromLtoL_Click(object sender, EventArgs e)
        {
            // These mode setters only arm the panel; the actual measuring happens in `dp` once the
            // user clicks in the chosen mode.
            dp.Mode = ModeEnum.DistanceScaleLtoL;
        }

        private void mnuDistanceFromPtoP_Click(object sender, EventArgs e)
        {
            dp.Mode = ModeEnum.DistanceScalePtoP;
        }

        private void mnuAngle_Click(object sender, EventArgs e)
        {
            dp.Mode = ModeEnum.Angle;
        }

        private void mnuArea_Click(object sender, EventArgs e)
        {
            dp.Mode = ModeEnum.Area;
        }

        private void mnuAreaZoom_Click(object sender, EventArgs e)
        {
            // Arms a one-shot area zoom; a right-button release (see dp_MouseUp) disarms it again.
            dp.AreaZoom = true;
        }

        private void mnuDisplayAll_Click(object sender, EventArgs e)
        {
            // Converts the current screen cursor position to panel client coordinates to pass as
            // the zoom anchor.
            Point mp = dp.PointToClient(new Point(
                System.Windows.Forms.Cursor.Position.X, System.Windows.Forms.Cursor.Position.Y));
            dp.Zoom(mp, 0F, 1.2F, 0.833F);
            // Resets the form's own zoom ratio to 1 so it agrees with the panel after the
            // full-extent view.
            m_ZoomRatio = 1.0f;
        }

        // ******************* ヘルプメニュー
        private void mnuManual_Click(object sender, EventArgs e)
        {
            try
            {
                // The PDF is looked up in the executable's folder; if it is absent, a message
                // naming the full path is shown instead of throwing.
                String fileName = Application.StartupPath + "\\マニュアル.pdf";
                if (File.Exists(fileName))
                    Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
                else
                    MessageBox.Show(fileName + "\nが見つかりません。",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuDocument_Click(object sender, EventArgs e)
        {
            try
            {
                // Same flow as mnuManual_Click, for a different PDF in the executable's folder.
                String fileName = Application.StartupPath + "\\技術資料.pdf";
                if (File.Exists(fileName))
                    Process.Start(new ProcessStartInfo(fileName) { UseShellExecute = true });
                else
                    MessageBox.Show(fileName + "\nが見つかりません。",
                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        private void mnuTutorialVideo_Click(object sender, EventArgs e)
        {
            frmTutorialVideo frm = new frmTutorialVideo();
            // Aligns the dialog's right edge with the panel's right edge at the panel's top,
            // converted to screen coordinates because Location of an unowned form is in screen
            // space.
            frm.Location = PointToScreen(new Point(
                dp.Left + dp.Width - frm.Width, dp.Top));
            // Shown modally, so Dispose runs only after the user closes it.
            frm.ShowDialog();
            frm.Dispose();
        }

        private void mnuVersion_Click(object sender, EventArgs e)
        {
            frmVersion frm = new frmVersion();
            // Modal dialog, disposed as soon as it closes.
            frm.ShowDialog();
            frm.Dispose();
        }

        private void tbtNews_Click(object sender, EventArgs e)
        {
            // Builds the release-notes text with explicit CRLF line breaks so each entry shows on
            // its own line in the message form.
            StringBuilder sb = new StringBuilder();
            sb.Append("2026.09.18 UPDATE - ver 4.2\r\n");
            sb.Append("・高DPIに対応できるよう修正しました。\r\n");
            sb.Append("・開口脇に非耐力壁が配置された場合の水平荷重時の応力算定不具合を修正しました。\r\n");
            sb.Append("2026.08.06 UPDATE - ver 4.1\r\n");
            sb.Append("・DXF出力時の文字コードを修正しました。\r\n");
            sb.Append("・3D表示機能を追加しました。\r\n");

            sb.Append("2026.03.29 UPDATE - ver 4.0\r\n");
            sb.Append("・.NET Frameworkの開発終了に伴い、後継にあたる.NET 8.0に移行しました。\r\n");
            sb.Append("・プランと荷重を１つにまとめたデータ形式とし、拡張子を「.ftd」に変更しました。\r\n");
            sb.Append("・偏心基礎の検討を追加しました。詳細は技術ドキュメントを参照してください\r\n");
            sb.Append("・布基礎Ｌ形断面，布基礎矩形断面を追加しました。\r\n");
            sb.Append("・通り芯と通り芯の２～４分点をスナップする機能を追加しました。\r\n");
            sb.Append("\r\n");

            sb.Append("2024.12.10 UPDATE - ver 3.2\r\n");
            sb.Append("・４階建てに対応しました。\r\n");
            sb.Append("・スラブ筋の２種配筋（D10D13, D13D16, D16D19, D19D22, D22D25）に対応しました。\r\n");
            sb.Append("・壁軸力を手入力すると計算実行時にエラーが発生する不具合を修正しました。\r\n");
            string msg = sb.ToString();

            frmMessage frm = new frmMessage();
            frm.Prompt = "What's New";
            frm.ShowCancelButton = false;
            frm.Message = msg;
            frm.Owner = this;
            // Shown modelessly with this form as owner, so the notes can stay open while the user
            // keeps working and close with the main window.
            frm.Show();
        }

        /// <summary>
        /// Prints a single page: a header of the job title plus the bare file name at (50, 50), and
        /// the panel's current image below it at (50, 100).
        /// </summary>
        private void pd_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs e)
        {
            try
            {
                Font font = new Font("ＭＳ ゴシック", 10F, FontStyle.Bold);
                SolidBrush brush = new SolidBrush(Color.Black);
                Point pt = new Point(50, 50);
                // Path.GetFileName strips the directory, so only the file name appears in brackets
                // after the job title.
                String strFileName = Path.GetFileName(m_FileName);
                String strText = m_Fd.JobTitle + " (" + strFileName + ")";

                e.Graphics.DrawString(strText, font, brush, pt);
                brush.Dispose();

                Image img = dp.GetImage();
                e.Graphics.DrawImage(img, 50, 100);

                // Setting HasMorePages to false ends the print job after this page.
                e.HasMorePages = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Keeps the Undo menu item and toolbar button enabled exactly when the undo manager
        /// reports something to undo.
        /// </summary>
        private void Urm_UndoStackChanged(object sender, EventArgs e)
        {
            mnuUndo.Enabled = m_Urm.CanUndo;
            tbtUndo.Enabled = m_Urm.CanUndo;
        }

        private void Urm_RedoStackChanged(object sender, EventArgs e)
        {
            // Mirrors Urm_UndoStackChanged for the redo stack.
            mnuRedo.Enabled = m_Urm.CanRedo;
            tbtRedo.Enabled = m_Urm.CanRedo;
        }

        /// <summary>
        /// A click on the panel has effect only while the 3D window is open; otherwise it is
        /// ignored here.
        /// </summary>
        private void dp_MouseClick(object sender, MouseEventArgs e)
        {
            // 3Dに注視点を送る
            if (m_Form3D != null && !m_Form3D.IsDisposed)
            {
                // The click is converted from panel pixels to world coordinates before building
                // the two 3D vectors.
                PointF ptWcs = dp.ConvertToWcs(e.Location);
                OpenTK.Mathematics.Vector3[] ptTurget = new OpenTK.Mathematics.Vector3[2];
                ptTurget[0] = new OpenTK.Mathematics.Vector3(ptWcs.X, ptWcs.Y, 0);
                // The second vector sits 1000 units lower in Y and 500 up in Z from the clicked
                // point; e.g. a click at world (3000, 2000) sends (3000, 2000, 0) and (3000, 1000,
                // 500).
                ptTurget[1] = new OpenTK.Mathematics.Vector3(ptWcs.X, ptWcs.Y - 1000, 500);
                m_Form3D.TargetEye = ptTurget;
            }
        }

        private void dp_MouseMove(object sender, MouseEventArgs e)
        {
            try
            {
                // Status-bar item 1 is rewritten on every mouse move with the world coordinates
                // under the cursor.
                sts.Items[1].Text = dp.GetWcsPointString(new Point(e.X, e.Y));
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // do nothing
            }
        }

        private void dp_MouseUp(object sender, MouseEventArgs e)
        {
            // Only a right-button release acts: it cancels any pending area zoom, empties the
            // panel's collected click points and erases the rubber-band rectangle, so a half-done
            // pick is abandoned.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                dp.AreaZoom = false;
                dp.ClearPointBuffer();
                dp.RectRubberBand.Erase();
            }
        }

        /// <summary>
        /// Runs after the panel has added a new line to BaseLines at e.Index. In BaseLine mode it
        /// asks for the line's name with frmBaseLine; in any other mode it edits the line with
        /// frmSubLine. Cancel removes the just-drawn line. No undo snapshot is pushed here.
        /// </summary>
        private void dp_BaseLineDrawn(object sender, ObjectDrawnEventArgs e)
        {
            frmBaseLine frmBase = null;
            frmSubLine frmSub = null;

            try
            {
                LineObject bline = dp.BaseLines[e.Index];

                if (m_Mode == SelectedModeEnum.BaseLine)
                {
                    frmBase = new frmBaseLine();
                    frmBase.Text = Application.ProductName + "：通り芯設定";
                    frmBase.Prompt = "通り芯名称を設定して下さい。";
                    // The check box is hidden for a newly drawn line, unlike the edit path in
                    // dp_BaseLineSelected.
                    frmBase.ShowCheckBox = false;
                    frmBase.BaseLine = bline;
                    frmBase.NofBaseLines = NofBaseLines();
                    frmBase.ShowDialog();
                    if (!frmBase.Cancel)
                    {
                        bline = frmBase.BaseLine;
                        // The dialog's result replaces the entry at the same index the panel
                        // reported.
                        dp.BaseLines[e.Index] = bline;
                    }
                    else
                    {
                        dp.BaseLines.Remove(bline);
                    }
                }
                else
                {
                    frmSub = new frmSubLine(dp);
                    frmSub.Line = bline;
                    frmSub.ShowDialog();
                    if (!frmSub.Cancel)
                    {
                        bline = frmSub.Line;
                        dp.BaseLines[e.Index] = bline;
                    }
                    else
                    {
                        dp.BaseLines.Remove(bline);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Both dialogs are disposed whichever branch ran; selection is cleared and the
                // panel repainted even after an exception.
                if (frmBase != null) frmBase.Dispose();
                if (frmSub != null) frmSub.Dispose();
                dp.ClearSelectedObject();
                dp.Refresh();
            }
        }

        /// <summary>
        /// Acts on a base or sub line picked in the panel's current mode. Click edits it, Move
        /// shifts it, Copy duplicates it and Erase deletes it. Every applied change first pushes a
        /// Clone of the whole BaseLines collection onto m_Urm, so an undo restores the collection
        /// as it was before the edit.
        /// </summary>
        private void dp_BaseLineSelected(object sender, ObjectSelectedEventArgs e)
        {
            frmBaseLine frmBase = null;
            frmSubLine frmSub = null;
            frmDistance frmDist = null;

            try
            {
                LineObject bline = dp.BaseLines[e.Index];
                Size size = NofBaseLines();
                // numY is taken from the Width and numX from the Height of NofBaseLines(); the
                // Erase case below relies on this pairing.
                int numY = size.Width;
                int numX = size.Height;

                switch (dp.Mode)
                {
                    // 基礎通り芯名変更
                    case ModeEnum.Click:
                        // Editing happens only when the line's layer matches the current selection
                        // mode, so a sub line cannot be renamed through the base-line dialog or
                        // the reverse.
                        if (m_Mode == SelectedModeEnum.BaseLine && bline.Layer == LayerEnum.BaseLine.ToString())
                        {
                            frmBase = new frmBaseLine();
                            frmBase.Text = Application.ProductName + "：通り芯設定";
                            frmBase.Prompt = "通り芯名称を設定して下さい。";
                            frmBase.BaseLine = bline;
                            frmBase.NofBaseLines = NofBaseLines();
                            frmBase.ShowDialog();
                            if (!frmBase.Cancel)
                            {
                                // The snapshot is taken after the dialog returns OK but before the
                                // new line is stored, so a cancelled dialog leaves the undo stack
                                // untouched.
                                UndoRedo u1 = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                                m_Urm.PushUndo(u1);
                                bline = frmBase.BaseLine;
                                dp.BaseLines[e.Index] = bline;
                                // After an edit, whichever of the redo or undo stacks was being
                                // replayed from is cleared, depending on which flag the undo
                                // manager reports.
                                if (m_Urm.AfterUndo) m_Urm.ClearRedoStack();
                                else if (m_Urm.AfterRedo) m_Urm.ClearUndoStack();
                            }
                        }
                        else if (m_Mode == SelectedModeEnum.SubLine && bline.Layer == LayerEnum.SubLine.ToString())
                        {
                            frmSub = new frmSubLine(dp);
                            frmSub.Line = bline;
                            frmSub.ShowDialog();
                            if (!frmSub.Cancel)
                            {
                                UndoRedo u2 = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                                m_Urm.PushUndo(u2);
                                bline = frmSub.Line;
                                dp.BaseLines[e.Index] = bline;
                                if (m_Urm.AfterUndo) m_Urm.ClearRedoStack();
                                else if (m_Urm.AfterRedo) m_Urm.ClearUndoStack();
                            }
                        }
                        break;

                    // 移動
                    case ModeEnum.Move:
                        frmDist = new frmDistance();
                        frmDist.Text = Application.ProductName + "：移動";
                        frmDist.Prompt = "移動距離を入力して下さい。";
                        frmDist.ShowBaseLineName = false;
                        // A horizontal line can only move in Y and a vertical one only in X; the
                        // enabled field is pre-filled with the last distance used.
                        if (bline.IsHorizontal)
                        {
                            frmDist.XEnabled = false;
                            frmDist.Y = m_PrevY;
                        }
                        else
                        {
                            frmDist.YEnabled = false;
                            frmDist.X = m_PrevX;
                        }
                        frmDist.ShowDialog();
                        if (!frmDist.Cancel)
                        {
                            float dx = frmDist.X;
                            float dy = frmDist.Y;
                            // A zero move returns before any snapshot is pushed, so no empty undo
                            // step is recorded; the finally block still runs.
                            if (dx == 0F && dy == 0F) return;

                            // undoスタック
                            UndoRedo u = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                            m_Urm.PushUndo(u);

                            // 移動
                            dp.BaseLines.Move(e.Index, dx, dy);
                            // The applied distances are kept as the defaults for the next Move or
                            // Copy dialog.
                            m_PrevX = dx;
                            m_PrevY = dy;

                            if (m_Urm.AfterUndo) m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo) m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            // Cancelling tells the panel the operation was not carried out.
                            e.Cancel = true;
                        }
                        break;

                    // 複写
                    case ModeEnum.Copy:
                        frmDist = new frmDistance();
                        frmDist.Text = Application.ProductName + "：複写";
                        if (m_Mode == SelectedModeEnum.BaseLine)
                        {
                            frmDist.Prompt = "複写距離と通り芯名称を入力して下さい。"; ;
                            frmDist.ShowBaseLineName = true;
                            // Only base lines need a name for the copy, so the name field is shown
                            // and pre-filled just in BaseLine mode.
                            frmDist.BaseLineName = bline.Name;
                        }
                        else
                        {
                            frmDist.Prompt = "複写距離を入力して下さい。"; ;
                            frmDist.ShowBaseLineName = false;
                        }
                        if (bline.IsHorizontal)
                        {
                            frmDist.XEnabled = false;
                            frmDist.Y = m_PrevY;
                        }
                        else
                        {
                            frmDist.YEnabled = false;
                            frmDist.X = m_PrevX;
                        }
                        frmDist.ShowDialog();
                        if (!frmDist.Cancel)
                        {
                            float dx = frmDist.X;
                            float dy = frmDist.Y;
                            if (dx == 0F && dy == 0F) return;

                            // undoスタック
                            UndoRedo u = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                            m_Urm.PushUndo(u);

                            // 複写
                            dp.BaseLines.Copy(e.Index, dx, dy, frmDist.BaseLineName);

                            // プロパティ追加
                            LineObject newBline = dp.BaseLines[dp.BaseLines.Count - 1];
                            if (m_Mode == SelectedModeEnum.SubLine)
                            {
                                // A copy made in SubLine mode is moved to the sub-line layer and
                                // drawn as a thin black dash-dot-dot line.
                                newBline.Layer = LayerEnum.SubLine.ToString();
                                newBline.Color = Color.Black;
                                newBline.Style = System.Drawing.Drawing2D.DashStyle.DashDotDot;
                                newBline.Width = 1F;
                            }
                            m_PrevX = dx;
                            m_PrevY = dy;

                            // UDスタック
                            if (m_Urm.AfterUndo) m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo) m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        break;

                    // 削除
                    case ModeEnum.Erase:
                        if (m_Mode == SelectedModeEnum.BaseLine)
                        {
                            // 基礎通り芯の場合は最低2本残す
                            if (bline.IsHorizontal)
                            {
                                // For a horizontal line the check uses numX, for any other line
                                // numY; e.g. with numX equal to 1, deleting a horizontal base line
                                // shows a warning and returns before any snapshot is pushed. Sub
                                // lines skip this check.
                                if (numX < 2)
                                {
                                    MessageBox.Show("Y通り芯が無くなってしまうため、削除できません。",
                                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                            else
                            {
                                if (numY < 2)
                                {
                                    MessageBox.Show("X通り芯が無くなってしまうため、削除できません。",
                                        Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    return;
                                }
                            }
                        }

                        // undoスタック
                        UndoRedo u4 = new UndoRedo(dp.Name, dp.BaseLines.Clone());
                        m_Urm.PushUndo(u4);

                        // 削除
                        dp.BaseLines.Remove(e.Index);

                        // Undo, Redo スタック切替
                        if (m_Urm.AfterUndo) m_Urm.ClearRedoStack();
                        else if (m_Urm.AfterRedo) m_Urm.ClearUndoStack();
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Every dialog that was created is disposed; the selection is cleared and the
                // layer status refreshed even after an early return or exception.
                if (frmBase != null) frmBase.Dispose();
                if (frmSub != null) frmSub.Dispose();
                if (frmDist != null) frmDist.Dispose();
                dp.ClearSelectedObject();
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Runs after the panel has added a new point at e.Index. PointFooting points are kept as
        /// drawn. VentHole and Column points are checked against their side forms, then replaced at
        /// e.Index by the object that form returns. On rejection the point is removed and
        /// m_Urm.PopUndo is called.
        /// </summary>
        private void dp_PointDrawn(object sender, ObjectDrawnEventArgs e)
        {
            frmDistance frmDist = null;

            try
            {
                PointObject pt = dp.Points[e.Index];
                // The name is derived from the point as drawn; it is derived again after any
                // offset, since the position may have changed.
                pt.Name = Fd.GetPointName(pt);
                dp.SelectedPoints.Add(pt);
                switch (m_Mode)
                {
                    case SelectedModeEnum.PointFooting:
                        break;

                    case SelectedModeEnum.VentHole:
                        // The cast to object makes this a plain reference check that bypasses any
                        // overloaded != operator; with no vent-hole form open, the point is
                        // dropped in the else branch.
                        if ((object)m_FormVentHole != null)
                        {
                            if (!m_FormVentHole.Check())
                            {
                                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dp.Points.Remove(pt);
                                m_Urm.PopUndo();
                                return;
                            }

                            dp.SelectedPoints.Add(pt);
                            frmDist = new frmDistance();
                            frmDist.ShowBaseLineName = false;
                            frmDist.X = m_PrevX;
                            frmDist.Y = m_PrevY;
                            frmDist.ShowDialog();
                            if (!frmDist.Cancel)
                            {
                                // The dialog offset is added to the clicked position only when it
                                // is nonzero; e.g. a click at (1000, 0) with offset X = 455 places
                                // the hole at (1455, 0).
                                if (frmDist.X != 0F || frmDist.Y != 0F)
                                    pt.Point = new PointF(pt.X + frmDist.X, pt.Y + frmDist.Y);
                                string[] layers = new string[] { LayerEnum.LineFooting.ToString() };
                                // The point must lie on exactly one footing line; zero hits or a
                                // junction shared by several lines are both rejected.
                                Lines lines = dp.Lines.SearchByPoint(layers, pt.Point, false);
                                if (lines.Count != 1)
                                {
                                    MessageBox.Show("基礎中間部に配置して下さい。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dp.Points.Remove(pt);
                                    m_Urm.PopUndo();
                                    return;
                                }
                                // The marker shape follows the host line's direction: down
                                // triangle on a horizontal footing, left triangle otherwise.
                                if (lines[0].IsHorizontal) pt.Shape = PointShapeEnum.FilledDownTriangle;
                                else pt.Shape = PointShapeEnum.FilledLeftTriangle;

                                pt.Name = Fd.GetPointName(pt);
                                m_FormVentHole.Point = pt;
                                // The form builds the final point object from the positioned
                                // point, and that object replaces the entry at e.Index.
                                pt = m_FormVentHole.Object;
                                dp.Points[e.Index] = pt;
                                // The offset is remembered as the default for the next vent hole
                                // and for the Move and Copy dialogs, which share m_PrevX and
                                // m_PrevY.
                                m_PrevX = frmDist.X; m_PrevY = frmDist.Y;

                                if (m_Urm.AfterUndo) m_Urm.ClearRedoStack();
                                else if (m_Urm.AfterRedo) m_Urm.ClearUndoStack();
                            }
                            else
                            {
                                // Cancelling the offset dialog discards the point along with the
                                // pending undo entry.
                                dp.Points.Remove(pt);
                                m_Urm.PopUndo();
                            }
                        }
                        else
                        {
                            dp.Points.Remove(pt);
                            m_Urm.PopUndo();
                        }
                        break;

                    case SelectedModeEnum.Column:
                        if ((object)m_FormColumn != null)
                        {
                            // Same validation as for vent holes, but a column keeps its clicked
                            // position with no offset dialog or footing-line check.
                            if (!m_FormColumn.Check())
                            {
                                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dp.Points.Remove(pt);
                                m_Urm.PopUndo();
                                return;
                            }
                            pt.Name = Fd.GetPointName(pt);
                            m_FormColumn.Point = pt;
                            pt = m_FormColumn.Object;
                            dp.Points[e.Index] = pt;
                            if (m_Urm.AfterUndo) m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo) m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            dp.Points.Remove(pt);
                            m_Urm.PopUndo();
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Disposes the offset dialog if one was created, then clears the selection and
                // refreshes the layer status on every path.
                if (frmDist != null) frmDist.Dispose();
                dp.ClearSelectedObject();
                SetLayerStatus();
            }
        }
    }
}
