/*
 * Event handlers for points and lines raised by dp, split by the operation in dp.Mode and the
 * element kind in m_Mode. Selecting an element opens a modeless editor form, kept in a field and
 * reused until the user closes it. Moving, copying and erasing go through a modal dialog or a
 * confirmation box, then push an undo entry to m_Urm, change dp.Points or dp.Lines, and recompute
 * the element's name. m_PrevX and m_PrevY carry the last offset entered into the next distance
 * dialog. Every handler catches its own exceptions, shows them as a warning box, and calls
 * SetLayerStatus in its finally block.
 */
using SYRALIO;
using OpenTK.Mathematics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO.Compression;
using System.Windows.Forms;


namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {
        /// <summary>
        /// ﾎﾟｲﾝﾄｵﾌﾞｼﾞｪｸﾄが選択された時のｲﾍﾞﾝﾄﾊﾝﾄﾞﾗ
        /// </summary>
        /// <param name="sender">呼び出し元ｵﾌﾞｼﾞｪｸﾄ</param>
        /// <param name="e">ｲﾍﾞﾝﾄ引数</param>
        public void dp_PointSelected(object sender, ObjectSelectedEventArgs e)
        {
            // Both dialogs are declared outside the try so the finally block can dispose whichever
            // one this call created; null means that dialog was not opened.
            frmDistance frm = null;
            frmAnchorBolt frm1 = null;
            try
            {
                // The point is looked up once by e.Index and used by every case below; any
                // exception from the lookup or later steps ends up in the catch block as a warning
                // message.
                PointObject obj = dp.Points[e.Index];
                DialogResult ret;

                // dp.Mode picks the operation (select, move, copy, erase). Inside the select case,
                // m_Mode picks which editor handles the point.
                switch (dp.Mode)
                {
                    case ModeEnum.DrawSelectPoint:

                        if (m_Mode == SelectedModeEnum.Column)
                        {
                            dp.ClearSelectedPoints(obj);
                            // The column editor is modeless and held in m_FormColumn. It is built
                            // only on first use or after the user closed it (IsDisposed);
                            // otherwise the open window is reused and just pointed at the new
                            // point.
                            if (m_FormColumn == null || m_FormColumn.IsDisposed)
                            {
                                m_FormColumn = new frmColumn(m_Fd, dp, this);
                                m_FormColumn.Owner = this;
                                // Aligns the form's right edge with dp's right edge, in screen
                                // coordinates: x = dp.Left + dp.Width - form width, e.g. 10 + 800
                                // - 300 = 510 in client coordinates before PointToScreen.
                                m_FormColumn.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormColumn.Width, dp.Top));
                                m_FormColumn.HideUpdateButton = false;
                            }
                            // Index, LocationInfo and Object are reassigned on every selection,
                            // even for a reused form, so the editor always targets the point just
                            // clicked rather than an earlier one.
                            m_FormColumn.Index = e.Index;
                            m_FormColumn.LocationInfo = Fd.GetPointInfo(dp, obj, m_Fd.IsReverse);
                            m_FormColumn.Object = obj;
                            m_FormColumn.Select1st();
                            m_FormColumn.Show();
                        }
                        else if (m_Mode == SelectedModeEnum.PointFooting)
                        {

                        }
                        else if (m_Mode == SelectedModeEnum.VentHole)
                        {
                            dp.ClearSelectedPoints(obj);
                            // Same create-once-then-retarget pattern as the column editor, using
                            // m_FormVentHole; unlike the column editor, Select1st is not called
                            // before Show.
                            if (m_FormVentHole == null || m_FormVentHole.IsDisposed)
                            {
                                m_FormVentHole = new frmVentHole(m_Fd, dp, this);
                                m_FormVentHole.Owner = this;
                                m_FormVentHole.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormVentHole.Width, dp.Top));
                                m_FormVentHole.HideUpdateButton = false;
                            }
                            m_FormVentHole.Index = e.Index;
                            m_FormVentHole.LocationInfo = Fd.GetPointInfo(dp, obj, m_Fd.IsReverse);
                            m_FormVentHole.Object = obj;
                            m_FormVentHole.Show();
                        }
                        else if (m_Mode == SelectedModeEnum.AnchorBolt)
                        {
                            // The anchor bolt editor is a fresh modal dialog on each selection,
                            // kept in frm1 so the finally block disposes it; its location fields
                            // are hidden.
                            frm1 = new frmAnchorBolt(m_Fd);
                            frm1.LocationVisible = false;
                            frm1.Object = obj;
                            frm1.Location = PointToScreen(new Point(dp.Left + dp.Width - frm1.Width, dp.Top));
                            frm1.ShowDialog();
                            // Only a confirmed dialog writes its Object back into the same slot
                            // e.Index, so the point keeps its position in dp.Points; on cancel the
                            // list is untouched. The selection is cleared either way.
                            if (!frm1.Cancel)
                            {
                                obj = frm1.Object;
                                dp.Points[e.Index] = obj;
                            }
                            dp.ClearSelectedObject();
                        }

                        break;

                    case ModeEnum.DrawMovePoint:

                        // The distance dialog is prefilled with the last offset used, so repeating
                        // a move by the same distance only needs confirming.
                        frm = new frmDistance();
                        frm.Text = Application.ProductName + "－移動";
                        frm.Prompt = "移動距離を入力して下さい。";
                        frm.ShowBaseLineName = false;
                        frm.X = m_PrevX;
                        frm.Y = m_PrevY;
                        frm.ShowDialog();
                        if (!frm.Cancel)
                        {
                            float x = frm.X;
                            float y = frm.Y;
                            // A zero offset returns before any undo entry is pushed, leaving the
                            // drawing untouched. The finally block still disposes the dialog and
                            // calls SetLayerStatus, but ClearSelectedObject below is skipped on
                            // this path.
                            if (x == 0 && y == 0)
                                return;
                            // The undo entry is pushed before Move, so undoing returns to the
                            // state before the point was shifted.
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);
                            dp.Points.Move(obj, x, y);

                            // The name is recomputed after the move. All four branches call the
                            // same method, and any other m_Mode value leaves the old name in
                            // place.
                            if (m_Mode == SelectedModeEnum.Column)
                            {
                                obj.Name = Fd.GetPointName(obj);
                            }
                            else  if (m_Mode == SelectedModeEnum.PointFooting)
                            {
                                obj.Name = Fd.GetPointName(obj);
                            }
                            else if (m_Mode == SelectedModeEnum.VentHole)
                            {
                                obj.Name = Fd.GetPointName(obj);
                            }
                            else if (m_Mode == SelectedModeEnum.AnchorBolt)
                            {
                                obj.Name = Fd.GetPointName(obj);
                            }

                            // The offset is remembered only after a confirmed, non-zero move, so
                            // cancelled or zero entries do not replace the default.
                            m_PrevX = x;
                            m_PrevY = y;
                            // A new edit after an undo clears the redo stack; a new edit after a
                            // redo clears the undo stack instead. The same pair of checks follows
                            // every committed change in this code.
                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            // Setting e.Cancel on a cancelled dialog lets whoever raised the event
                            // see that the operation was abandoned.
                            e.Cancel = true;
                        }
                        dp.ClearSelectedObject();

                        break;

                    case ModeEnum.DrawCopyPoint:

                        frm = new frmDistance();
                        frm.Text = Application.ProductName + "－複写";
                        frm.Prompt = "複写距離を入力して下さい。";
                        frm.ShowBaseLineName = false;
                        frm.X = m_PrevX;
                        frm.Y = m_PrevY;
                        frm.ShowDialog();
                        if (!frm.Cancel)
                        {
                            float x = frm.X;
                            float y = frm.Y;
                            if (x == 0 && y == 0)
                                return;
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);
                            // Copy leaves the original in place, and the new point is read from
                            // the last index. This relies on Copy appending the copy to the end of
                            // dp.Points.
                            dp.Points.Copy(obj, x, y);
                            PointObject pobj = dp.Points[dp.Points.Count - 1];

                            // Only the copy is renamed; the source point keeps its name.
                            if (m_Mode == SelectedModeEnum.Column)
                            {
                                pobj.Name = Fd.GetPointName(pobj);
                            }
                            else if (m_Mode == SelectedModeEnum.PointFooting)
                            {
                                pobj.Name = Fd.GetPointName(pobj);
                            }
                            else if (m_Mode == SelectedModeEnum.VentHole)
                            {
                                pobj.Name = Fd.GetPointName(pobj);
                            }
                            else if (m_Mode == SelectedModeEnum.AnchorBolt)
                            {
                                pobj.Name = Fd.GetPointName(pobj);
                            }

                            m_PrevX = x;
                            m_PrevY = y;
                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            e.Cancel = true;
                        }
                        dp.ClearSelectedObject();

                        break;

                    case ModeEnum.DrawErasePoint:

                        // Erasing asks for confirmation first. Only OK pushes an undo entry and
                        // removes the point.
                        ret = MessageBox.Show("選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？", Application.ProductName,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (ret == DialogResult.OK)
                        {
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);
                            // The point's info string is erased while obj is still in dp.Points,
                            // before Remove takes it out.
                            ErasePointInfoString(obj);
                            dp.Points.Remove(obj);

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        // The selection is cleared whether the erase was confirmed or cancelled.
                        dp.ClearSelectedObject();

                        break;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are not rethrown. The message is shown and the handler ends normally
                // through the finally block.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Dialogs shown with ShowDialog are not disposed when they close, so both are
                // disposed here on every exit path, including the early returns for a zero offset.
                if (frm != null)
                    frm.Dispose();
                if (frm1 != null)
                    frm1.Dispose();
                // SetLayerStatus runs once per event, whatever case or exit path was taken.
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Recomputes the name of the point at e.Index after it has been moved. Errors are reported
        /// as warnings, and SetLayerStatus always runs.
        /// </summary>
        private void dp_PointMoved(object sender, ObjectMovedEventArgs e)
        {
            try
            {
                PointObject pobj = dp.Points[e.Index];
                pobj.Name = Fd.GetPointName(pobj);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                SetLayerStatus();
            }

        }

        /// <summary>
        /// Same as dp_PointMoved, but for the point at e.Index produced by a copy.
        /// </summary>
        private void dp_PointCopied(object sender, ObjectCopiedEventArgs e)
        {
            try
            {
                PointObject pobj = dp.Points[e.Index];
                pobj.Name = Fd.GetPointName(pobj);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                SetLayerStatus();
            }

        }

        /// <summary>
        /// Handles a newly drawn line at e.Index. For footing and wall modes it hands the line to
        /// the open editor form; for anchor bolt mode it uses the line to place bolt points and
        /// then discards it.
        /// </summary>
        private void dp_LineDrawn(object sender, ObjectDrawnEventArgs e)
        {
            frmAnchorBolt frm = null;
            try
            {
                // The line is named and added to SelectedLines before the mode dispatch; the
                // finally block clears the selection again.
                LineObject lobj = dp.Lines[e.Index];
                lobj.Name = Fd.GetLineName(lobj);
                dp.SelectedLines.Add(lobj);
                switch (m_Mode)
                {
                    case SelectedModeEnum.LineFooting:

                        // Footing mode needs the footing editor already open. Without it, the
                        // drawn line is removed and the latest undo entry is popped, so the
                        // drawing is left as it was.
                        if (m_FormFooting != null)
                        {
                            // When the editor's settings fail Check, a warning is shown and the
                            // line is removed with its undo entry. The return still passes through
                            // the finally block.
                            if (!m_FormFooting.Check())
                            {
                                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dp.Lines.Remove(lobj);
                                m_Urm.PopUndo();
                                return;
                            }
                            lobj.Name = Fd.GetLineName(lobj);
                            // The editor takes the line and hands back LObject, which replaces the
                            // entry at e.Index. The stored line is therefore whatever instance the
                            // form returns.
                            m_FormFooting.Line = lobj;
                            lobj = m_FormFooting.LObject;
                            dp.Lines[e.Index] = lobj;
                        }
                        else
                        {
                            dp.Lines.Remove(lobj);
                            m_Urm.PopUndo();
                        }

                        break;

                    case SelectedModeEnum.Wall:


                        // The Structure string compared with a fixed literal chooses between the
                        // two wall editors, m_FormWall and m_FormWall4Go. Both branches follow the
                        // same check, name, hand-over and replace steps.
                        if (m_Fd.Structure != "ｽﾊﾟﾝ表使用")
                        {
                            if (m_FormWall != null)
                            {
                                if (!m_FormWall.Check())
                                {
                                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dp.Lines.Remove(lobj);
                                    return;
                                }
                                lobj.Name = Fd.GetLineName(lobj);
                                m_FormWall.Line = lobj;
                                lobj = m_FormWall.Object;
                                dp.Lines[e.Index] = lobj;
                            }
                            else
                            {
                                dp.Lines.Remove(lobj);
                                m_Urm.PopUndo();
                            }
                        }
                        else
                        {
                            if (m_FormWall4Go != null)
                            {
                                if (!m_FormWall4Go.Check())
                                {
                                    MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    dp.Lines.Remove(lobj);
                                    return;
                                }
                                lobj.Name = Fd.GetLineName(lobj);
                                m_FormWall4Go.Line = lobj;
                                lobj = m_FormWall4Go.Object;
                                dp.Lines[e.Index] = lobj;
                            }
                            else
                            {
                                dp.Lines.Remove(lobj);
                                m_Urm.PopUndo();
                            }
                        }

                        break;

                    case SelectedModeEnum.AnchorBolt:

                        // The bolt dialog is built from the drawn line and prefilled with the last
                        // bolt type, start and pitch, so consecutive lines reuse the same
                        // settings.
                        frm = new frmAnchorBolt(m_Fd, dp, lobj);
                        frm.ABoltType = m_ABoltType;
                        frm.ABoltStart = m_ABoltStart;
                        frm.ABoltPitch = m_ABoltPitch;
                        frm.Location = PointToScreen(new Point(dp.Left + dp.Width - frm.Width, dp.Top));
                        frm.ShowDialog();
                        if (!frm.Cancel)
                        {
                            // A confirmed dialog adds its BoltList points in one call, and its
                            // settings are stored for the next line.
                            dp.Points.AddPoints(frm.BoltList);
                            m_ABoltType = frm.ABoltType;
                            m_ABoltStart = frm.ABoltStart;
                            m_ABoltPitch = frm.ABoltPitch;

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        // The drawn line is removed whether or not the dialog was confirmed. In
                        // this mode it only supplies the geometry for placing bolts.
                        dp.Lines.Remove(lobj);

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
                // The selection is cleared in the finally block, so it also happens after the
                // early returns on a failed Check.
                dp.ClearSelectedObject();
                SetLayerStatus();
            }

        }

        /// <summary>
        /// Starts a line from the clicked point e.Point. The user enters the end point as an X/Y
        /// offset, and the line is then routed through the wall or footing editor according to
        /// m_Mode.
        /// </summary>
        private void dp_LineStartPointed(object sender, VertexPointedEventArgs e)
        {
            frmDistance frm = null;
            try
            {
                PointF p1 = e.Point;
                // A temporary 100 by 100 circle marks the start point, and Refresh draws it before
                // the modal dialog blocks. The finally block clears it through
                // SelectedPoints.Clear.
                PointObject dpObj = new PointObject(p1);
                dpObj.Shape = PointShapeEnum.Circle;
                dpObj.Size = new SizeF(100, 100);
                dp.SelectedPoints.Add(dpObj);
                dp.Refresh();
                frm = new frmDistance();
                frm.Text = Application.ProductName + "：長さ";
                frm.Prompt = "長さを入力して下さい。";
                frm.ShowBaseLineName = false;
                frm.X = m_PrevX;
                frm.Y = m_PrevY;
                frm.ShowDialog();
                if (!frm.Cancel)
                {
                    // The end point is the start plus the entered offset, e.g. start (1000, 2000)
                    // with X 910 and Y 0 gives (1910, 2000).
                    PointF p2 = new PointF(p1.X + frm.X, p1.Y + frm.Y);
                    m_PrevX = frm.X;
                    m_PrevY = frm.Y;
                    // A zero offset makes p2 equal to p1, so no line or undo entry is created. The
                    // offset is still saved as the next default.
                    if (!p2.Equals(p1))
                    {
                        LineObject lobj = new LineObject(p1, p2);
                        // Lines longer than 300 get -75 at both extension ends, others -50; e.g.
                        // the 910-long line above gets -75.
                        if (lobj.GetLength() > 300)
                        {
                            lobj.ExtLeftTopLength = -75;
                            lobj.ExtRightBottomLength = -75;
                        }
                        else
                        {
                            lobj.ExtLeftTopLength = -50;
                            lobj.ExtRightBottomLength = -50;
                        }
                        // The snapshot is a clone of dp.Lines pushed with null, unlike the other
                        // handlers, which pass dp. It is taken before Add, so it excludes the new
                        // line.
                        UndoRedo ur = new UndoRedo(dp.Name, dp.Lines.Clone());
                        m_Urm.PushUndo(ur, null);
                        dp.Lines.Add(lobj);
                        dp.SelectedLines.Add(lobj);
                        switch (m_Mode)
                        {
                            case SelectedModeEnum.Wall:

                                if (m_Fd.Structure != "ｽﾊﾟﾝ表使用")
                                {
                                    if (m_FormWall != null)
                                    {
                                        // A failed Check removes the line and pops the undo entry
                                        // just pushed, leaving both the drawing and the undo
                                        // history as they were.
                                        if (!m_FormWall.Check())
                                        {
                                            MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            dp.Lines.Remove(lobj);
                                            m_Urm.PopUndo();
                                            return;
                                        }
                                        // The layer is set before GetLineName, so the name is
                                        // computed with the wall layer already assigned.
                                        lobj.Layer = LayerEnum.Wall1.ToString();
                                        lobj.Name = Fd.GetLineName(lobj);
                                        m_FormWall.Line = lobj;
                                        lobj = m_FormWall.Object;
                                        // The new line was appended by Add, so the editor's
                                        // returned object replaces the last entry.
                                        dp.Lines[dp.Lines.Count - 1] = lobj;
                                    }
                                    else
                                    {
                                        dp.Lines.Remove(lobj);
                                    }
                                }
                                else
                                {
                                    if (m_FormWall4Go != null)
                                    {
                                        if (!m_FormWall4Go.Check())
                                        {
                                            MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            dp.Lines.Remove(lobj);
                                            m_Urm.PopUndo();
                                            return;
                                        }
                                        lobj.Layer = LayerEnum.Wall1.ToString();
                                        lobj.Name = Fd.GetLineName(lobj);
                                        m_FormWall4Go.Line = lobj;
                                        lobj = m_FormWall4Go.Object;
                                        dp.Lines[dp.Lines.Count - 1] = lobj;
                                    }
                                    else
                                    {
                                        dp.Lines.Remove(lobj);
                                    }
                                }

                                break;

                            // Same flow as the wall case, but with the footing editor, the
                            // LineFooting layer and the returned LObject.
                            case SelectedModeEnum.LineFooting:
                                if (m_FormFooting != null)
                                {
                                    if (!m_FormFooting.Check())
                                    {
                                        MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        dp.Lines.Remove(lobj);
                                        m_Urm.PopUndo();
                                        return;
                                    }
                                    lobj.Layer = LayerEnum.LineFooting.ToString();
                                    lobj.Name = Fd.GetLineName(lobj);
                                    m_FormFooting.Line = lobj;
                                    lobj = m_FormFooting.LObject;
                                    dp.Lines[dp.Lines.Count - 1] = lobj;
                                }
                                else
                                {
                                    dp.Lines.Remove(lobj);
                                }

                                break;
                        }

                        // The undo and redo stacks are adjusted whenever a non-zero offset was
                        // entered and no Check failed, including when no editor was open and the
                        // line was removed.
                        if (m_Urm.AfterUndo)
                            m_Urm.ClearRedoStack();
                        else if (m_Urm.AfterRedo)
                            m_Urm.ClearUndoStack();
                    }
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
                // Both the start marker and the selected lines are cleared on every exit path.
                dp.SelectedPoints.Clear();
                dp.SelectedLines.Clear();
                SetLayerStatus();
            }

        }

        /// <summary>
        /// Handles clicking an existing line at e.Index. In select mode it opens the editor for
        /// m_Mode; in move, copy and erase modes it applies the change after a dialog or
        /// confirmation.
        /// </summary>
        private void dp_LineSelected(object sender, ObjectSelectedEventArgs e)
        {
            frmDistance frm = null;
            try
            {
                LineObject lobj = dp.Lines[e.Index];
                DialogResult ret;

                switch (dp.Mode)
                {
                    case ModeEnum.DrawSelectLine:

                        if (m_Mode == SelectedModeEnum.LineFooting)
                        {
                            dp.ClearSelectedLines(lobj);
                            // The footing editor is created once, or again after it was closed. On
                            // each selection it is retargeted through Index, LocationInfo and
                            // LObject.
                            if (m_FormFooting == null || m_FormFooting.IsDisposed)
                            {
                                m_FormFooting = new frmFooting(m_Fd, dp, m_Fg, this);
                                m_FormFooting.Owner = this;
                                m_FormFooting.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormFooting.Width, dp.Top));
                                m_FormFooting.HideUpdateButton = false;
                            }
                            m_FormFooting.Index = e.Index;
                            m_FormFooting.LocationInfo = Fd.GetLineInfo(dp, lobj, m_Fd.IsReverse);
                            m_FormFooting.LObject = lobj;
                            m_FormFooting.Show();
                        }
                        else if (m_Mode == SelectedModeEnum.Wall)
                        {
                            dp.ClearSelectedLines(lobj);
                            // The same Structure literal as in the drawing handlers picks the wall
                            // editor. Only the m_FormWall path calls Select1st.
                            if (m_Fd.Structure != "ｽﾊﾟﾝ表使用")
                            {
                                if (m_FormWall == null || m_FormWall.IsDisposed)
                                {
                                    m_FormWall = new frmWall(m_Fd, dp, this);
                                    m_FormWall.Owner = this;
                                    m_FormWall.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormWall.Width, dp.Top));
                                    m_FormWall.HideUpdateButton = false;
                                }
                                m_FormWall.Index = e.Index;
                                m_FormWall.LocationInfo = Fd.GetLineInfo(dp, lobj, m_Fd.IsReverse);
                                m_FormWall.Object = lobj;
                                m_FormWall.Select1st();
                                m_FormWall.Show();
                            }
                            else
                            {
                                if (m_FormWall4Go == null || m_FormWall4Go.IsDisposed)
                                {
                                    m_FormWall4Go = new frmWall4Go(m_Fd, dp, this);
                                    m_FormWall4Go.Owner = this;
                                    m_FormWall4Go.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormWall4Go.Width, dp.Top));
                                    m_FormWall4Go.HideUpdateButton = false;
                                }
                                m_FormWall4Go.Index = e.Index;
                                m_FormWall4Go.LocationInfo = Fd.GetLineInfo(dp, lobj, m_Fd.IsReverse);
                                m_FormWall4Go.Object = lobj;
                                m_FormWall4Go.Show();
                            }
                        }
                        else if (m_Mode == SelectedModeEnum.DLoadArea)
                        {
                            string sFootName;
                            // Clearing polygons with null, before any are added below, means only
                            // the areas of the footing found below stay highlighted.
                            dp.ClearSelectedLines(lobj);
                            dp.ClearSelectedPolygons(null);
                            sFootName = lobj.Name;
                            // Finds the first footing in m_Footings whose Name equals the line's
                            // name. If none matches, nothing is highlighted and no form is shown.
                            Footing f = m_Footings.Find(delegate (Footing p)
                            {
                                return p.Name == sFootName;
                            });
                            if (f != null)
                            {
                                // Only when IsBeta is set are the area polygons of all distributed
                                // loads in DsLoad added to SelectedPolygons.
                                if (f.IsBeta)
                                {
                                    for (int i = 0; i < f.DsLoad.Count; i++)
                                    {
                                        DistributedLoad dload = f.DsLoad[i];
                                        PolygonObject poly = dload.Area;
                                        dp.SelectedPolygons.Add(poly);
                                    }
                                }
                                if (m_FormDesignLoad == null || m_FormDesignLoad.IsDisposed)
                                {
                                    m_FormDesignLoad = new frmDesignLoad(this);
                                    m_FormDesignLoad.Owner = this;
                                    m_FormDesignLoad.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormDesignLoad.Width, dp.Top));
                                }
                                // The load form is reused like the other editors, and its Value is
                                // refreshed from the matched footing each time before Show.
                                m_FormDesignLoad.Value = f.TraceW();
                                m_FormDesignLoad.Show();
                            }
                        }
                        else if (m_Mode == SelectedModeEnum.Stress)
                        {
                            dp.ClearSelectedLines(lobj);
                            if (m_FormStress == null || m_FormStress.IsDisposed)
                            {
                                // The stress form gets m_Footings when it is created; on each
                                // selection it receives the clicked line through its Footing
                                // property.
                                m_FormStress = new frmStress(m_Fd, dp, m_Footings, this);
                                m_FormStress.Owner = this;
                                m_FormStress.Location = PointToScreen(new Point(dp.Left + dp.Width - m_FormStress.Width, dp.Top));
                            }
                            m_FormStress.Footing = lobj;
                            m_FormStress.Show();
                        }

                        break;

                    case ModeEnum.DrawMoveLine:

                        frm = new frmDistance();
                        frm.Text = Application.ProductName + "：移動";
                        frm.Prompt = "移動距離を入力して下さい。";
                        frm.ShowBaseLineName = false;
                        frm.X = m_PrevX;
                        frm.Y = m_PrevY;
                        frm.ShowDialog();
                        if (!frm.Cancel)
                        {
                            float x = frm.X;
                            float y = frm.Y;
                            // As with points, a zero offset returns before an undo entry is
                            // pushed.
                            if (x == 0 && y == 0)
                                return;
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);
                            // The line is moved by index, and dp_LineMoved is then called directly
                            // with the same index to recompute its name.
                            dp.Lines.Move(e.Index, x, y);
                            dp_LineMoved(dp, new ObjectMovedEventArgs(e.Index));
                            m_PrevX = x;
                            m_PrevY = y;
                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            e.Cancel = true;
                        }

                        break;

                    case ModeEnum.DrawCopyLine:

                        frm = new frmDistance();
                        frm.Text = Application.ProductName + "：複写";
                        frm.Prompt = "複写距離を入力して下さい。";
                        frm.ShowBaseLineName = false;
                        frm.X = m_PrevX;
                        frm.Y = m_PrevY;
                        frm.ShowDialog();
                        if (!frm.Cancel)
                        {
                            float x = frm.X;
                            float y = frm.Y;
                            if (x == 0 && y == 0)
                                return;
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);
                            // The copy is appended to dp.Lines, so dp_LineCopied is called with
                            // the last index to name the new line rather than the source.
                            dp.Lines.Copy(lobj, x, y);
                            dp_LineCopied(dp, new ObjectCopiedEventArgs(dp.Lines.Count - 1));
                            m_PrevX = x;
                            m_PrevY = y;
                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            e.Cancel = true;
                        }

                        break;

                    case ModeEnum.DrawEraseLine:

                        ret = MessageBox.Show("選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？", Application.ProductName,
                            MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                        if (ret == DialogResult.OK)
                        {
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);
                            // The line's info string is erased while it is still in dp.Lines,
                            // before Remove.
                            EraseLineInfoString(lobj);
                            dp.Lines.Remove(lobj);

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        // Only the erase case clears the selection here; the move and copy cases
                        // leave it as it is.
                        dp.ClearSelectedObject();

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                if (frm != null)
                    frm.Dispose();
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Recomputes the name of the moved line at e.Index. It is also called directly from the
        /// move case of dp_LineSelected.
        /// </summary>
        private void dp_LineMoved(object sender, ObjectMovedEventArgs e)
        {
            try
            {
                LineObject lobj = dp.Lines[e.Index];
                lobj.Name = Fd.GetLineName(lobj);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Recomputes the name of the copied line at e.Index, which the copy case of
        /// dp_LineSelected passes as the last index of dp.Lines.
        /// </summary>
        private void dp_LineCopied(object sender, ObjectCopiedEventArgs e)
        {
            try
            {
                LineObject lobj = dp.Lines[e.Index];
                lobj.Name = Fd.GetLineName(lobj);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                SetLayerStatus();
            }

        }
    }
}
