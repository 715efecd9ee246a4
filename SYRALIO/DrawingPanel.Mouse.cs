/*
 * Turns mouse input into drawing, measuring, selection and editing actions according to the
 * current mode. The mouse handlers only track the left button and a 3-pixel drag threshold, then
 * pass drawing coordinates to PointClick or AreaDrag, which are public and can also be called
 * directly. Multi-click operations collect points in m_PointBuffer. The two-click move or copy
 * keeps its first choice in m_Pending, and the two-line measurement keeps it in m_MeasureLine,
 * until ClearPointBuffer resets all three. Clicks are snapped when placing new geometry, while
 * picking existing objects uses the raw point with PickPixels converted to drawing units through
 * ViewScale.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SYRALIO
{
	public partial class DrawingPanel
	{
		/// <summary>クリックをオブジェクトに合わせる距離、選択の距離(ピクセル)</summary>
		private const float PickPixels = 8f;

		/// <summary>
		/// Points given so far for the current multi-click operation; ClearPointBuffer empties it.
		/// </summary>
		private readonly List<PointF> m_PointBuffer = new List<PointF>();
		private Point m_DownPixel;
		private Point m_CursorPixel;
		private bool m_LeftDown = false;
		private bool m_Dragging = false;
		/// <summary>
		/// The object chosen by the first click of a two-click move or copy. m_PendingBase is the
		/// drawing point the displacement is measured from.
		/// </summary>
		private DrawingObject m_Pending = null;
		private PointF m_PendingBase;

		#region マウス

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown(e);
			if (e.Button != MouseButtons.Left) return;
			m_LeftDown = true;
			m_Dragging = false;
			m_DownPixel = e.Location;
			m_CursorPixel = e.Location;
		}

		protected override void OnMouseMove(MouseEventArgs e)
		{
			base.OnMouseMove(e);
			m_CursorPixel = e.Location;
			if (m_LeftDown && !m_Dragging)
				m_Dragging = Math.Abs(e.X - m_DownPixel.X) > 3 || Math.Abs(e.Y - m_DownPixel.Y) > 3;
			if (m_LeftDown && m_Dragging)
			{
				if (m_Mode == ModeEnum.Pan && !AreaZoom)
				{
					// The Y difference is taken the other way round from X, and dividing by
					// ViewScale turns pixels into drawing units: a 20-pixel move at ViewScale 4
					// shifts by 5. Resetting m_DownPixel makes each move event shift only by its
					// own delta.
					Shift((e.X - m_DownPixel.X) / ViewScale, (m_DownPixel.Y - e.Y) / ViewScale);
					m_DownPixel = e.Location;
				}
				else RectRubberBand.Show(m_DownPixel, e.Location);
			}
			else if (m_PointBuffer.Count > 0) Invalidate();
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left && m_LeftDown)
			{
				m_LeftDown = false;
				RectRubberBand.Erase();
				// A release without a drag is a click at the release point. A drag in pan mode was
				// already applied during the moves, so it triggers nothing here.
				if (!m_Dragging) PointClick(ToWcs(e.X, e.Y));
				else if (m_Mode != ModeEnum.Pan || AreaZoom) AreaDrag(ToWcs(m_DownPixel.X, m_DownPixel.Y), ToWcs(e.X, e.Y));
			}
			base.OnMouseUp(e);
		}

		protected override void OnMouseDoubleClick(MouseEventArgs e)
		{
			base.OnMouseDoubleClick(e);
			// ダブルクリックの2回目のボタンアップはクリックとして扱わない。多角形と面積計測はここで閉じる
			m_LeftDown = false;
			RectRubberBand.Erase();
			if ((m_Mode == ModeEnum.FormatInputMode || m_Mode == ModeEnum.面積計測) && m_PointBuffer.Count >= 3) FinishPolygon();
		}

		#endregion

		#region 指示(マウスとテストの入口)

		/// <summary>
		/// 図面座標 p をクリックしたときの動作をする
		/// </summary>
		public void PointClick(PointF p)
		{
			// While area zoom is armed, clicks do nothing; the zoom itself is done by AreaDrag.
			if (AreaZoom) return;
			// The snapped point sp is used where a new position is placed. The raw point p is used
			// to pick existing objects.
			PointF sp = Snap(p);
			switch (m_Mode)
			{
				case ModeEnum.VentHoleIsertMode:
					PointsBeforeAdd?.Invoke(this, EventArgs.Empty);
					m_Points.Add(sp, string.Empty, m_Points.Shape, m_Points.Size, m_Points.Color, m_Points.Width, m_Points.Style, m_Points.Layer);
					PointDrawn?.Invoke(this, new ObjectDrawnEventArgs(m_Points.Count - 1));
					break;
				case ModeEnum.LinearInsertMode2:
				case ModeEnum.LineSelectMode1:
				case ModeEnum.SlabBlockRectangleInsertMode:
				case ModeEnum.二点間距離計測:
					AddVertex(sp);
					// Once two points are collected, the object or measurement is finished and the
					// buffer is cleared.
					if (m_PointBuffer.Count == 2) FinishTwoPoints(m_PointBuffer[0], m_PointBuffer[1]);
					break;
				case ModeEnum.LinearInsertMode4:
					ClearPointBuffer();
					LineStartPointed?.Invoke(this, new VertexPointedEventArgs(sp));
					break;
				case ModeEnum.FormatInputMode:
				case ModeEnum.面積計測:
					// A click within the pick distance of the first vertex closes the shape once
					// there are at least three vertices. At ViewScale 2 that distance is 8 / 2 = 4
					// drawing units.
					if (m_PointBuffer.Count >= 3 && GetDistanceFromPtoP(sp, m_PointBuffer[0]) <= PickPixels / ViewScale) FinishPolygon();
					else AddVertex(sp);
					break;
				case ModeEnum.TextInsertMode:
					// New text is placed on the string collection's current Layer.
					PlaceStrings(sp, m_Strings.Layer);
					break;
				case ModeEnum.StringCopy:
					// With strings in the buffer, a click places them on their own layers;
					// otherwise it picks a string.
					if (m_StringBuffer.Count > 0) PlaceStrings(sp, null);
					else Pick(PickString(p), m_Strings, m_SelectedStrings, StringSelected);
					break;
				case ModeEnum.EditText:
				case ModeEnum.StringCopyAll:
				case ModeEnum.EraseString:
					Pick(PickString(p), m_Strings, m_SelectedStrings, StringSelected);
					break;
				case ModeEnum.DrawSelectPoint:
				case ModeEnum.DrawMovePoint:
				case ModeEnum.DrawCopyPoint:
				case ModeEnum.DrawErasePoint:
					Pick(PickPoint(p), m_Points, m_SelectedPoints, PointSelected);
					break;
				case ModeEnum.DrawSelectLine:
				case ModeEnum.DrawMoveLine:
				case ModeEnum.DrawCopyLine:
				case ModeEnum.DrawEraseLine:
					Pick(PickLine(m_Lines, p, true), m_Lines, m_SelectedLines, LineSelected);
					break;
				case ModeEnum.Click:
					// Base lines are picked into the same m_SelectedLines list as ordinary lines.
					Pick(PickLine(m_BaseLines, p, true), m_BaseLines, m_SelectedLines, BaseLineSelected);
					break;
				case ModeEnum.EditPolygonProperty:
				case ModeEnum.ErasePolygon:
					Pick(PickPolygon(p), m_Polygons, m_SelectedPolygons, PolygonSelected);
					break;
				case ModeEnum.Move:
				case ModeEnum.Copy:
				case ModeEnum.Erase:
				case ModeEnum.SelectArea:
					ClickSelect(p);
					break;
				case ModeEnum.ColumnPMoveMode:
				case ModeEnum.PCopy:
				case ModeEnum.FootingPMoveMode:
				case ModeEnum.PNCopy:
				case ModeEnum.TextMoveMode:
					MoveOrCopyByPoints(p, sp);
					break;
				case ModeEnum.二線間距離計測:
				case ModeEnum.二線間角度計測:
					MeasureLines(p);
					break;
			}
			Invalidate();
		}

		/// <summary>
		/// 図面座標 p1 から p2 までドラッグしたときの動作をする(範囲拡大、範囲選択、ストレッチ、矩形)
		/// </summary>
		public void AreaDrag(PointF p1, PointF p2)
		{
			// The rectangle is normalised, so the drag can go in any direction.
			RectangleF r = RectangleF.FromLTRB(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y), Math.Max(p1.X, p2.X), Math.Max(p1.Y, p2.Y));
			if (AreaZoom)
			{
				// The corners are converted back to pixels for ZoomToRectangle, and area zoom
				// turns itself off after one use.
				PointF a = ToPixel(p1), b = ToPixel(p2);
				ZoomToRectangle(Rectangle.Round(RectangleF.FromLTRB(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y), Math.Max(a.X, b.X), Math.Max(a.Y, b.Y))));
				AreaZoom = false;
				return;
			}
			switch (m_Mode)
			{
				case ModeEnum.Move:
				case ModeEnum.Copy:
				case ModeEnum.Erase:
				case ModeEnum.SelectArea:
					ClearSelectedObject();
					SelectByArea(r);
					RaiseObjectSelected();
					break;
				case ModeEnum.Stretch:
					ClearSelectedObject();
					// The area is recorded so that a later Stretch call moves only the vertices
					// inside it.
					m_StretchArea = r;
					SelectByVertex(r);
					RaiseObjectSelected();
					break;
				case ModeEnum.SlabBlockRectangleInsertMode:
					ClearPointBuffer();
					// A drag in this mode builds the rectangle straight from the snapped press and
					// release points and discards any point already clicked.
					FinishTwoPoints(Snap(p1), Snap(p2));
					break;
				default:
					// Other modes treat a drag as a click at the release point.
					PointClick(p2);
					break;
			}
			Invalidate();
		}

		/// <summary>
		/// 指示途中の点(作図、計測、移動の基準)を破棄する
		/// </summary>
		public void ClearPointBuffer()
		{
			m_PointBuffer.Clear();
			// This also ends any pending two-click move or copy and any half-finished two-line
			// measurement.
			m_Pending = null;
			m_MeasureLine = null;
			Invalidate();
		}

		private void AddVertex(PointF p)
		{
			// Adding stops at MaxVertex points, and a point equal to the last one is ignored, so
			// clicking the same snapped spot twice adds only one vertex.
			if (m_PointBuffer.Count < MaxVertex && (m_PointBuffer.Count == 0 || m_PointBuffer[m_PointBuffer.Count - 1] != p)) m_PointBuffer.Add(p);
		}

		/// <summary>
		/// 2点の指示が揃った(線、基準線、矩形、2点間距離)
		/// </summary>
		private void FinishTwoPoints(PointF p1, PointF p2)
		{
			// The buffer is cleared before any check, so even a rejected pair leaves the next
			// operation starting afresh.
			ClearPointBuffer();
			// Two identical points create nothing and raise no event.
			if (p1.Equals(p2)) return;
			switch (m_Mode)
			{
				case ModeEnum.LinearInsertMode2:
					LinesBeforeAdd?.Invoke(this, EventArgs.Empty);
					m_Lines.Add(p1, p2);
					LineDrawn?.Invoke(this, new ObjectDrawnEventArgs(m_Lines.Count - 1));
					break;
				case ModeEnum.LineSelectMode1:
					m_BaseLines.Add(p1, p2);
					BaseLineDrawn?.Invoke(this, new ObjectDrawnEventArgs(m_BaseLines.Count - 1));
					break;
				case ModeEnum.SlabBlockRectangleInsertMode:
					// A rectangle with zero width or height is not added.
					if (p1.X == p2.X || p1.Y == p2.Y) return;
					RectanglesBeforeAdd?.Invoke(this, EventArgs.Empty);
					// The corner with the smaller X and Y is used: points (5, 1) and (2, 4) give
					// corner (2, 1) and size 3 × 3.
					RectangleObject ro = new RectangleObject(new PointF(Math.Min(p1.X, p2.X), Math.Min(p1.Y, p2.Y)), new SizeF(Math.Abs(p2.X - p1.X), Math.Abs(p2.Y - p1.Y)),
						string.Empty, m_Rectangles.Color, m_Rectangles.Width, m_Rectangles.Style, m_Rectangles.Layer);
					ro.ShowCrossLine = m_Rectangles.ShowCrossLine;
					ro.CrossColor = m_Rectangles.CrossColor;
					ro.CrossWidth = m_Rectangles.CrossWidth;
					ro.CrossStyle = m_Rectangles.CrossStyle;
					m_Rectangles.Add(ro);
					RectangleDrawn?.Invoke(this, new ObjectDrawnEventArgs(m_Rectangles.Count - 1));
					break;
				case ModeEnum.二点間距離計測:
					FinishMeasuring?.Invoke(this, new FinishMeasuringEventArgs(GetDistanceFromPtoP(p1, p2)));
					break;
			}
		}

		/// <summary>
		/// 多角形の頂点が揃った(多角形、面積計測)
		/// </summary>
		private void FinishPolygon()
		{
			// The points are copied out before ClearPointBuffer empties the list.
			PointF[] pts = m_PointBuffer.ToArray();
			ClearPointBuffer();
			if (m_Mode == ModeEnum.面積計測)
			{
				float a = 0f;
				for (int i = 0; i < pts.Length; i++)
				{
					PointF q = pts[(i + 1) % pts.Length];
					// This is the shoelace sum. For the square (0,0), (2,0), (2,2), (0,2) the
					// terms are 0, 4, 4 and 0, giving 8 and an area of 4. Abs makes the result
					// independent of the click direction.
					a += pts[i].X * q.Y - q.X * pts[i].Y;
				}
				FinishMeasuring?.Invoke(this, new FinishMeasuringEventArgs(Math.Abs(a) / 2f));
				return;
			}
			PolygonsBeforeAdd?.Invoke(this, EventArgs.Empty);
			PolygonObject po = new PolygonObject(pts, string.Empty, m_Polygons.Color, m_Polygons.Width, m_Polygons.Style, m_Polygons.Layer);
			po.ShowCrossLine = m_Polygons.ShowCrossLine;
			po.CrossColor = m_Polygons.CrossColor;
			po.CrossWidth = m_Polygons.CrossWidth;
			po.CrossStyle = m_Polygons.CrossStyle;
			m_Polygons.Add(po);
			PolygonDrawn?.Invoke(this, new ObjectDrawnEventArgs(m_Polygons.Count - 1));
		}

		/// <summary>
		/// StringBufferの文字列をpに配置する。layerがnullなら元の文字列のレイヤ
		/// </summary>
		private void PlaceStrings(PointF p, string layer)
		{
			if (m_StringBuffer.Count == 0) return;
			StringsBeforeAdd?.Invoke(this, EventArgs.Empty);
			foreach (StringObject s in m_StringBuffer)
				m_Strings.Add(new StringObject(s.Text, p, s.Angle, s.Font, s.Color, layer ?? s.Layer));
			// With the buffer empty, the next click in StringCopy picks a string again.
			m_StringBuffer.Clear();
		}

		/// <summary>
		/// 1つ目のクリックで対象を選び、2つ目のクリックまでの距離だけ移動または複写する
		/// (点は点自身の位置が基準)
		/// </summary>
		private void MoveOrCopyByPoints(PointF p, PointF sp)
		{
			if (m_Pending == null)
			{
				int i;
				switch (m_Mode)
				{
					case ModeEnum.ColumnPMoveMode:
					case ModeEnum.PCopy:
						i = PickPoint(p);
						if (i < 0) return;
						m_Pending = m_Points[i];
						// For points the base is the point's own position, so the second snapped
						// click becomes the point's new position. For strings and lines the base
						// is the snapped first click.
						m_PendingBase = m_Points[i].Point;
						m_SelectedPoints.Add(m_Points[i]);
						break;
					case ModeEnum.TextMoveMode:
						i = PickString(p);
						if (i < 0) return;
						m_Pending = m_Strings[i];
						m_PendingBase = sp;
						m_SelectedStrings.Add(m_Strings[i]);
						break;
					default:
						i = PickLine(m_Lines, p, true);
						if (i < 0) return;
						m_Pending = m_Lines[i];
						m_PendingBase = sp;
						m_SelectedLines.Add(m_Lines[i]);
						break;
				}
				// The base also goes into m_PointBuffer, which makes OnMouseMove repaint while the
				// cursor moves.
				m_PointBuffer.Add(m_PendingBase);
				return;
			}
			DrawingObject obj = m_Pending;
			// The offset is computed and the object is kept before ClearPointBuffer resets
			// m_Pending.
			float dx = sp.X - m_PendingBase.X, dy = sp.Y - m_PendingBase.Y;
			ClearPointBuffer();
			ClearSelectedObject();
			// A second click on the base point ends the operation without changing anything.
			if (dx == 0f && dy == 0f) return;
			switch (m_Mode)
			{
				case ModeEnum.ColumnPMoveMode:
					obj.Move(dx, dy);
					PointMoved?.Invoke(this, new ObjectMovedEventArgs(m_Points.IndexOf((PointObject)obj)));
					break;
				case ModeEnum.PCopy:
					PointsBeforeAdd?.Invoke(this, EventArgs.Empty);
					m_Points.Copy((PointObject)obj, dx, dy);
					PointCopied?.Invoke(this, new ObjectCopiedEventArgs(m_Points.Count - 1));
					break;
				case ModeEnum.FootingPMoveMode:
					obj.Move(dx, dy);
					LineMoved?.Invoke(this, new ObjectMovedEventArgs(m_Lines.IndexOf((LineObject)obj)));
					break;
				case ModeEnum.PNCopy:
					LinesBeforeAdd?.Invoke(this, EventArgs.Empty);
					m_Lines.Copy((LineObject)obj, dx, dy);
					LineCopied?.Invoke(this, new ObjectCopiedEventArgs(m_Lines.Count - 1));
					break;
				// TextMoveMode ends up here and only moves the string, without raising an event.
				default:
					obj.Move(dx, dy);
					break;
			}
		}

		#endregion

		#region 計測

		private LineObject m_MeasureLine = null;

		/// <summary>
		/// 2線を選んで距離(平行でなければ -1)または角度(0～90度)を計測する
		/// </summary>
		private void MeasureLines(PointF p)
		{
			LineObject line = null;
			// Visible lines are picked whether or not they are enabled, ordinary lines first and
			// then base lines.
			int i = PickLine(m_Lines, p, false);
			if (i >= 0) line = m_Lines[i];
			else if ((i = PickLine(m_BaseLines, p, false)) >= 0) line = m_BaseLines[i];
			if (line == null) return;
			if (m_MeasureLine == null)
			{
				// The first line is stored and highlighted; the second pick completes the
				// measurement.
				m_MeasureLine = line;
				m_SelectedLines.Add(line);
				return;
			}
			LineObject l1 = m_MeasureLine;
			// ClearPointBuffer also resets m_MeasureLine, so the next pick starts a new
			// measurement.
			ClearPointBuffer();
			m_SelectedLines.Clear();
			double a1 = Math.Atan2(l1.Ey - l1.Sy, l1.Ex - l1.Sx), a2 = Math.Atan2(line.Ey - line.Sy, line.Ex - line.Sx);
			// The direction difference is folded into 0 to 90 degrees. Directions of 0 and 170
			// degrees give 170, which is reported as 10. Opposite directions give 0, so such lines
			// count as parallel.
			double deg = Math.Abs(a1 - a2) * 180.0 / Math.PI % 180.0;
			if (deg > 90.0) deg = 180.0 - deg;
			float result;
			// For the distance mode, lines that differ by more than 0.01 degrees give -1.
			if (m_Mode == ModeEnum.二線間角度計測) result = (float)deg;
			else if (deg > 0.01) result = -1f;
			else
			{
				// 平行: 2本目の始点から1本目を延長した直線までの距離
				float len = l1.GetLength();
				// The cross product divided by the length of the first line gives the
				// perpendicular distance. With a first line from (0,0) to (10,0) and a second line
				// starting at (3,5), this is |10·5 − 0·3| / 10 = 5.
				result = Math.Abs((l1.Ex - l1.Sx) * (line.Sy - l1.Sy) - (l1.Ey - l1.Sy) * (line.Sx - l1.Sx)) / len;
			}
			FinishMeasuring?.Invoke(this, new FinishMeasuringEventArgs(result));
		}

		#endregion

		#region スナップ、選択

		/// <summary>
		/// 基準線どうしの隣り合う交点の間を等分した点にスナップする分割数(1なら交点、分割点にはスナップしない)
		/// </summary>
		public int SnapDivision { get; set; } = 1;

		/// <summary>
		/// SnapLineEnd, SnapPointObject, SnapDivision が有効なら、近くの線の端点、点オブジェクトの座標、
		/// 基準線の交点と分割点を返す。なければ IsSnapFree でない限り一番近いグリッド点
		/// </summary>
		private PointF Snap(PointF p)
		{
			// A candidate replaces the result only within the pick distance, and the <= in SnapTo
			// lets a later candidate at equal distance win.
			float best = PickPixels / ViewScale;
			// In the grid fallback, with XPitch 0.5, X 1.3 becomes round(2.6) × 0.5 = 1.5. This
			// fallback is used even when it lies farther than the pick distance.
			PointF result = IsSnapFree ? p : new PointF((float)Math.Round(p.X / XPitch) * XPitch, (float)Math.Round(p.Y / YPitch) * YPitch);
			foreach (Lines lines in new Lines[] { m_Lines, m_BaseLines })
				foreach (LineObject l in lines)
				{
					if (!lines.IsVisible(l)) continue;
					if (SnapLineEnd)
					{
						SnapTo(p, l.Start, ref best, ref result);
						SnapTo(p, l.End, ref best, ref result);
					}
					// Crossings and division points are computed only for base lines, and only
					// when SnapDivision is 2 or more.
					if (lines != m_BaseLines || SnapDivision < 2) continue;
					// 基準線上の交点を始点から順に並べ、交点と隣り合う交点の間の分割点
					List<PointF> cs = new List<PointF>();
					foreach (LineObject m in lines)
					{
						if (m == l || !lines.IsVisible(m)) continue;
						PointF c = l.GetCrossPoint(m);
						// A NaN X from GetCrossPoint marks no crossing, and that entry is skipped.
						if (!float.IsNaN(c.X)) cs.Add(c);
					}
					// Sorting by distance from the start makes neighbouring list entries
					// neighbouring crossings along the line.
					cs.Sort((a, b) => GetDistanceFromPtoP(l.Start, a).CompareTo(GetDistanceFromPtoP(l.Start, b)));
					for (int j = 0; j < cs.Count; j++)
					{
						SnapTo(p, cs[j], ref best, ref result);
						// Between crossings j−1 and j, the points at k/SnapDivision are tried:
						// crossings at X 0 and 6 with SnapDivision 3 give X 2 and 4. The crossing
						// list is rebuilt for every base line on each call.
						for (int k = 1; j > 0 && k < SnapDivision; k++)
							SnapTo(p, new PointF(cs[j - 1].X + (cs[j].X - cs[j - 1].X) * k / SnapDivision, cs[j - 1].Y + (cs[j].Y - cs[j - 1].Y) * k / SnapDivision), ref best, ref result);
					}
				}
			if (SnapPointObject)
			{
				foreach (PointObject o in m_Points)
					if (m_Points.IsVisible(o)) SnapTo(p, o.Point, ref best, ref result);
			}
			return result;
		}

		private static void SnapTo(PointF p, PointF q, ref float best, ref PointF result)
		{
			float d = GetDistanceFromPtoP(p, q);
			if (d <= best)
			{
				best = d;
				result = q;
			}
		}

		/// <summary>
		/// 選んだオブジェクトを選択し、イベントを出す。Cancelされたら選択を解除する
		/// </summary>
		private void Pick<T, TC>(int index, DrawingObjectCollection<T, TC> from, DrawingObjectCollection<T, TC> selected, EventHandler<ObjectSelectedEventArgs> handler)
			where T : DrawingObject where TC : DrawingObjectCollection<T, TC>, new()
		{
			// A negative index means nothing was picked, and the selection is left as it is.
			if (index < 0) return;
			selected.Add(from[index]);
			Invalidate();
			ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(index);
			handler?.Invoke(this, e);
			// Cancel clears every selection list, not only the one just added to.
			if (e.Cancel) ClearSelectedObject();
		}

		/// <summary>
		/// Move, Copy, Erase: 基準線なら BaseLineSelected、それ以外のオブジェクトは選択して ObjectSelected
		/// </summary>
		private void ClickSelect(PointF p)
		{
			// Only one object is selected per click, tried in the order points, lines, base lines
			// (except in SelectArea), strings, polygons.
			ClearSelectedObject();
			int i;
			if ((i = PickPoint(p)) >= 0) m_SelectedPoints.Add(m_Points[i]);
			else if ((i = PickLine(m_Lines, p, true)) >= 0) m_SelectedLines.Add(m_Lines[i]);
			else if (m_Mode != ModeEnum.SelectArea && (i = PickLine(m_BaseLines, p, true)) >= 0)
			{
				// A base line raises BaseLineSelected instead of ObjectSelected.
				Pick(i, m_BaseLines, m_SelectedLines, BaseLineSelected);
				return;
			}
			else if ((i = PickString(p)) >= 0) m_SelectedStrings.Add(m_Strings[i]);
			else if ((i = PickPolygon(p)) >= 0) m_SelectedPolygons.Add(m_Polygons[i]);
			RaiseObjectSelected();
		}

		private void RaiseObjectSelected()
		{
			// Nothing is raised when nothing is selected. The event index is -1 because several
			// objects may be selected at once.
			if (m_SelectedPoints.Count + m_SelectedLines.Count + m_SelectedPolygons.Count + m_SelectedStrings.Count == 0) return;
			Invalidate();
			ObjectSelectedEventArgs e = new ObjectSelectedEventArgs(-1);
			ObjectSelected?.Invoke(this, e);
			if (e.Cancel) ClearSelectedObject();
		}

		/// <summary>
		/// 一番近い点オブジェクト(大きさの範囲内か、選択距離以内)
		/// </summary>
		private int PickPoint(PointF p)
		{
			int found = -1;
			float best = float.MaxValue;
			for (int i = 0; i < m_Points.Count; i++)
			{
				PointObject o = m_Points[i];
				if (!m_Points.IsEnabled(o)) continue;
				float d = GetDistanceFromPtoP(p, o.Point);
				// The hit radius is the larger of the pick distance and half the larger symbol
				// dimension: at ViewScale 4 with size 10 × 6 it is max(2, 5) = 5 units. The
				// nearest point within its own radius wins.
				float r = Math.Max(PickPixels / ViewScale, Math.Max(o.Size.Width, o.Size.Height) / 2f);
				if (d <= r && d < best)
				{
					best = d;
					found = i;
				}
			}
			return found;
		}

		/// <summary>
		/// 一番近い線(選択距離以内)。基準線は現在のレイヤの線のみ。enabledOnly が false なら表示中の線すべて
		/// </summary>
		private int PickLine(Lines lines, PointF p, bool enabledOnly)
		{
			int found = -1;
			float best = PickPixels / ViewScale;
			for (int i = 0; i < lines.Count; i++)
			{
				LineObject l = lines[i];
				// With enabledOnly, base lines must also be on the collection's current Layer, the
				// one used for new base lines. Without it, any visible line counts.
				if (enabledOnly ? !lines.IsEnabled(l) || lines == m_BaseLines && l.Layer != lines.Layer : !lines.IsVisible(l)) continue;
				// Distance is measured from the line's edge: half the Thickness is subtracted and
				// negatives clamp to 0, so any click inside a thick line has distance 0.
				float d = Math.Max(0f, GetDistanceFromPtoL(p, l) - l.Thickness / 2f);
				// best starts at the pick distance, so a farther line is never returned, and with
				// <= the later of two equally near lines wins.
				if (d <= best)
				{
					best = d;
					found = i;
				}
			}
			return found;
		}

		/// <summary>
		/// pを含む多角形のうち一番小さいもの
		/// </summary>
		private int PickPolygon(PointF p)
		{
			int found = -1;
			float best = float.MaxValue;
			for (int i = 0; i < m_Polygons.Count; i++)
			{
				PolygonObject o = m_Polygons[i];
				if (!m_Polygons.IsEnabled(o) || !o.IsInsideOrOnline(p)) continue;
				float a = o.GetArea();
				// The smallest containing polygon wins, so a click inside nested polygons picks
				// the innermost one.
				if (a < best)
				{
					best = a;
					found = i;
				}
			}
			return found;
		}

		/// <summary>
		/// 表示範囲にpを含む文字列
		/// </summary>
		private int PickString(PointF p)
		{
			// Searching from the end returns the last-added string when several overlap.
			for (int i = m_Strings.Count - 1; i >= 0; i--)
			{
				StringObject s = m_Strings[i];
				// The test is done in pixel coordinates, against the string's outline.
				if (m_Strings.IsEnabled(s) && GetStringOutline(s).IsVisible(ToPixel(p))) return i;
			}
			return -1;
		}

		/// <summary>
		/// 範囲で選択する。Crossは範囲に掛かるもの、それ以外は範囲に含まれるもの
		/// </summary>
		private void SelectByArea(RectangleF r)
		{
			bool cross = SelectMode == SelectModeEnum.Cross;
			foreach (PointObject o in m_Points)
				if (m_Points.IsEnabled(o) && r.Contains(o.Point)) m_SelectedPoints.Add(o);
			// Without Cross a line needs both ends inside the area; with Cross, touching the area
			// is enough.
			foreach (LineObject l in m_Lines)
				if (m_Lines.IsEnabled(l) && (r.Contains(l.Start) && r.Contains(l.End) || cross && SegmentCrossesRect(l.Start, l.End, r))) m_SelectedLines.Add(l);
			foreach (PolygonObject o in m_Polygons)
			{
				if (!m_Polygons.IsEnabled(o)) continue;
				PointF[] pts = o.Points;
				bool all = true, any = false;
				for (int i = 0; i < pts.Length; i++)
				{
					bool inside = r.Contains(pts[i]);
					all &= inside;
					// any records a vertex inside or an edge touching the area; the last edge
					// wraps back to vertex 0.
					any |= inside || SegmentCrossesRect(pts[i], pts[(i + 1) % pts.Length], r);
				}
				// With Cross, a polygon that wholly contains the area has no vertex or edge
				// touching it, so it is caught by testing one corner of the area.
				if (all || cross && (any || o.IsInside(new PointF(r.X, r.Y)))) m_SelectedPolygons.Add(o);
			}
			// Strings are judged by their anchor point only, and rectangle objects are not
			// selected by area.
			foreach (StringObject s in m_Strings)
				if (m_Strings.IsEnabled(s) && r.Contains(s.Point)) m_SelectedStrings.Add(s);
		}

		/// <summary>
		/// 線分が矩形に掛かるか
		/// </summary>
		private static bool SegmentCrossesRect(PointF a, PointF b, RectangleF r)
		{
			// A segment with an end inside counts at once; otherwise it must cross one of the four
			// edges.
			if (r.Contains(a) || r.Contains(b)) return true;
			PointF[] c = { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, r.Bottom) };
			for (int i = 0; i < 4; i++)
				if (SegmentsCross(a, b, c[i], c[(i + 1) % 4])) return true;
			return false;
		}

		private static bool SegmentsCross(PointF a, PointF b, PointF c, PointF d)
		{
			double d1 = Cross(c, d, a), d2 = Cross(c, d, b), d3 = Cross(a, b, c), d4 = Cross(a, b, d);
			// Opposite signs or a zero in both pairs of orientation tests mean the segments cross
			// or touch.
			return d1 * d2 <= 0 && d3 * d4 <= 0;
		}

		private static double Cross(PointF o, PointF a, PointF b)
		{
			// The products are computed in double. The sign tells on which side of the line from o
			// to a the point b lies.
			return (double)(a.X - o.X) * (b.Y - o.Y) - (double)(a.Y - o.Y) * (b.X - o.X);
		}

		#endregion
	}
}
