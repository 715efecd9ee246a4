/*
 * Reacts to drawing-panel events for the designer form, turning each drawn or selected shape into
 * a change chosen by the current mode. Drawn rectangles and polygons become floor, slab-area or
 * slab-block polygons when m_Mode selects one; for floor and slab area the open property form
 * checks its settings and supplies the final object. Selections in dp.Mode open property forms or
 * run text edit, copy, move, stretch and erase commands. The *BeforeAdd handlers push an undo
 * entry before the panel grows a list, and the drawn handlers pop it again when they discard the
 * new shape. After a change succeeds, the opposite undo or redo stack is cleared, and most
 * handlers end by clearing the panel selection and refreshing the layer status.
 */
using SYRALIO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace FootingDesigner
{
    public partial class frmDesigner : Form
    {

        #region DrawingPanelのｲﾍﾞﾝﾄ


        /// <summary>
        /// DrawingPanel.RectangleDrawnｲﾍﾞﾝﾄ処理: in the floor, slab-area and slab-block-rectangle
        /// modes the drawn rectangle is never kept. It is replaced by an equivalent PolygonObject,
        /// so later code only has to deal with polygons on these layers.
        /// </summary>
        private void dp_RectangleDrawn(object sender, ObjectDrawnEventArgs e)
        {
            try
            {
                // e.Index is the position the panel gave the new rectangle in dp.Rectangles. roi
                // is read first so that every branch below can remove that exact object.
                RectangleObject roi = dp.Rectangles[e.Index];

                // Modes without a case leave the rectangle in dp.Rectangles untouched, though the
                // finally block still runs.
                switch (m_Mode)
                {
                    case SelectedModeEnum.Floor:
                        #region 床

                        // With no floor form open there are no settings to attach, so the else
                        // branch discards the rectangle.
                        if (m_FormFloor != null)
                        {
                            // The form's settings are validated before anything is converted. On
                            // failure the rectangle is dropped and the undo entry is popped, so
                            // the undo stack does not keep a step for a shape that never stayed.
                            if (m_FormFloor.Check() == false)
                            {
                                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dp.Rectangles.Remove(roi);
                                // Removes the entry pushed by dp_RectanglesBeforeAdd for this
                                // rectangle.
                                m_Urm.PopUndo();
                                return;
                            }

                            // The floor polygon takes its pen and cross-hatch style from the
                            // panel's current polygon defaults, not from the rectangle. The
                            // slab-area branch below copies them from the rectangle instead.
                            PolygonObject po2 = roi.ToPolygonObject();

                            po2.Layer = dp.Polygons.Layer;
                            po2.Color = dp.Polygons.Color;
                            po2.Width = dp.Polygons.Width;
                            po2.Style = dp.Polygons.Style;
                            po2.ShowCrossLine = dp.Polygons.ShowCrossLine;
                            po2.CrossColor = dp.Polygons.CrossColor;
                            po2.CrossStyle = dp.Polygons.CrossStyle;
                            po2.CrossWidth = dp.Polygons.CrossWidth;

                            // The polygon is added and selected before the rectangle is removed.
                            // That makes it the last entry of dp.Polygons, which the write at
                            // Count - 1 below depends on.
                            dp.Polygons.Add(po2);
                            dp.SelectedPolygons.Add(po2);
                            dp.Rectangles.Remove(roi);

                            // The name comes from Fd.GetPolygonName, computed from the polygon
                            // itself, and is set before the form receives it.
                            po2.Name = Fd.GetPolygonName(po2);

                            // The form takes the polygon and returns, through Object, the version
                            // carrying its floor settings. That object replaces the plain polygon
                            // in the last slot of dp.Polygons.
                            m_FormFloor.Polygon = po2;
                            po2 = m_FormFloor.Object;
                            // Count - 1 is the slot po2 was added to above. Anything added to
                            // dp.Polygons in between would make this overwrite the wrong polygon.
                            dp.Polygons[dp.Polygons.Count - 1] = po2;

                            // A new edit makes the other stack stale. After an undo the redo stack
                            // is cleared, and after a redo the undo stack is cleared. Every
                            // successful change in this file ends with the same pair of checks.
                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            // Without a floor form the rectangle and its pushed undo entry are
                            // both discarded, so nothing is drawn.
                            dp.Rectangles.Remove(roi);
                            m_Urm.PopUndo();
                        }

                        #endregion
                        break;

                    // Same sequence as the floor case, but validated and finished by the slab-area
                    // form.
                    case SelectedModeEnum.SlabArea:
                        #region ｽﾗﾌﾞ範囲

                        if (m_FormSlabArea != null)
                        {
                            if (m_FormSlabArea.Check() == false)
                            {
                                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dp.Rectangles.Remove(roi);
                                m_Urm.PopUndo();
                                return;
                            }

                            // Unlike the floor branch, the slab-area polygon keeps the rectangle's
                            // own layer, colour, width and cross-hatch settings.
                            PolygonObject po2 = roi.ToPolygonObject();

                            po2.Layer = roi.Layer;
                            po2.Color = roi.Color;
                            po2.Width = roi.Width;
                            po2.Style = roi.Style;
                            po2.ShowCrossLine = roi.ShowCrossLine;
                            po2.CrossColor = roi.CrossColor;
                            po2.CrossStyle = roi.CrossStyle;
                            po2.CrossWidth = roi.CrossWidth;

                            dp.Polygons.Add(po2);
                            dp.SelectedPolygons.Add(po2);
                            dp.Rectangles.Remove(roi);

                            // As for floors, the name is set before the form receives the polygon
                            // and returns its updated object.
                            po2.Name = Fd.GetPolygonName(po2);

                            m_FormSlabArea.Polygon = po2;
                            po2 = m_FormSlabArea.Object;
                            // Relies on po2 still being the last polygon added, at index Count -
                            // 1.
                            dp.Polygons[dp.Polygons.Count - 1] = po2;

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            dp.Rectangles.Remove(roi);
                            m_Urm.PopUndo();
                        }

                        #endregion
                        break;

                    // Slab reference blocks need no property form, so the rectangle is converted
                    // and kept without any validation step.
                    case SelectedModeEnum.SlabBlockRectangle:
                        #region ｽﾗﾌﾞ参照区画(四角形)

                        // The polygon copies the rectangle's style, as in the slab-area case.
                        PolygonObject po = roi.ToPolygonObject();

                        po.Layer = roi.Layer;
                        po.Color = roi.Color;
                        po.Width = roi.Width;
                        po.Style = roi.Style;
                        po.ShowCrossLine = roi.ShowCrossLine;
                        po.CrossColor = roi.CrossColor;
                        po.CrossStyle = roi.CrossStyle;
                        po.CrossWidth = roi.CrossWidth;

                        // Added and selected before the rectangle is removed, so the polygon list
                        // is complete before the rectangle list shrinks.
                        dp.Polygons.Add(po);
                        dp.SelectedPolygons.Add(po);
                        dp.Rectangles.Remove(roi);

                        dp.Polygons[dp.Polygons.Count - 1] = po;

                        if (m_Urm.AfterUndo)
                            m_Urm.ClearRedoStack();
                        else if (m_Urm.AfterRedo)
                            m_Urm.ClearUndoStack();

                        #endregion

                        // Returns from the validation branches above still pass through the
                        // finally block.
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while converting or filling in the polygon is shown as a
                // warning and not passed on. Whatever step failed stays partly applied.
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Runs on every exit, including early returns, so the polygon selected during
                // conversion never stays selected.
                dp.ClearSelectedObject();
                SetLayerStatus();
            }
        }

        /// <summary>
        /// DrawingPanel.PolygonDrawnｲﾍﾞﾝﾄ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dp_PolygonDrawn(object sender, ObjectDrawnEventArgs e)
        {
            // Handles a polygon drawn directly. It follows the same mode rules as
            // dp_RectangleDrawn, but no conversion is needed because the shape is already a
            // polygon.
            try
            {
                // e.Index is the new polygon's slot in dp.Polygons. The same index is used below
                // to write back the form's updated object.
                PolygonObject poi = dp.Polygons[e.Index];
                // Selected at once, so the polygon is highlighted while the form works on it. The
                // finally block clears this again.
                dp.SelectedPolygons.Add(poi);

                switch (m_Mode)
                {
                    case SelectedModeEnum.Floor:
                        #region 床

                        if (m_FormFloor != null)
                        {
                            if (m_FormFloor.Check() == false)
                            {
                                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dp.Polygons.Remove(poi);
                                m_Urm.PopUndo();
                                return;
                            }

                            // Named first, then handed to the floor form. The form's returned
                            // Object replaces the drawn polygon at its own index.
                            poi.Name = Fd.GetPolygonName(poi);
                            m_FormFloor.Polygon = poi;
                            poi = m_FormFloor.Object;
                            // Unlike the rectangle path, the replacement goes to e.Index, not to
                            // the last slot.
                            dp.Polygons[e.Index] = poi;

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            dp.Polygons.Remove(poi);
                            m_Urm.PopUndo();
                        }

                        #endregion

                        // Leaving the switch still runs the finally block, which clears the
                        // selection and updates the layer status.
                        break;

                    // Same flow as the floor case, using the slab-area form.
                    case SelectedModeEnum.SlabArea:
                        #region ｽﾗﾌﾞ範囲

                        if (m_FormSlabArea != null)
                        {
                            if (m_FormSlabArea.Check() == false)
                            {
                                MessageBox.Show("設定に不備があります。", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                dp.Polygons.Remove(poi);
                                return;
                            }

                            poi.Name = Fd.GetPolygonName(poi);
                            m_FormSlabArea.Polygon = poi;
                            poi = m_FormSlabArea.Object;
                            dp.Polygons[e.Index] = poi;

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                        {
                            dp.Polygons.Remove(poi);
                            m_Urm.PopUndo();
                        }

                        #endregion
                        break;

                    // A slab reference polygon is kept as drawn. Only the stale undo or redo stack
                    // is cleared.
                    case SelectedModeEnum.SlabBlockPolygon:
                        #region ｽﾗﾌﾞ参照区画(多角形)

                        dp.Polygons[e.Index] = poi;

                        if (m_Urm.AfterUndo)
                            m_Urm.ClearRedoStack();
                        else if (m_Urm.AfterRedo)
                            m_Urm.ClearUndoStack();

                        #endregion

                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                dp.ClearSelectedObject();
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Handles a click on one polygon. In property-edit mode it opens the floor or slab-area
        /// form for that polygon. In erase mode it asks for confirmation and deletes it along with
        /// its info strings.
        /// </summary>
        private void dp_PolygonSelected(object sender, ObjectSelectedEventArgs e)
        {
            try
            {
                PolygonObject poi = dp.Polygons[e.Index];
                DialogResult dr;

                // The switch is on the panel's own mode (dp.Mode), not on m_Mode. m_Mode is only
                // used inside to choose which property form to open.
                switch (dp.Mode)
                {
                    case ModeEnum.EditPolygonProperty:

                        // Modes other than Floor and SlabArea do nothing here, apart from the
                        // layer status refresh.
                        if (m_Mode == SelectedModeEnum.Floor)
                        {
                            dp.ClearSelectedPolygons(poi);

                            // The form is created only when it is missing or has been closed and
                            // disposed. An open form is reused, keeping its position.
                            if (m_FormFloor == null || m_FormFloor.IsDisposed)
                            {
                                m_FormFloor = new frmFloor(m_Fd, dp, this);
                                m_FormFloor.Owner = this;
                                // Places the form's top-left so its right edge meets dp's right
                                // edge, converted to screen coordinates. For example, dp.Left 10,
                                // dp.Width 800, form width 300 and dp.Top 40 give the client point
                                // (510, 40).
                                m_FormFloor.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormFloor.Width, dp.Top));
                                m_FormFloor.HideUpdateButton = false;
                            }

                            // The area is divided by 1,000,000 and formatted with two decimals.
                            // The closing parenthesis is part of the format string, so an area of
                            // 24,000,000 gives "1階床 (24.00 m2)".
                            string locationinfo = "1階床 (" + (poi.GetArea() / 1000000).ToString("0.00 m2)");
                            m_FormFloor.LocationInfo = locationinfo;

                            // Index is set before Object, so the form knows which slot in
                            // dp.Polygons the object came from.
                            m_FormFloor.Index = e.Index;
                            m_FormFloor.Object = poi;
                            m_FormFloor.Show();
                        }
                        else if (m_Mode == SelectedModeEnum.SlabArea)
                        {
                            dp.ClearSelectedPolygons(poi);

                            if (m_FormSlabArea == null || m_FormSlabArea.IsDisposed)
                            {
                                m_FormSlabArea = new frmSlabArea(m_Fd, dp, m_Slab, this);
                                m_FormSlabArea.Owner = this;
                                m_FormSlabArea.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormSlabArea.Width, dp.Top));
                                m_FormSlabArea.HideUpdateButton = false;
                            }

                            // Same label format as floors, with the slab prefix.
                            string locationinfo = "ｽﾗﾌﾞ (" + (poi.GetArea() / 1000000).ToString("0.00 m2)");
                            m_FormSlabArea.LocationInfo = locationinfo;

                            m_FormSlabArea.Index = e.Index;
                            m_FormSlabArea.Object = poi;
                            m_FormSlabArea.Show();
                        }

                        break;

                    // Nothing is deleted unless the user answers OK. Either way the selection is
                    // cleared afterwards.
                    case ModeEnum.ErasePolygon:

                        dr = MessageBox.Show("選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                        if (dr == DialogResult.OK)
                        {
                            // Here the undo entry is pushed with the panel itself, not a cloned
                            // polygon list, because the removal also touches strings through
                            // ErasePolygonInfoString.
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);

                            // Info strings are erased while poi still exists, before the polygon
                            // is removed from the list.
                            ErasePolygonInfoString(poi);

                            dp.Polygons.Remove(poi);

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }

                        // Runs whether the user confirmed or cancelled.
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
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Handles a click on a text string: edit it through a modal text dialog, add it to the
        /// copy buffer, or erase it. The dialog is disposed in finally, and the panel is repainted
        /// on every exit.
        /// </summary>
        private void dp_StringSelected(object sender, ObjectSelectedEventArgs e)
        {
            // Declared outside try so the finally block can dispose it even if an exception occurs
            // after creation.
            frmText ft = null;

            try
            {
                StringObject soi = dp.Strings[e.Index];

                switch (dp.Mode)
                {
                    case ModeEnum.EditText:
                        #region ﾃｷｽﾄ編集

                        // The dialog is loaded with the clicked string's text, font and angle, so
                        // editing starts from the current values.
                        ft = new frmText(0f);
                        ft.Text = Application.ProductName + "：ﾃｷｽﾄ入力";
                        ft.DrawingText = dp.Strings[e.Index].Text;
                        ft.DrawingFont = dp.Strings[e.Index].Font;
                        ft.DrawingAngle = dp.Strings[e.Index].Angle;

                        // Modal, so the code below runs only after the user closes the dialog.
                        ft.ShowDialog();

                        // Text that is empty or only whitespace counts as a cancel. The string is
                        // left unchanged and e.Cancel tells the panel the selection was not used.
                        if ((ft.Cancel == false) && ft.DrawingText.Trim() != string.Empty)
                        {
                            // The whole strings list is cloned and pushed before any field
                            // changes, so an undo restores all three values together.
                            UndoRedo ur = new UndoRedo(dp.Name, dp.Strings.Clone());
                            m_Urm.PushUndo(ur, null);

                            // Changes the existing StringObject in place at e.Index rather than
                            // replacing it.
                            dp.Strings[e.Index].Text = ft.DrawingText;
                            dp.Strings[e.Index].Font = ft.DrawingFont;
                            dp.Strings[e.Index].Angle = ft.DrawingAngle;

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                            e.Cancel = true;

                        #endregion
                        break;

                    // The clicked string is added to the panel's StringBuffer, and it gets no undo
                    // entry here.
                    case ModeEnum.StringCopy:

                        dp.StringBuffer.Add(soi);

                        break;

                    // Nothing is done in this handler for this mode.
                    case ModeEnum.StringCopyAll:

                        break;

                    // Removes the string by index after saving a clone of the list for undo.
                    case ModeEnum.EraseString:
                        #region 削除

                        // The snapshot is taken before Remove, so undoing brings back the list as
                        // it was, string included.
                        UndoRedo ur2 = new UndoRedo(dp.Name, dp.Strings.Clone());
                        m_Urm.PushUndo(ur2, null);

                        // Remove here takes the index, not the object.
                        dp.Strings.Remove(e.Index);

                        if (m_Urm.AfterUndo)
                            m_Urm.ClearRedoStack();
                        else if (m_Urm.AfterRedo)
                            m_Urm.ClearUndoStack();

                        #endregion
                        break;
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            finally
            {
                // Forms shown with ShowDialog are not disposed when they close, so the text dialog
                // is disposed here.
                if (ft != null)
                    ft.Dispose();

                dp.ClearSelectedObject();
                dp.Refresh();
            }
        }

        /// <summary>
        /// Handles a finished selection of one or more objects, chosen by dp.Mode. EditProperty
        /// opens the property form that matches the layer of the selection. MoveObject, CopyObject
        /// and Stretch ask for a displacement. Erase deletes the selection after confirmation.
        /// </summary>
        private void dp_ObjectSelected(object sender, ObjectSelectedEventArgs e)
        {
            frmDistance fd = null;
            frmAnchorBolt fa = null;
            // 0 is DialogResult.None, which is the value until a message box answers.
            DialogResult dr = 0;

            try
            {
                switch (dp.Mode)
                {
                    case ModeEnum.EditProperty:

                        // A non-empty message means the selection is not usable for property
                        // editing. It is shown, and the method returns without opening a form.
                        string mes = CheckSelectedObject();

                        if (mes != string.Empty)
                        {
                            MessageBox.Show(mes, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            return;
                        }

                        // The selection's layer name chooses the form. Column, Wall, Floor and
                        // AnchorBolt match any layer containing that name, while LineFooting and
                        // SlabArea must match exactly. The first branch that matches wins.
                        string layer = GetSelectedObjectLayer();

                        // Column forms take points. Wall and footing forms take lines, and floor
                        // and slab forms take polygons. The first selected item is the form's
                        // Object, and the whole list is its MultiObjects.
                        if (layer.IndexOf(LayerEnum.Column.ToString()) != -1)
                        {
                            if (m_FormColumn == null || m_FormColumn.IsDisposed)
                                m_FormColumn = new frmColumn(m_Fd, dp, this);

                            m_FormColumn.Owner = this;
                            m_FormColumn.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormColumn.Width, dp.Top));
                            m_FormColumn.IsMulti = true;
                            m_FormColumn.Object = dp.SelectedPoints[0];
                            m_FormColumn.MultiObjects = dp.SelectedPoints;

                            CloseForms(m_FormColumn);
                            m_FormColumn.Show();
                        }
                        else if (layer.IndexOf(LayerEnum.Wall.ToString()) != -1)
                        {
                            // Projects whose Structure is not that literal get frmWall. Projects
                            // with that Structure get frmWall4Go.
                            if (m_Fd.Structure != "ｽﾊﾟﾝ表使用")
                            {
                                if (m_FormWall == null || m_FormWall.IsDisposed)
                                    m_FormWall = new frmWall(m_Fd, dp, this);

                                m_FormWall.Owner = this;
                                m_FormWall.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormWall.Width, dp.Top));
                                m_FormWall.IsMulti = true;
                                m_FormWall.Object = dp.SelectedLines[0];
                                m_FormWall.MultiObjects = dp.SelectedLines;

                                CloseForms(m_FormWall);
                                m_FormWall.Show();
                            }
                            else
                            {
                                if (m_FormWall4Go == null || m_FormWall4Go.IsDisposed)
                                    m_FormWall4Go = new frmWall4Go(m_Fd, dp, this);

                                m_FormWall4Go.Owner = this;
                                m_FormWall4Go.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormWall4Go.Width, dp.Top));
                                m_FormWall4Go.IsMulti = true;
                                m_FormWall4Go.Object = dp.SelectedLines[0];
                                m_FormWall4Go.MultiObjects = dp.SelectedLines;

                                CloseForms(m_FormWall4Go);
                                m_FormWall4Go.Show();
                            }
                        }
                        else if (layer == LayerEnum.LineFooting.ToString())
                        {
                            // The footing form takes lines through LObject and MultiLObjects
                            // instead of Object and MultiObjects.
                            if (m_FormFooting == null || m_FormFooting.IsDisposed)
                                m_FormFooting = new frmFooting(m_Fd, dp, m_Fg, this);

                            m_FormFooting.Owner = this;
                            m_FormFooting.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormFooting.Width, dp.Top));
                            m_FormFooting.IsMulti = true;
                            m_FormFooting.LObject = dp.SelectedLines[0];
                            m_FormFooting.MultiLObjects = dp.SelectedLines;

                            CloseForms(m_FormFooting);
                            m_FormFooting.Show();
                        }
                        else if (layer.IndexOf(LayerEnum.Floor.ToString()) != -1)
                        {
                            if (m_FormFloor == null || m_FormFloor.IsDisposed)
                                m_FormFloor = new frmFloor(m_Fd, dp, this);

                            m_FormFloor.Owner = this;
                            m_FormFloor.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormFloor.Width, dp.Top));
                            m_FormFloor.IsMulti = true;
                            m_FormFloor.Object = dp.SelectedPolygons[0];
                            m_FormFloor.MultiObjects = dp.SelectedPolygons;

                            CloseForms(m_FormFloor);
                            m_FormFloor.Show();
                        }
                        else if (layer == LayerEnum.SlabArea.ToString())
                        {
                            if (m_FormSlabArea == null || m_FormSlabArea.IsDisposed)
                                m_FormSlabArea = new frmSlabArea(m_Fd, dp, m_Slab, this);

                            m_FormSlabArea.Owner = this;
                            m_FormSlabArea.Location = PointToScreen(new System.Drawing.Point(dp.Left + dp.Width - m_FormSlabArea.Width, dp.Top));
                            m_FormSlabArea.IsMulti = true;
                            m_FormSlabArea.Object = dp.SelectedPolygons[0];
                            m_FormSlabArea.MultiObjects = dp.SelectedPolygons;

                            CloseForms(m_FormSlabArea);
                            m_FormSlabArea.Show();
                        }
                        else if (layer.IndexOf(LayerEnum.AnchorBolt.ToString()) != -1)
                        {
                            // Anchor bolts use a modal dialog. It is created each time and
                            // disposed in finally, unlike the other property forms, which stay
                            // open.
                            fa = new frmAnchorBolt(m_Fd);
                            {
                                fa.LocationVisible = false;
                                fa.Object = dp.SelectedPoints[0];
                                fa.ShowDialog();

                                // On OK, every selected point is passed through the dialog with
                                // IsMulti set, and the object it returns replaces the original.
                                if (fa.Cancel == false)
                                {
                                    // For example, with three selected points, each is looked up
                                    // in dp.Points and replaced at its index.
                                    for (int i = 0; i < dp.SelectedPoints.Count; i++)
                                    {
                                        PointObject poi2 = dp.SelectedPoints[i];
                                        // IndexOf returns -1 for a point that is not in dp.Points,
                                        // and that point is skipped at the write-back.
                                        int index = dp.Points.IndexOf(poi2);

                                        // IsMulti is set on each pass after the first dialog has
                                        // closed, so the single-object display above runs without
                                        // it.
                                        fa.IsMulti = true;
                                        fa.Object = poi2;
                                        poi2 = fa.Object;

                                        // Only points still found in dp.Points are replaced.
                                        if (index != -1)
                                            dp.Points[index] = poi2;
                                    }
                                }
                            }

                            dp.ClearSelectedObject();
                        }

                        break;

                    // The user is warned that hidden objects stay in place. Cancel returns at
                    // once, with no undo entry and no move.
                    case ModeEnum.MoveObject:

                        dr = MessageBox.Show("非表示のｵﾌﾞｼﾞｪｸﾄは移動されません。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                        // This return skips the ClearSelectedObject below. The finally block still
                        // clears stretch points and updates the layer status.
                        if (dr == DialogResult.Cancel)
                            return;

                        fd = new frmDistance();
                        fd.Text = Application.ProductName + "－移動";
                        fd.Prompt = "移動距離を入力して下さい。";
                        fd.ShowBaseLineName = false;
                        fd.X = m_PrevX;
                        fd.Y = m_PrevY;
                        fd.ShowDialog();

                        if (fd.Cancel == false)
                        {
                            float mx = fd.X;
                            float my = fd.Y;

                            // A zero displacement leaves early, before an undo entry is pushed, so
                            // no empty step is recorded.
                            if (mx == 0 && my == 0)
                                return;

                            // Pushed before MoveSelectedObjects, so the entry reflects the
                            // positions before the move.
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);

                            // Names and coordinate info can depend on position, so both are
                            // refreshed after the move.
                            dp.MoveSelectedObjects(mx, my);

                            UpdateObjectName();
                            UpdateCoordinatesInfo(mx, my);

                            // The last displacement used becomes the default in the next move,
                            // copy or stretch dialog.
                            m_PrevX = mx;
                            m_PrevY = my;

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

                    // Same dialog as the move case, but no hidden-object warning is given, and
                    // cancelling does not set e.Cancel.
                    case ModeEnum.CopyObject:

                        fd = new frmDistance();
                        fd.Text = Application.ProductName + "－複写";
                        fd.Prompt = "複写距離を入力して下さい。";
                        fd.ShowBaseLineName = false;
                        fd.X = m_PrevX;
                        fd.Y = m_PrevY;
                        fd.ShowDialog();

                        if (fd.Cancel == false)
                        {
                            float mx = fd.X;
                            float my = fd.Y;

                            if (mx == 0 && my == 0)
                                return;

                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);

                            // The new copies are returned as a list. Each one is then renamed and
                            // has its coordinate info updated for the offset.
                            List<object> list = dp.CopySelectedObjects(mx, my);

                            // Only the copies are processed. The original objects keep their
                            // names.
                            for (int i = 0; i < list.Count; i++)
                            {
                                UpdateObjectName(list[i]);
                                UpdateCoordinatesInfo(list[i], mx, my);
                            }

                            m_PrevX = mx;
                            m_PrevY = my;

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }

                        dp.ClearSelectedObject();
                        break;


                    // Deletes every selected object after confirmation. The undo entry is taken
                    // from the panel before removal.
                    case ModeEnum.Erase:

                        dr = MessageBox.Show("選択したｵﾌﾞｼﾞｪｸﾄを削除します。よろしいですか？", Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);

                        if (dr == DialogResult.OK)
                        {
                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);

                            // The selection is removed as a whole, so one undo step restores all
                            // of it.
                            dp.RemoveSelectedObject();

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }

                        dp.ClearSelectedObject();

                        break;

                    // Stretch moves the stretch points by the given offset and returns the objects
                    // it changed, which are then renamed by layer.
                    case ModeEnum.Stretch:

                        fd = new frmDistance();
                        fd.Text = Application.ProductName + "－ｽﾄﾚｯﾁ";
                        fd.Prompt = "ｽﾄﾚｯﾁ距離を入力して下さい。";
                        fd.ShowBaseLineName = false;
                        fd.X = m_PrevX;
                        fd.Y = m_PrevY;
                        fd.ShowDialog();

                        if (fd.Cancel == false)
                        {
                            float mx = fd.X;
                            float my = fd.Y;

                            if (mx == 0 && my == 0)
                                return;

                            UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                            m_Urm.PushUndo(ur, dp);

                            // al can hold points, lines and polygons. Each item is tested with as,
                            // and the first type that matches decides the branch.
                            ArrayList al = dp.Stretch(mx, my, false);

                            m_PrevX = mx;
                            m_PrevY = my;

                            // A new name is computed only for the layers listed in each branch. An
                            // empty name means the object keeps its current name and its strings.
                            for (int i = 0; i < al.Count; i++)
                            {
                                PointObject poi = al[i] as PointObject;
                                LineObject loi = al[i] as LineObject;
                                PolygonObject doi = al[i] as PolygonObject;

                                // Column and point-footing points are renamed from their new
                                // position.
                                if (poi != null)
                                {
                                    string nm = string.Empty;

                                    if (poi.Layer.IndexOf(LayerEnum.Column.ToString()) != -1)
                                        nm = Fd.GetPointName(poi);
                                    else if (poi.Layer == LayerEnum.PointFooting.ToString())
                                        nm = Fd.GetPointName(poi);

                                    if (nm != string.Empty)
                                    {
                                        // Strings are found by the old name before poi.Name
                                        // changes. Renaming first would find nothing, and the
                                        // labels would keep pointing at the old name.
                                        Strings ss = dp.Strings.SearchByTag(poi.Name);

                                        for (int j = 0; j < ss.Count; j++)
                                        {
                                            ss[j].Tag = nm;
                                        }

                                        // The name is changed after the tagged strings have been
                                        // retagged.
                                        poi.Name = nm;
                                    }
                                }
                                else if (loi != null)
                                {
                                    string nm = string.Empty;

                                    if (loi.Layer.IndexOf(LayerEnum.Wall.ToString()) != -1)
                                        nm = Fd.GetLineName(loi);
                                    else if (loi.Layer.IndexOf(LayerEnum.Lintel.ToString()) != -1)
                                        nm = Fd.GetLineName(loi);
                                    else if (loi.Layer == LayerEnum.LineFooting.ToString())
                                        nm = Fd.GetLineName(loi);

                                    if (nm != string.Empty)
                                    {
                                        // Wall, lintel and line-footing labels are retagged the
                                        // same way: searched by the old name, then set to the new
                                        // one.
                                        Strings ss = dp.Strings.SearchByTag(loi.Name);

                                        for (int j = 0; j < ss.Count; j++)
                                        {
                                            ss[j].Tag = nm;
                                        }

                                        loi.Name = nm;
                                    }
                                }
                                else if (doi != null)
                                {
                                    string nm = string.Empty;

                                    if (doi.Layer.IndexOf(LayerEnum.Floor.ToString()) != -1)
                                        nm = Fd.GetPolygonName(doi);
                                    else if (doi.Layer == LayerEnum.SlabArea.ToString())
                                        nm = Fd.GetPolygonName(doi);

                                    if (nm != string.Empty)
                                    {
                                        // Floor and slab-area polygons follow the same order:
                                        // retag, then rename.
                                        Strings ss = dp.Strings.SearchByTag(doi.Name);

                                        for (int j = 0; j < ss.Count; j++)
                                        {
                                            ss[j].Tag = nm;
                                        }

                                        doi.Name = nm;
                                    }
                                }
                            }

                            if (m_Urm.AfterUndo)
                                m_Urm.ClearRedoStack();
                            else if (m_Urm.AfterRedo)
                                m_Urm.ClearUndoStack();
                        }
                        else
                            e.Cancel = true;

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
                // Dialogs shown with ShowDialog are not disposed on close, so both are disposed
                // here on every exit.
                if (fd != null)
                    fd.Dispose();

                if (fa != null)
                    fa.Dispose();

                // Stretch points are cleared after every selection event, whatever the mode, so
                // they never carry over to the next command.
                dp.ClearStretchPoints();
                SetLayerStatus();
            }
        }

        /// <summary>
        /// Pushes a clone of the point list before the panel adds a point, so undo can restore the
        /// earlier list.
        /// </summary>
        private void dp_PointsBeforeAdd(object sender, EventArgs e)
        {
            UndoRedo ur = new UndoRedo(dp.Name, dp.Points.Clone());
            m_Urm.PushUndo(ur, null);
        }

        /// <summary>
        /// DrawingPanel.LinesListBeforeAddｲﾍﾞﾝﾄ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dp_LinesBeforeAdd(object sender, EventArgs e)
        {
            // In anchor-bolt mode the entry is pushed with the panel itself rather than a cloned
            // line list. Other modes clone only dp.Lines.
            if (m_Mode == SelectedModeEnum.AnchorBolt)
            {
                UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                m_Urm.PushUndo(ur, dp);
            }
            else
            {
                UndoRedo ur = new UndoRedo(dp.Name, dp.Lines.Clone());
                m_Urm.PushUndo(ur, null);
            }
        }



        /// <summary>
        /// Fires before a rectangle is added. In these three modes dp_RectangleDrawn swaps the
        /// rectangle for a polygon, so a clone of Rectangles alone would not cover the polygon list
        /// it changes. The panel itself is pushed instead.
        /// </summary>
        private void dp_RectanglesBeforeAdd(object sender, EventArgs e)
        {
            // If a drawn rectangle is later rejected, this is the entry that dp_RectangleDrawn
            // pops.
            if (m_Mode == SelectedModeEnum.Floor || m_Mode == SelectedModeEnum.SlabArea || m_Mode == SelectedModeEnum.SlabBlockRectangle)
            {
                UndoRedo ur = new UndoRedo(dp.Name, "FileName");
                m_Urm.PushUndo(ur, dp);
            }
            else
            {
                UndoRedo ur = new UndoRedo(dp.Name, dp.Rectangles.Clone());
                m_Urm.PushUndo(ur, null);
            }
        }

        /// <summary>
        /// DrawingPanel.PolygonsListBeforeAddｲﾍﾞﾝﾄ処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dp_PolygonsBeforeAdd(object sender, EventArgs e)
        {
            // Pushes a clone of dp.Polygons before a polygon is added. dp_PolygonDrawn pops this
            // entry when it discards the polygon.
            UndoRedo ur = new UndoRedo(dp.Name, dp.Polygons.Clone());
            m_Urm.PushUndo(ur, null);
        }

        /// <summary>
        /// Pushes a clone of dp.Strings before a string is added, matching the snapshot taken in
        /// the edit and erase paths of dp_StringSelected.
        /// </summary>
        private void dp_StringsBeforeAdd(object sender, EventArgs e)
        {
            UndoRedo ur = new UndoRedo(dp.Name, dp.Strings.Clone());
            m_Urm.PushUndo(ur, null);
        }

        #endregion
    }
}
