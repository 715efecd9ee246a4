/*
 * Renders the drawing with GDI+, both when painting the panel and when producing an off-screen
 * image. OnPaint and GetImage both call DrawAll, which walks each object collection in a fixed
 * order, skips objects their collection reports as invisible, and hands each one to a drawer for
 * its type. In interactive mode it then lays the selection highlights, vertex markers, stretch
 * area, in-progress point chain and rubber band on top. The drawers map drawing coordinates (mm, Y
 * up) to pixels with ToPixel, so the output follows the current margins, X, Y and ViewScale.
 * Rotated items save the Graphics state, translate and rotate, and restore it before returning, so
 * the next drawer starts from an untouched transform and clip.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYRALIO
{
	public partial class DrawingPanel
	{
		/// <summary>選択中のオブジェクトの色</summary>
		private static readonly Color SelectedColor = Color.Magenta;

		/// <summary>
		/// Runs on each repaint, including those queued by Invalidate in the view and clear
		/// methods; the true flag adds the editing overlays.
		/// </summary>
		protected override void OnPaint(PaintEventArgs pe)
		{
			// Lets the PictureBox paint its own background and image first, so the drawing lies on
			// top.
			base.OnPaint(pe);
			DrawAll(pe.Graphics, true);
		}

		/// <summary>
		/// 図面全体を描いた画像(印刷用。選択、指示途中の表示は含まない)
		/// </summary>
		public Image GetImage()
		{
			// A Bitmap cannot have a zero width or height, so a collapsed panel still yields a 1x1
			// image instead of throwing. The caller owns the returned image and must dispose it.
			Bitmap bmp = new Bitmap(Math.Max(1, Width), Math.Max(1, Height));
			using (Graphics g = Graphics.FromImage(bmp))
			{
				// Nothing else paints a background here, unlike in OnPaint, so the bitmap is
				// cleared to white before the drawing is laid over it.
				g.Clear(Color.White);
				DrawAll(g, false);
			}
			return bmp;
		}

		/// <summary>
		/// グリッド、多角形、矩形、線、基準線、点、円弧、寸法、文字列の順に描く。
		/// interactiveなら選択、ストレッチ範囲、指示途中の点、範囲の矩形も描く
		/// </summary>
		private void DrawAll(Graphics g, bool interactive)
		{
			g.SmoothingMode = SmoothingMode.AntiAlias;
			// The grid comes first so every object lies over it; each later group likewise covers
			// the groups drawn before it.
			if (GridLineVisible) DrawGrid(g);
			foreach (PolygonObject o in m_Polygons)
				if (m_Polygons.IsVisible(o)) DrawPolygon(g, o.Points, o.Color, o.Width, o.Style, o.ShowCrossLine, o.CrossColor, o.CrossWidth, o.CrossStyle);
			foreach (RectangleObject o in m_Rectangles)
				if (m_Rectangles.IsVisible(o)) DrawPolygon(g, o.Points, o.Color, o.Width, o.Style, o.ShowCrossLine, o.CrossColor, o.CrossWidth, o.CrossStyle);
			foreach (LineObject l in m_Lines)
				if (m_Lines.IsVisible(l)) DrawLine(g, l, null, l.ShowName, m_Lines.Font);
			foreach (LineObject l in m_BaseLines)
				if (m_BaseLines.IsVisible(l)) DrawLine(g, l, null, true, m_BaseLines.Font);
			foreach (PointObject o in m_Points)
				if (m_Points.IsVisible(o)) DrawPoint(g, o, o.Color);
			foreach (ArcObject o in m_Arcs)
				if (m_Arcs.IsVisible(o)) DrawArc(g, o);
			foreach (DimensionObject o in m_Dimensions)
				if (m_Dimensions.IsVisible(o)) DrawDimension(g, o);
			foreach (StringObject o in m_Strings)
				if (m_Strings.IsVisible(o)) DrawString(g, o, o.Color);
			// Printing stops here; everything below is editing feedback.
			if (!interactive) return;

			// Highlights are drawn over the normal rendering with a pen two pixels wider than the
			// object's own, so they cover it; cross lines are turned off so only the outline
			// stands out.
			foreach (PolygonObject o in m_SelectedPolygons)
				DrawPolygon(g, o.Points, SelectedColor, o.Width + 2f, DashStyle.Solid, false, Color.Empty, 0f, DashStyle.Solid);
			foreach (LineObject l in m_SelectedLines) DrawLine(g, l, SelectedColor, false, null);
			foreach (PointObject o in m_SelectedPoints) DrawPoint(g, o, SelectedColor);
			foreach (StringObject o in m_SelectedStrings) DrawString(g, o, SelectedColor);
			// Vertex markers come after all highlights so that no highlight paints over a marker.
			foreach (PolygonObject o in m_SelectedPolygons) foreach (PointF p in o.Points) DrawMarker(g, p);
			foreach (LineObject l in m_SelectedLines)
			{
				DrawMarker(g, l.Start);
				DrawMarker(g, l.End);
			}
			if (!m_StretchArea.IsEmpty) DrawStretchPoints(g);
			// The points clicked so far, followed by the live cursor position, form an open dashed
			// chain; with one buffered point this is the segment from that point to the cursor.
			if (m_PointBuffer.Count > 0)
			{
				PointF[] ps = new PointF[m_PointBuffer.Count + 1];
				for (int i = 0; i < m_PointBuffer.Count; i++) ps[i] = ToPixel(m_PointBuffer[i]);
				ps[ps.Length - 1] = m_CursorPixel;
				using (Pen pen = new Pen(SelectedColor) { DashStyle = DashStyle.Dash })
				{
					// In this mode only the first entry and the second entry are used, as opposite
					// corners; with one buffered point the second entry is the cursor, so the
					// rectangle follows the mouse. Math.Min and Math.Abs keep the width and height
					// positive whichever way the cursor moved.
					if (m_Mode == ModeEnum.SlabBlockRectangleInsertMode)
						g.DrawRectangle(pen, Math.Min(ps[0].X, ps[1].X), Math.Min(ps[0].Y, ps[1].Y), Math.Abs(ps[1].X - ps[0].X), Math.Abs(ps[1].Y - ps[0].Y));
					else g.DrawLines(pen, ps);
				}
			}
			// The rubber band is drawn last so the area being dragged stays visible over
			// everything else.
			RectRubberBand.Draw(g);
		}

		/// <summary>
		/// グリッド線(影を1ピクセル右下にずらして先に描く)
		/// </summary>
		private void DrawGrid(Graphics g)
		{
			// Grid extent in drawing units, from MinusXGrid pitches left of the origin to XGrid
			// pitches right, and likewise in Y; every grid line spans this full extent.
			float x0 = -MinusXGrid * XPitch, x1 = XGrid * XPitch, y0 = -MinusYGrid * YPitch, y1 = YGrid * YPitch;
			using (Pen shadow = new Pen(GridShadowColor, GridLineWidth) { DashStyle = GridLineStyle })
			using (Pen pen = new Pen(GridLineColor, GridLineWidth) { DashStyle = GridLineStyle })
			{
				// Inclusive at both ends, so XGrid 3, MinusXGrid 1 and XPitch 100 give five
				// vertical lines, at -100, 0, 100, 200 and 300.
				for (int i = -MinusXGrid; i <= XGrid; i++)
					DrawGridLine(g, shadow, pen, ToPixel(new PointF(i * XPitch, y0)), ToPixel(new PointF(i * XPitch, y1)));
				for (int i = -MinusYGrid; i <= YGrid; i++)
					DrawGridLine(g, shadow, pen, ToPixel(new PointF(x0, i * YPitch)), ToPixel(new PointF(x1, i * YPitch)));
			}
		}

		/// <summary>
		/// The shadow copy is drawn first, one pixel right and down in pixel space, so the real
		/// line sits over it.
		/// </summary>
		private static void DrawGridLine(Graphics g, Pen shadow, Pen pen, PointF a, PointF b)
		{
			g.DrawLine(shadow, a.X + 1, a.Y + 1, b.X + 1, b.Y + 1);
			g.DrawLine(pen, a, b);
		}

		/// <summary>
		/// The caller owns the pen and must dispose it; every use in this file wraps it in using.
		/// </summary>
		private static Pen CreatePen(Color color, float width, DashStyle style)
		{
			return new Pen(color, width) { DashStyle = style };
		}

		/// <summary>
		/// 多角形(矩形)。showCrossなら外接矩形の対角線を多角形の内側だけ描く
		/// </summary>
		private void DrawPolygon(Graphics g, PointF[] points, Color color, float width, DashStyle style, bool showCross, Color crossColor, float crossWidth, DashStyle crossStyle)
		{
			// Fewer than two vertices cannot form an outline, so nothing is drawn.
			if (points == null || points.Length < 2) return;
			PointF[] ps = ToPixel(points);
			using (GraphicsPath path = new GraphicsPath())
			{
				// AddPolygon closes the figure, so the outline includes the edge from the last
				// vertex back to the first.
				path.AddPolygon(ps);
				if (showCross)
				{
					// The bounds are in pixels; the diagonals run from corner to corner of this
					// box.
					RectangleF b = path.GetBounds();
					// Saving the state lets Restore remove the clip again; without it the polygon
					// clip would stay on the Graphics and cut off everything drawn after this
					// polygon.
					GraphicsState st = g.Save();
					// Intersect keeps any existing clip and narrows it to the polygon, so the
					// diagonals show only inside the shape.
					g.SetClip(path, CombineMode.Intersect);
					using (Pen pen = CreatePen(crossColor, crossWidth, crossStyle))
					{
						g.DrawLine(pen, b.Left, b.Top, b.Right, b.Bottom);
						g.DrawLine(pen, b.Left, b.Bottom, b.Right, b.Top);
					}
					g.Restore(st);
				}
				// The outline is drawn after the cross so its edges stay on top of the clipped
				// diagonals.
				using (Pen pen = CreatePen(color, width, style)) g.DrawPath(pen, path);
			}
		}

		/// <summary>
		/// 線。太さがあれば帯(塗り、ハッチング)で描き、延長、端点記号、名前も描く。
		/// overrideColorがあればその色で線だけを描く(選択表示)
		/// </summary>
		private void DrawLine(Graphics g, LineObject l, Color? overrideColor, bool showName, Font font)
		{
			// A zero-length line has no direction, and dividing by len below would give NaN, so it
			// is skipped.
			float len = l.GetLength();
			if (len == 0f) return;
			// u is the unit direction from start to end, in drawing coordinates.
			PointF u = new PointF((l.Ex - l.Sx) / len, (l.Ey - l.Sy) / len);
			// 水平線は左端、それ以外は上端がExtLeftTopLengthの端
			bool startIsLeftTop = l.IsHorizontal ? l.Sx <= l.Ex : l.Sy >= l.Ey;
			// es extends the line before its start and ee beyond its end, picked so that
			// ExtLeftTopLength always lands on the left or top end, whichever way the line was
			// drawn. Example: a horizontal line from Sx 1000 to Ex 0 has startIsLeftTop false, so
			// its start grows by ExtRightBottomLength.
			float es = startIsLeftTop ? l.ExtLeftTopLength : l.ExtRightBottomLength;
			float ee = startIsLeftTop ? l.ExtRightBottomLength : l.ExtLeftTopLength;
			// s and e are the extended endpoints; the band, the plain line and the name use them,
			// while the end shapes use the unextended Start and End.
			PointF s = new PointF(l.Sx - u.X * es, l.Sy - u.Y * es);
			PointF e = new PointF(l.Ex + u.X * ee, l.Ey + u.Y * ee);
			Color color = overrideColor ?? l.Color;
			float width = overrideColor.HasValue ? l.Width + 2f : l.Width;
			using (Pen pen = CreatePen(color, width, l.Style))
			{
				// A positive Thickness is drawn as a quadrilateral of that width in drawing units
				// rather than as a pen stroke.
				if (l.Thickness > 0f)
				{
					// 帯の位置: Centerは線の両側、LeftTopは左(上)側、RightBottomは右(下)側
					PointF n = new PointF(-u.Y, u.X);
					// The normal is flipped for lines that do not start at the left or top, and
					// for horizontal lines its components are made non-negative, so the side of
					// the band does not depend on the direction the line was drawn.
					if (!startIsLeftTop) n = new PointF(-n.X, -n.Y);
					if (l.IsHorizontal) n = new PointF(Math.Abs(n.X), Math.Abs(n.Y));
					// t0..t1 is the band's span along n: LeftTop gives 0..T, RightBottom gives
					// -T..0, and anything else gives -T/2..T/2. Example: Thickness 200 with Center
					// gives -100..100.
					float t0 = l.Location == LineLocationEnum.LeftTop ? 0f : l.Location == LineLocationEnum.RightBottom ? -l.Thickness : -l.Thickness / 2f;
					float t1 = t0 + l.Thickness;
					PointF[] band = ToPixel(new PointF[] {
						new PointF(s.X + n.X * t0, s.Y + n.Y * t0), new PointF(e.X + n.X * t0, e.Y + n.Y * t0),
						new PointF(e.X + n.X * t1, e.Y + n.Y * t1), new PointF(s.X + n.X * t1, s.Y + n.Y * t1) });
					// Fill and hatching are left out of the selection highlight, which only traces
					// the outline of the band.
					if (!overrideColor.HasValue && l.IsFill)
						using (Brush br = new SolidBrush(l.FillColor)) g.FillPolygon(br, band);
					if (!overrideColor.HasValue && l.IsHatching)
						using (Brush br = new HatchBrush(l.HatchingStyle, l.HatchingForeColor, Color.Transparent)) g.FillPolygon(br, band);
					g.DrawPolygon(pen, band);
				}
				else g.DrawLine(pen, ToPixel(s), ToPixel(e));
			}
			// A selection highlight stops after the line or band; end shapes and the name are not
			// recoloured.
			if (overrideColor.HasValue) return;
			PointF ps = ToPixel(l.Start), pe = ToPixel(l.End);
			// Each end shape is given the opposite endpoint so it can orient itself along the
			// line.
			DrawEndShape(g, ps, pe, l.StartShape, l.StartSize, l.StartColor, l.StartFill, l.StartWidth);
			DrawEndShape(g, pe, ps, l.EndShape, l.EndSize, l.EndColor, l.EndFill, l.EndWidth);
			if (showName && !string.IsNullOrEmpty(l.Name))
			{
				// 名前は始点の外側(縦の線は下、それ以外は左)に置く
				PointF p = ToPixel(s);
				// The measured size is used to centre the name across the line and to keep a
				// 2-pixel gap from the start point.
				SizeF size = g.MeasureString(l.Name, font);
				// These offsets are in pixels, where Y grows downward.
				if (l.IsVertical) p = new PointF(p.X - size.Width / 2f, p.Y + (l.Sy <= l.Ey ? 2f : -size.Height - 2f));
				else p = new PointF(p.X + (l.Sx <= l.Ex ? -size.Width - 2f : 2f), p.Y - size.Height / 2f);
				using (Brush br = new SolidBrush(l.Color)) g.DrawString(l.Name, font, br, p);
			}
		}

		/// <summary>
		/// 線の端点記号。tip が端点(ピクセル)、from は線の反対側。大きさは図面座標
		/// </summary>
		private void DrawEndShape(Graphics g, PointF tip, PointF from, LineEndShapeEnum shape, SizeF size, Color color, bool fill, float width)
		{
			if (shape == LineEndShapeEnum.None) return;
			// Shape sizes are in drawing units, so they scale with zoom; tip and from are already
			// in pixels.
			float w = size.Width * ViewScale, h = size.Height * ViewScale;
			float dx = tip.X - from.X, dy = tip.Y - from.Y, d = (float)Math.Sqrt(dx * dx + dy * dy);
			// Coincident pixels give no direction, which happens when the line is shorter than a
			// pixel at the current zoom.
			if (d == 0f) return;
			PointF u = new PointF(dx / d, dy / d), n = new PointF(-u.Y, u.X);
			// b1 and b2 lie w back from the tip along the line and h/2 to either side of it,
			// forming the base of the arrow. Example: a 100 by 50 size at ViewScale 0.2 gives an
			// arrow 20 pixels long and 10 pixels wide.
			PointF b1 = new PointF(tip.X - u.X * w + n.X * h / 2f, tip.Y - u.Y * w + n.Y * h / 2f);
			PointF b2 = new PointF(tip.X - u.X * w - n.X * h / 2f, tip.Y - u.Y * w - n.Y * h / 2f);
			// box is a w by h rectangle centred on the tip, used for the round and square shapes.
			RectangleF box = new RectangleF(tip.X - w / 2f, tip.Y - h / 2f, w, h);
			using (Pen pen = new Pen(color, width))
			using (Brush br = new SolidBrush(color))
			{
				switch (shape)
				{
					case LineEndShapeEnum.Vector:
					case LineEndShapeEnum.Arrow:
					case LineEndShapeEnum.OpenArrow:
						// The open arrow forms are two strokes meeting at the tip.
						g.DrawLines(pen, new PointF[] { b1, tip, b2 });
						break;
					case LineEndShapeEnum.FilledArrow:
					case LineEndShapeEnum.ArrowFill:
					case LineEndShapeEnum.Filled:
						g.FillPolygon(br, new PointF[] { b1, tip, b2 });
						break;
					case LineEndShapeEnum.Dot:
					case LineEndShapeEnum.FilledCircle:
						g.FillEllipse(br, box);
						break;
					case LineEndShapeEnum.ColumnOrigin:
						g.FillRectangle(br, box);
						break;
					// Any other shape is a circle around the tip, filled only when fill is set;
					// dimensions always pass true.
					default:
						if (fill) g.FillEllipse(br, box);
						g.DrawEllipse(pen, box);
						break;
				}
			}
		}

		/// <summary>
		/// 点オブジェクト(大きさは図面座標、角度は反時計回り)
		/// </summary>
		private void DrawPoint(Graphics g, PointObject o, Color color)
		{
			PointF c = ToPixel(o.Point);
			// Sizes scale with zoom but never go below 3 pixels, so a point does not vanish when
			// the view is zoomed out.
			float w = Math.Max(3f, o.Size.Width * ViewScale), h = Math.Max(3f, o.Size.Height * ViewScale);
			// The rectangle is centred on the origin because the transform below moves the origin
			// to the point.
			RectangleF r = new RectangleF(-w / 2f, -h / 2f, w, h);
			GraphicsState st = g.Save();
			g.TranslateTransform(c.X, c.Y);
			// Pixel Y grows downward, so a negative GDI+ rotation turns the shape counterclockwise
			// as seen on screen, matching the drawing's angle.
			g.RotateTransform(-o.Angle);
			using (Pen pen = CreatePen(color, o.Width, o.Style))
			using (Brush br = new SolidBrush(color))
			{
				switch (o.Shape)
				{
					case PointShapeEnum.Circle:
					case PointShapeEnum.CircleX:
					case PointShapeEnum.DoubleCircle:
					case PointShapeEnum.CircleDot:
					case PointShapeEnum.Core:
						if (o.IsFill) g.FillEllipse(br, r);
						g.DrawEllipse(pen, r);
						// 0.7071, about sin 45°, shortens the diagonals so their ends land on the
						// circle instead of at the corners of the bounding box.
						if (o.Shape == PointShapeEnum.CircleX) DrawX(g, pen, r, 0.7071f);
						else if (o.Shape == PointShapeEnum.DoubleCircle) g.DrawEllipse(pen, -w * 0.3f, -h * 0.3f, w * 0.6f, h * 0.6f);
						else if (o.Shape == PointShapeEnum.CircleDot) g.FillEllipse(br, -w * 0.15f, -h * 0.15f, w * 0.3f, h * 0.3f);
						else if (o.Shape == PointShapeEnum.Core) DrawPlus(g, pen, r);
						break;
					case PointShapeEnum.Plus:
					case PointShapeEnum.Cross:
						DrawPlus(g, pen, r);
						break;
					case PointShapeEnum.X:
						DrawX(g, pen, r, 1f);
						break;
					case PointShapeEnum.FillSquare:
					case PointShapeEnum.Solid:
						g.FillRectangle(br, r);
						break;
					case PointShapeEnum.FilledDownTriangle:
						g.FillPolygon(br, new PointF[] { new PointF(r.Left, r.Top), new PointF(r.Right, r.Top), new PointF(0f, r.Bottom) });
						break;
					case PointShapeEnum.FilledLeftTriangle:
						g.FillPolygon(br, new PointF[] { new PointF(r.Right, r.Top), new PointF(r.Right, r.Bottom), new PointF(r.Left, 0f) });
						break;
					default:
						// 矩形。換気口、開口、×付きの矩形は対角線も描く
						if (o.IsFill) g.FillRectangle(br, r);
						g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
						if (o.Shape != PointShapeEnum.Rectangle && o.Shape != PointShapeEnum.Rect && o.Shape != PointShapeEnum.Square) DrawX(g, pen, r, 1f);
						break;
				}
			}
			// Restores the transform so the next object is not drawn rotated and shifted.
			g.Restore(st);
		}

		/// <summary>
		/// Draws through the origin, so it relies on the caller having translated to the centre of
		/// the point.
		/// </summary>
		private static void DrawPlus(Graphics g, Pen pen, RectangleF r)
		{
			g.DrawLine(pen, r.Left, 0f, r.Right, 0f);
			g.DrawLine(pen, 0f, r.Top, 0f, r.Bottom);
		}

		private static void DrawX(Graphics g, Pen pen, RectangleF r, float k)
		{
			// k scales the half-diagonals: 1 reaches the corners of the box, and smaller values
			// stay inside it.
			float x = r.Width / 2f * k, y = r.Height / 2f * k;
			g.DrawLine(pen, -x, -y, x, y);
			g.DrawLine(pen, -x, y, x, -y);
		}

		/// <summary>
		/// 円弧(開始角から終了角まで反時計回り)
		/// </summary>
		private void DrawArc(Graphics g, ArcObject o)
		{
			PointF c = ToPixel(new PointF(o.Cx, o.Cy));
			float r = o.Radius * ViewScale;
			// Brings the counterclockwise sweep into 0..360 even when the end angle is smaller or
			// negative. Example: StartAngle 350 and EndAngle 10 give ((-340 % 360) + 360) % 360 =
			// 20.
			float sweep = ((o.EndAngle - o.StartAngle) % 360f + 360f) % 360f;
			// Equal start and end angles give a full circle instead of an empty arc.
			if (sweep == 0f) sweep = 360f;
			if (r <= 0f) return;
			// The angles are negated because GDI+ arcs sweep clockwise in pixel space, while the
			// drawing's angles run counterclockwise with Y up.
			using (Pen pen = CreatePen(o.Color, o.Width, o.Style))
				g.DrawArc(pen, c.X - r, c.Y - r, 2f * r, 2f * r, -o.StartAngle, -sweep);
		}

		/// <summary>
		/// 寸法線。測定方向は2点の向き(水平に近ければ水平寸法、垂直に近ければ垂直寸法、
		/// 配置がAligned, Diagonal, Parallel, Eccentricなら2点に平行)。
		/// 水平寸法は配置名にLower, Bottom, Belowがあれば下側、垂直寸法はRightがあれば右側に Offset 離して描く。
		/// Direct, InLineは測定点の上に描く。補助線は寸法線から ExtLength まで(0なら測定点まで)
		/// </summary>
		private void DrawDimension(Graphics g, DimensionObject o)
		{
			// The name of the layout enum is matched by substring, so any layout whose name
			// contains one of the listed words takes that behaviour.
			string layout = o.Layout.ToString();
			PointF p1 = o.Start, p2 = o.End;
			float dx = p2.X - p1.X, dy = p2.Y - p1.Y, len = (float)Math.Sqrt(dx * dx + dy * dy);
			// Two equal points have no direction to measure along, so nothing is drawn.
			if (len == 0f) return;
			// Direct and InLine layouts put the dimension line on the measured points themselves.
			float offset = layout.Contains("Direct") || layout.StartsWith("InLine") ? 0f : o.Offset;
			PointF a, b, n;
			if (layout.StartsWith("Aligned") || layout.StartsWith("Diagonal") || layout.StartsWith("Parallel") || layout.StartsWith("Eccentric"))
			{
				// n is the unit normal to the left of p1→p2 in drawing coordinates; a positive
				// Offset moves the dimension line to that side.
				n = new PointF(-dy / len, dx / len);
				a = new PointF(p1.X + n.X * offset, p1.Y + n.Y * offset);
				b = new PointF(p2.X + n.X * offset, p2.Y + n.Y * offset);
			}
			else if (Math.Abs(dx) >= Math.Abs(dy))
			{
				float side = layout.Contains("Lower") || layout.Contains("Bottom") || layout.Contains("Below") ? -1f : 1f;
				// The dimension line sits Offset beyond the outermost point on the chosen side.
				// Example: p1 (0,0), p2 (1000,200) and Offset 300 with an upper layout give y =
				// 200 + 300 = 500.
				float y = (side > 0 ? Math.Max(p1.Y, p2.Y) : Math.Min(p1.Y, p2.Y)) + side * offset;
				n = new PointF(0f, side);
				a = new PointF(p1.X, y);
				b = new PointF(p2.X, y);
			}
			else
			{
				// Vertical measurements go on the left side unless the layout name contains Right.
				float side = layout.Contains("Right") ? 1f : -1f;
				float x = (side > 0 ? Math.Max(p1.X, p2.X) : Math.Min(p1.X, p2.X)) + side * offset;
				n = new PointF(side, 0f);
				a = new PointF(x, p1.Y);
				b = new PointF(x, p2.Y);
			}
			PointF pa = ToPixel(a), pb = ToPixel(b);
			using (Pen pen = CreatePen(o.Color, o.Width, o.Style))
			{
				g.DrawLine(pen, pa, pb);
				// Each pair is a measured point and its foot on the dimension line; an extension
				// line joins the two.
				foreach (PointF[] ext in new PointF[][] { new PointF[] { p1, a }, new PointF[] { p2, b } })
				{
					// A zero offset puts the foot on the point itself, so that extension line is
					// skipped.
					float d = GetDistanceFromPtoP(ext[0], ext[1]);
					if (d == 0f) continue;
					// A positive ExtLength shorter than the gap makes the extension line start
					// that far back from the dimension line; otherwise it starts at the measured
					// point.
					PointF from = o.ExtLength > 0f && o.ExtLength < d ? new PointF(ext[1].X - n.X * o.ExtLength, ext[1].Y - n.Y * o.ExtLength) : ext[0];
					PointF end = ToPixel(ext[1]);
					// The line overshoots the dimension line by 3 pixels; n is in drawing
					// coordinates, so its Y is negated for pixel space.
					g.DrawLine(pen, ToPixel(from), new PointF(end.X + n.X * 3f, end.Y - n.Y * 3f));
				}
			}
			// End shapes always fill their default circle and use the dimension's colour and pen
			// width.
			DrawEndShape(g, pa, pb, o.StartShape, o.StartSize, o.Color, true, o.Width);
			DrawEndShape(g, pb, pa, o.EndShape, o.EndSize, o.Color, true, o.Width);
			if (string.IsNullOrEmpty(o.Text)) return;
			// 文字は寸法線に沿わせ、位置は文字位置の名前で決める(既定は寸法線の中央の外側)
			Font font = o.Font ?? m_Dimensions.Font;
			SizeF ts = g.MeasureString(o.Text, font);
			string loc = o.TextLocation.ToString();
			// This is the angle of pa→pb in the usual counterclockwise sense; pixel dy is negated
			// because pixel Y grows downward.
			float angle = (float)(Math.Atan2(-(pb.Y - pa.Y), pb.X - pa.X) * 180.0 / Math.PI);
			// Angles outside (-90, 90] would set the text upside down, so they are turned by 180°
			// and the ends swapped to keep the text readable. Example: a line pointing left gives
			// 180, which becomes 0 with pa and pb exchanged.
			if (angle > 90f || angle <= -90f)
			{
				angle += angle > 0 ? -180f : 180f;
				PointF t = pa; pa = pb; pb = t;
			}
			// along is where the text starts along the line, measured from pa: before pa for Left
			// or Leading, past pb for Right, BR or Outside, and centred otherwise.
			float along = loc.Contains("Left") || loc == "Leading" ? -ts.Width - 4f : loc.Contains("Right") || loc == "BR" || loc == "Outside" ? GetDistanceFromPtoP(pa, pb) + 4f : (GetDistanceFromPtoP(pa, pb) - ts.Width) / 2f;
			// across is the offset across the line in rotated pixel space, where negative is above
			// the line: Below or Bottom sits 1 pixel under it, the centred names straddle it, and
			// the default sits just above it.
			float across = loc.Contains("Below") || loc.Contains("Bottom") ? 1f : loc == "Center" || loc == "Middle" || loc == "InLine" || loc == "BC" || loc == "Inside" || loc == "Between" ? -ts.Height / 2f : -ts.Height - 1f;
			// The transform puts pa at the origin with the X axis along the dimension line; the
			// state is restored before returning.
			GraphicsState st = g.Save();
			g.TranslateTransform(pa.X, pa.Y);
			g.RotateTransform(-angle);
			using (Brush br = new SolidBrush(o.Color)) g.DrawString(o.Text, font, br, along, across);
			g.Restore(st);
		}

		/// <summary>
		/// 文字列(座標は文字の左上、角度は反時計回り。フォントは画面上の大きさ)
		/// </summary>
		private void DrawString(Graphics g, StringObject o, Color color)
		{
			PointF p = ToPixel(o.Point);
			// The text is drawn at the origin after translating to the point and rotating, so the
			// point is its top-left corner and the rotation pivots there; restoring the state
			// leaves later objects unaffected.
			GraphicsState st = g.Save();
			g.TranslateTransform(p.X, p.Y);
			g.RotateTransform(-o.Angle);
			// A string without its own font uses the collection's font, and its size is not
			// multiplied by the zoom.
			using (Brush br = new SolidBrush(color)) g.DrawString(o.Text, o.Font ?? m_Strings.Font, br, 0f, 0f);
			g.Restore(st);
		}

		/// <summary>
		/// 文字列の外形(ピクセル座標)
		/// </summary>
		private GraphicsPath GetStringOutline(StringObject o)
		{
			SizeF size;
			// Measuring text needs a Graphics, so one is created from the panel and released
			// straight away.
			using (Graphics g = CreateGraphics()) size = g.MeasureString(o.Text, o.Font ?? m_Strings.Font);
			GraphicsPath path = new GraphicsPath();
			// The rectangle starts at the origin and is then moved and rotated with the same steps
			// DrawString applies, so it covers the drawn text.
			path.AddRectangle(new RectangleF(0f, 0f, size.Width, size.Height));
			PointF p = ToPixel(o.Point);
			using (Matrix m = new Matrix())
			{
				m.Translate(p.X, p.Y);
				m.Rotate(-o.Angle);
				path.Transform(m);
			}
			// The caller owns the returned path and must dispose it.
			return path;
		}

		/// <summary>
		/// 選択した頂点のマーカー
		/// </summary>
		private void DrawMarker(Graphics g, PointF w)
		{
			PointF p = ToPixel(w);
			// Markers are sized in pixels, so they keep the same size on screen at any zoom.
			RectangleF r = new RectangleF(p.X - MarkerSize.Width / 2f, p.Y - MarkerSize.Height / 2f, MarkerSize.Width, MarkerSize.Height);
			using (Pen pen = CreatePen(MarkerColor, MarkerWidth, MarkerStyle))
			using (Brush br = new SolidBrush(MarkerColor))
			{
				// Only Circle gives a round marker; every other shape gives a square.
				bool round = MarkerShape == PointShapeEnum.Circle;
				if (MarkerFill)
				{
					if (round) g.FillEllipse(br, r); else g.FillRectangle(br, r);
				}
				else if (round) g.DrawEllipse(pen, r);
				else g.DrawRectangle(pen, r.X, r.Y, r.Width, r.Height);
			}
		}

		/// <summary>
		/// ストレッチ範囲と、その中にある選択オブジェクトの頂点
		/// </summary>
		private void DrawStretchPoints(Graphics g)
		{
			using (Pen pen = new Pen(SelectedColor) { DashStyle = DashStyle.Dot })
			using (Brush br = new SolidBrush(SelectedColor))
			{
				// RectangleF.Bottom is the larger Y, which is the upper edge in Y-up drawing
				// coordinates, so for an area of positive size a becomes the top-left pixel corner
				// and the width and height come out positive.
				PointF a = ToPixel(new PointF(m_StretchArea.Left, m_StretchArea.Bottom)), b = ToPixel(new PointF(m_StretchArea.Right, m_StretchArea.Top));
				g.DrawRectangle(pen, a.X, a.Y, b.X - a.X, b.Y - a.Y);
				// The stretch point size is in drawing units and is scaled to pixels like the
				// objects.
				float w = StretchPointSize.Width * ViewScale, h = StretchPointSize.Height * ViewScale;
				foreach (DrawingObject o in SelectedObjects())
				{
					// Only lines, polygons and point objects contribute vertices; any other
					// selected object yields none.
					PointF[] pts = o is LineObject l ? new PointF[] { l.Start, l.End } : o is PolygonObject pg ? pg.Points : o is PointObject po ? new PointF[] { po.Point } : new PointF[0];
					foreach (PointF q in pts)
					{
						// Only vertices inside the stretch area are marked.
						if (!m_StretchArea.Contains(q)) continue;
						PointF c = ToPixel(q);
						g.FillRectangle(br, c.X - w / 2f, c.Y - h / 2f, w, h);
					}
				}
			}
		}
	}
}
