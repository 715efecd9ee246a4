/*
 * Clears and edits the panel's four selection lists (points, lines, polygons and strings) and
 * applies moves, copies, deletion and vertex stretching to the selected objects. In stretch mode,
 * AreaDrag sets m_StretchArea together with the vertex-based selection, and Stretch then moves
 * only vertices inside that area. Each method that changes what is shown requests a repaint.
 */
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
	public partial class DrawingPanel
	{
		/// <summary>ストレッチで頂点を動かす範囲(図面座標)</summary>
		private RectangleF m_StretchArea = RectangleF.Empty;

		#region 選択の解除

		/// <summary>
		/// すべての選択を解除する
		/// </summary>
		public void ClearSelectedObject()
		{
			// Only the selection lists are emptied; the objects stay in their collections.
			m_SelectedPoints.Clear();
			m_SelectedLines.Clear();
			m_SelectedPolygons.Clear();
			m_SelectedStrings.Clear();
			Invalidate();
		}

		/// <summary>
		/// 点の選択を解除し、pointだけを選択にする(nullなら全解除)
		/// </summary>
		public void ClearSelectedPoints(PointObject point)
		{
			m_SelectedPoints.Clear();
			// A null argument leaves the point selection empty, and selections of the other kinds
			// are kept.
			if (point != null) m_SelectedPoints.Add(point);
			Invalidate();
		}

		/// <summary>
		/// 線の選択を解除し、lineだけを選択にする(nullなら全解除)
		/// </summary>
		public void ClearSelectedLines(LineObject line)
		{
			m_SelectedLines.Clear();
			if (line != null) m_SelectedLines.Add(line);
			Invalidate();
		}

		/// <summary>
		/// 多角形の選択を解除し、polygonだけを選択にする(nullなら全解除)
		/// </summary>
		public void ClearSelectedPolygons(PolygonObject polygon)
		{
			m_SelectedPolygons.Clear();
			if (polygon != null) m_SelectedPolygons.Add(polygon);
			Invalidate();
		}

		#endregion

		#region 選択オブジェクトの編集

		/// <summary>
		/// 選択中のオブジェクトを移動する
		/// </summary>
		public void MoveSelectedObjects(float dx, float dy)
		{
			// All selected kinds, strings included, are shifted by the same offset in drawing
			// coordinates.
			foreach (DrawingObject o in SelectedObjects()) o.Move(dx, dy);
			Invalidate();
		}

		/// <summary>
		/// 選択中のオブジェクトを複写し、元のコレクションの末尾に追加する
		/// </summary>
		/// <returns>追加した複製</returns>
		public List<object> CopySelectedObjects(float dx, float dy)
		{
			List<object> list = new List<object>();
			foreach (DrawingObject o in SelectedObjects())
			{
				// With dx = dy = 0 the copy lies exactly on its original.
				DrawingObject c = o.CloneObject();
				c.Move(dx, dy);
				// The type of the copy picks the target collection. Anything else is a LineObject:
				// it goes back to the base lines only when the original is found there, and
				// otherwise to the ordinary lines.
				if (c is PointObject po) m_Points.Add(po);
				else if (c is PolygonObject pg) m_Polygons.Add(pg);
				else if (c is StringObject so) m_Strings.Add(so);
				else if (m_BaseLines.IndexOf((LineObject)o) >= 0) m_BaseLines.Add((LineObject)c);
				else m_Lines.Add((LineObject)c);
				// The returned list holds the new copies, and the selection stays on the
				// originals.
				list.Add(c);
			}
			Invalidate();
			return list;
		}

		/// <summary>
		/// 選択中のオブジェクトを削除する
		/// </summary>
		public void RemoveSelectedObject()
		{
			foreach (PointObject o in m_SelectedPoints) m_Points.Remove(o);
			foreach (LineObject o in m_SelectedLines)
			{
				// Base lines and ordinary lines share m_SelectedLines, so each selected line is
				// removed from both collections. Remove on the collection that lacks it does
				// nothing.
				m_Lines.Remove(o);
				m_BaseLines.Remove(o);
			}
			foreach (PolygonObject o in m_SelectedPolygons) m_Polygons.Remove(o);
			foreach (StringObject o in m_SelectedStrings) m_Strings.Remove(o);
			// Clearing afterwards drops the references to the removed objects and repaints.
			ClearSelectedObject();
		}

		/// <summary>
		/// 選択中のオブジェクトの、ストレッチ範囲にある頂点を移動する
		/// </summary>
		/// <param name="dx">X移動量</param>
		/// <param name="dy">Y移動量</param>
		/// <param name="redraw">すぐに再描画するか</param>
		/// <returns>変更したオブジェクト(PointObject, LineObject, PolygonObject)</returns>
		public ArrayList Stretch(float dx, float dy, bool redraw)
		{
			ArrayList changed = new ArrayList();
			// The area is not shifted after the move, so a vertex moved out of it is left alone by
			// the next call. After ClearStretchPoints the area is empty and Contains is false for
			// every point, so nothing moves.
			RectangleF r = m_StretchArea;
			foreach (PointObject o in m_SelectedPoints)
			{
				if (!r.Contains(o.Point)) continue;
				o.Move(dx, dy);
				changed.Add(o);
			}
			foreach (LineObject l in m_SelectedLines)
			{
				// Each end is tested on its own, so a line with only its start in the area is
				// stretched rather than moved: only the start shifts.
				bool s = r.Contains(l.Start), e = r.Contains(l.End);
				if (s) l.Start = new PointF(l.Sx + dx, l.Sy + dy);
				if (e) l.End = new PointF(l.Ex + dx, l.Ey + dy);
				if (s || e) changed.Add(l);
			}
			foreach (PolygonObject o in m_SelectedPolygons)
			{
				// Vertices are changed on a copy, which is assigned back through Points only when
				// at least one vertex moved. Untouched polygons are therefore neither reassigned
				// nor reported.
				PointF[] pts = (PointF[])o.Points.Clone();
				bool any = false;
				for (int i = 0; i < pts.Length; i++)
				{
					if (!r.Contains(pts[i])) continue;
					pts[i] = new PointF(pts[i].X + dx, pts[i].Y + dy);
					any = true;
				}
				if (!any) continue;
				o.Points = pts;
				changed.Add(o);
			}
			// With redraw true the panel repaints at once with Refresh; otherwise repainting is
			// left to the caller.
			if (redraw) Refresh();
			return changed;
		}

		/// <summary>
		/// ストレッチ範囲を解除する
		/// </summary>
		public void ClearStretchPoints()
		{
			// Once the area is empty, later Stretch calls move nothing until a new stretch drag
			// sets the area again.
			m_StretchArea = RectangleF.Empty;
			Invalidate();
		}

		/// <summary>
		/// 範囲に頂点があるオブジェクトを選択する(ストレッチ)
		/// </summary>
		private void SelectByVertex(RectangleF r)
		{
			// A point, line or polygon is selected when at least one of its vertices is in the
			// area and its collection allows use. Strings and base lines are not considered.
			foreach (PointObject o in m_Points)
				if (m_Points.IsEnabled(o) && r.Contains(o.Point)) m_SelectedPoints.Add(o);
			foreach (LineObject l in m_Lines)
				if (m_Lines.IsEnabled(l) && (r.Contains(l.Start) || r.Contains(l.End))) m_SelectedLines.Add(l);
			foreach (PolygonObject o in m_Polygons)
				if (m_Polygons.IsEnabled(o) && System.Array.Exists(o.Points, r.Contains)) m_SelectedPolygons.Add(o);
		}

		/// <summary>
		/// 選択中のオブジェクト(点、線、多角形、文字列)
		/// </summary>
		private List<DrawingObject> SelectedObjects()
		{
			// The order is points, lines, polygons, strings. A line selected from the base lines
			// is also in this list.
			List<DrawingObject> list = new List<DrawingObject>();
			list.AddRange(m_SelectedPoints);
			list.AddRange(m_SelectedLines);
			list.AddRange(m_SelectedPolygons);
			list.AddRange(m_SelectedStrings);
			return list;
		}

		#endregion
	}
}
