/*
 * Holds the drawing's object collections, selections, view settings and events on a PictureBox,
 * and maps between pixel and drawing coordinates. The view is described by LeftMargin,
 * BottomMargin, X, Y and ViewScale (Ratio × ZoomingRatio). ToPixel and ToWcs apply and invert that
 * mapping, and the zoom and shift methods change those values and call Invalidate so the paint
 * code redraws. Each collection is created once and exposed through a getter only, so callers can
 * edit its contents but cannot replace it. Change tracking compares the current GetContents with a
 * snapshot taken whenever Changed is set to false, as New does after clearing everything.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// 図面を表示・編集するパネル。
	/// 図面座標(mm)はY軸が上向きで、原点はパネルの左端からLeftMargin、下端からBottomMargin
	/// (ピクセル)の位置にある。表示倍率は Ratio(全体表示の倍率, ピクセル/mm) × ZoomingRatio、
	/// X, Y は図面座標での表示の移動量。
	/// </summary>
	public partial class DrawingPanel : PictureBox
	{
		#region オブジェクト

		/// <summary>
		/// Each collection is created once and never replaced; with readonly fields and getter-only
		/// properties, callers change the same instances the paint code reads.
		/// </summary>
		private readonly Points m_Points = new Points();
		private readonly Lines m_Lines = new Lines();
		private readonly BaseLines m_BaseLines = new BaseLines();
		private readonly Polygons m_Polygons = new Polygons();
		private readonly Rectangles m_Rectangles = new Rectangles();
		private readonly Strings m_Strings = new Strings();
		private readonly Arcs m_Arcs = new Arcs();
		private readonly Dimensions m_Dimensions = new Dimensions();
		/// <summary>
		/// Selections are held in collections separate from the drawing; the paint code draws their
		/// members a second time on top, as highlights.
		/// </summary>
		private readonly Points m_SelectedPoints = new Points();
		private readonly Lines m_SelectedLines = new Lines();
		private readonly Polygons m_SelectedPolygons = new Polygons();
		private readonly Strings m_SelectedStrings = new Strings();
		private readonly Strings m_StringBuffer = new Strings();
		private readonly InfoTable m_JobInfo = new InfoTable();

		public Points Points { get { return m_Points; } }
		public Lines Lines { get { return m_Lines; } }
		/// <summary>基準線(通り芯、補助線)</summary>
		public BaseLines BaseLines { get { return m_BaseLines; } }
		public Polygons Polygons { get { return m_Polygons; } }
		public Rectangles Rectangles { get { return m_Rectangles; } }
		public Strings Strings { get { return m_Strings; } }
		public Arcs Arcs { get { return m_Arcs; } }
		public Dimensions Dimensions { get { return m_Dimensions; } }
		/// <summary>選択中(強調表示)の点</summary>
		public Points SelectedPoints { get { return m_SelectedPoints; } }
		public Lines SelectedLines { get { return m_SelectedLines; } }
		public Polygons SelectedPolygons { get { return m_SelectedPolygons; } }
		public Strings SelectedStrings { get { return m_SelectedStrings; } }
		/// <summary>次のクリックで配置する文字列(TextInsertMode, StringCopy)</summary>
		public Strings StringBuffer { get { return m_StringBuffer; } }
		/// <summary>ジョブ情報(ファイルに保存される)</summary>
		public InfoTable JobInfo { get { return m_JobInfo; } }

		/// <summary>パネル内部のアンドゥスタック</summary>
		public Stack UndoStack { get; } = new Stack();
		/// <summary>パネル内部のリドゥスタック</summary>
		public Stack RedoStack { get; } = new Stack();

		/// <summary>範囲指示中の矩形</summary>
		public RubberBand RectRubberBand { get; }

		#endregion

		#region イベント

		/// <summary>点の作図終了(追加後)</summary>
		public event EventHandler<ObjectDrawnEventArgs> PointDrawn;
		/// <summary>線の作図終了(追加後)</summary>
		public event EventHandler<ObjectDrawnEventArgs> LineDrawn;
		/// <summary>基準線の作図終了(追加後)</summary>
		public event EventHandler<ObjectDrawnEventArgs> BaseLineDrawn;
		/// <summary>矩形の作図終了(追加後)</summary>
		public event EventHandler<ObjectDrawnEventArgs> RectangleDrawn;
		/// <summary>多角形の作図終了(追加後)</summary>
		public event EventHandler<ObjectDrawnEventArgs> PolygonDrawn;
		/// <summary>点の追加直前</summary>
		public event EventHandler PointsBeforeAdd;
		/// <summary>線の追加直前</summary>
		public event EventHandler LinesBeforeAdd;
		/// <summary>矩形の追加直前</summary>
		public event EventHandler RectanglesBeforeAdd;
		/// <summary>多角形の追加直前</summary>
		public event EventHandler PolygonsBeforeAdd;
		/// <summary>文字列の追加直前</summary>
		public event EventHandler StringsBeforeAdd;
		public event EventHandler<ObjectSelectedEventArgs> PointSelected;
		public event EventHandler<ObjectSelectedEventArgs> LineSelected;
		public event EventHandler<ObjectSelectedEventArgs> BaseLineSelected;
		public event EventHandler<ObjectSelectedEventArgs> PolygonSelected;
		public event EventHandler<ObjectSelectedEventArgs> StringSelected;
		/// <summary>複数選択(範囲選択)の終了。対象は SelectedPoints/Lines/Polygons/Strings</summary>
		public event EventHandler<ObjectSelectedEventArgs> ObjectSelected;
		public event EventHandler<ObjectMovedEventArgs> PointMoved;
		public event EventHandler<ObjectMovedEventArgs> LineMoved;
		public event EventHandler<ObjectCopiedEventArgs> PointCopied;
		public event EventHandler<ObjectCopiedEventArgs> LineCopied;
		/// <summary>線の始点指示(LinearInsertMode4)</summary>
		public event EventHandler<VertexPointedEventArgs> LineStartPointed;
		public event EventHandler<FinishMeasuringEventArgs> FinishMeasuring;

		#endregion

		#region プロパティ

		/// <summary>
		/// The paint code reads this field directly to decide how the in-progress points are shown.
		/// </summary>
		private ModeEnum m_Mode = ModeEnum.None;
		/// <summary>
		/// Makes Changed report true even when the contents match the snapshot.
		/// </summary>
		private bool m_Changed = false;
		/// <summary>
		/// Snapshot of GetContents taken when Changed was last set to false; Changed compares the
		/// current contents against it.
		/// </summary>
		private string m_SavedContents = null;

		/// <summary>マウス操作モード。変えると指示途中の点と選択を破棄する</summary>
		public ModeEnum Mode
		{
			get { return m_Mode; }
			set { m_Mode = value; ClearPointBuffer(); }
		}

		/// <summary>範囲選択の方法</summary>
		public SelectModeEnum SelectMode { get; set; } = SelectModeEnum.Normal;

		/// <summary>trueの間、ドラッグした範囲を拡大表示する(1回で解除)</summary>
		public bool AreaZoom { get; set; }

		/// <summary>
		/// 図面が変更されたか。最後に false にしたときと内容(Saveで書く内容)が違えば true。
		/// false にするとその時の内容を基準にする
		/// </summary>
		public bool Changed
		{
			// GetContents is called on every read, so edits that never touch m_Changed still show
			// up as a difference from the snapshot.
			get { return m_Changed || GetContents() != m_SavedContents; }
			set
			{
				m_Changed = value;
				// Setting true leaves the old snapshot in place; only false takes a new one.
				if (!value) m_SavedContents = GetContents();
			}
		}

		/// <summary>表示の移動量X(図面座標)</summary>
		public float X { get; set; }
		/// <summary>表示の移動量Y(図面座標)</summary>
		public float Y { get; set; }
		/// <summary>原点の左端からの距離(ピクセル)</summary>
		public int LeftMargin { get; set; }
		/// <summary>原点の下端からの距離(ピクセル)</summary>
		public int BottomMargin { get; set; }
		/// <summary>全体表示のときの右余白(ピクセル)</summary>
		public int RightMargin { get; set; }
		/// <summary>全体表示のときの上余白(ピクセル)</summary>
		public int TopMargin { get; set; }
		/// <summary>全体表示の倍率(ピクセル/mm)</summary>
		public float Ratio { get; set; } = 1f;
		/// <summary>全体表示に対する拡大率</summary>
		public float ZoomingRatio { get; set; } = 1f;
		/// <summary>全体表示する範囲の幅(mm)。グリッドの方が広ければグリッド全体</summary>
		public float XMax { get; set; }
		/// <summary>全体表示する範囲の高さ(mm)</summary>
		public float YMax { get; set; }
		/// <summary>X方向のグリッド線の数(原点から右)</summary>
		public int XGrid { get; set; }
		/// <summary>Y方向のグリッド線の数(原点から上)</summary>
		public int YGrid { get; set; }
		/// <summary>原点から左のグリッド線の数</summary>
		public int MinusXGrid { get; set; }
		/// <summary>原点から下のグリッド線の数</summary>
		public int MinusYGrid { get; set; }
		/// <summary>グリッドのX間隔(mm)</summary>
		public float XPitch { get; set; } = 100f;
		/// <summary>グリッドのY間隔(mm)</summary>
		public float YPitch { get; set; } = 100f;
		public bool GridLineVisible { get; set; }
		public Color GridLineColor { get; set; } = Color.White;
		/// <summary>グリッド線の影(1ピクセル右下にずらして描く)の色</summary>
		public Color GridShadowColor { get; set; } = Color.DarkGray;
		public DashStyle GridLineStyle { get; set; } = DashStyle.Solid;
		public float GridLineWidth { get; set; } = 1f;
		/// <summary>クリックを線の端点にスナップする</summary>
		public bool SnapLineEnd { get; set; }
		/// <summary>クリックを点オブジェクトにスナップする</summary>
		public bool SnapPointObject { get; set; }
		/// <summary>指示途中の点の最大数</summary>
		public int MaxVertex { get; set; } = 100;
		/// <summary>選択オブジェクトの頂点に描くマーカー</summary>
		public PointShapeEnum MarkerShape { get; set; } = PointShapeEnum.Square;
		/// <summary>マーカーの大きさ(ピクセル)</summary>
		public Size MarkerSize { get; set; } = new Size(10, 10);
		public Color MarkerColor { get; set; } = Color.Black;
		public bool MarkerFill { get; set; } = true;
		public DashStyle MarkerStyle { get; set; } = DashStyle.Solid;
		public float MarkerWidth { get; set; } = 1f;
		/// <summary>ストレッチ点の表示の大きさ(mm)</summary>
		public SizeF StretchPointSize { get; set; } = new SizeF(50f, 50f);

		// 以下はデザイナが設定する値で、このパネルの動作には使わない
		public bool AddGridLine { get; set; }
		public bool AllowMove { get; set; }
		public bool AllowObjectMove { get; set; }
		public bool AllowResize { get; set; }
		public bool CheckApplicationName { get; set; }
		public float[] DashDotDotPattern { get; set; }
		public float[] DashDotPattern { get; set; }
		public float[] DashPattern { get; set; }
		public float[] DotPattern { get; set; }
		public float DeformLine { get; set; }
		public string[] DeformLineLayers { get; set; }
		public float DeformPoint { get; set; }
		public string[] DeformPointLayers { get; set; }
		public DrawingModeEnum DrawingMode { get; set; }
		public float DrawingRatio { get; set; }
		public float DrawingScale { get; set; }
		public bool HighSpeedSnap { get; set; }
		public byte[] ImageData { get; set; }
		public float ImageDensity { get; set; }
		public PointF ImageOrigin { get; set; }
		public Size ImageSize { get; set; }
		public bool ImageVisible { get; set; }
		public bool IsImageLast { get; set; }
		public bool IsMoving { get; set; }
		public bool IsResizing { get; set; }
		public bool IsSnapFree { get; set; }
		public string[] LastDrawArcLayers { get; set; }
		public string[] LastDrawBaseLineLayers { get; set; }
		public string[] LastDrawCircleLayers { get; set; }
		public string[] LastDrawDimensionLayers { get; set; }
		public string[] LastDrawLineLayers { get; set; }
		public string[] LastDrawPointLayers { get; set; }
		public string[] LastDrawPolygonLayers { get; set; }
		public string[] LastDrawPolylineLayers { get; set; }
		public string[] LastDrawRectangleLayers { get; set; }
		public string[] LastDrawStringLayers { get; set; }
		public string[] LastDrawTableLayers { get; set; }
		public string LicenseKey { get; set; }
		public Rectangle[] MarkerRect { get; set; }
		public int MaxUndo { get; set; }
		public string Object { get; set; }
		public string OfflineCode { get; set; }
		public float OffsetX { get; set; }
		public float OffsetY { get; set; }
		public Point Origin { get; set; }
		public string RedoFileName { get; set; }
		public bool Redraw { get; set; }
		public bool RightAngleOnly { get; set; }
		public string SerialCode { get; set; }
		public bool ShowCenterMarker { get; set; }
		public bool ShowConerMarker { get; set; }
		public bool ShowMidMarker { get; set; }
		public bool SnapCrossPoint { get; set; }
		public bool SnapDimensionEnd { get; set; }
		public bool SnapGuideRectangleVertex { get; set; }
		public SnapModeEnum SnapMode { get; set; }
		public bool SnapPolygonSideCrossPoint { get; set; }
		public bool SnapPolygonVertex { get; set; }
		public bool SnapRectangleVertex { get; set; }
		public object StretchRect { get; set; }
		public object TableTemp { get; set; }
		public float TextRatio { get; set; }
		public float TrimR { get; set; }
		public string UndoFileName { get; set; }
		public bool UseRightClick { get; set; }

		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public DrawingPanel()
		{
			// Painting goes to an off-screen buffer first, which avoids flicker when Invalidate
			// redraws the whole drawing.
			DoubleBuffered = true;
			// Created in the constructor because it is handed this panel.
			RectRubberBand = new RubberBand(this);
		}

		#region 座標変換

		/// <summary>
		/// 現在の表示倍率(ピクセル/mm)
		/// </summary>
		private float ViewScale { get { return Ratio * ZoomingRatio; } }

		/// <summary>
		/// ピクセル座標を図面座標にする
		/// </summary>
		public PointF ConvertToWcs(Point p)
		{
			// Pixel positions go through the same inverse mapping as ToWcs, including the flip in
			// Y.
			return ToWcs(p.X, p.Y);
		}

		/// <summary>
		/// ピクセルの長さを図面の長さにする
		/// </summary>
		public float ConvertToWcs(int length)
		{
			// Lengths ignore the margins and the view offset; only the scale applies. Example: 50
			// pixels at ViewScale 0.25 is 200 mm.
			return length / ViewScale;
		}

		/// <summary>
		/// ピクセルの大きさを図面の大きさにする
		/// </summary>
		public SizeF ConvertToWcs(Size size)
		{
			return new SizeF(size.Width / ViewScale, size.Height / ViewScale);
		}

		/// <summary>
		/// ピクセル位置の図面座標を文字列にする(ステータスバー表示用)
		/// </summary>
		public string GetWcsPointString(Point p)
		{
			PointF w = ConvertToWcs(p);
			// The "0" format rounds each coordinate to a whole number.
			return "X=" + w.X.ToString("0") + " Y=" + w.Y.ToString("0");
		}

		private PointF ToWcs(float px, float py)
		{
			// Inverse of ToPixel: it subtracts the margin, divides by the scale and removes the
			// view offset. Y is measured up from Height - BottomMargin because pixel Y grows
			// downward.
			return new PointF((px - LeftMargin) / ViewScale - X, (Height - BottomMargin - py) / ViewScale - Y);
		}

		private PointF ToPixel(PointF w)
		{
			// Maps drawing coordinates (mm, Y up) to pixels: x = LeftMargin + (w.X + X) ×
			// ViewScale, y = Height − BottomMargin − (w.Y + Y) × ViewScale. Example: LeftMargin
			// 20, X 0, ViewScale 0.5 and w.X 100 give x = 70. Height is read on each call, so the
			// origin stays BottomMargin above the bottom edge when the panel is resized.
			return new PointF(LeftMargin + (w.X + X) * ViewScale, Height - BottomMargin - (w.Y + Y) * ViewScale);
		}

		private PointF[] ToPixel(PointF[] ws)
		{
			// Returns a new array and leaves the input unchanged.
			PointF[] ps = new PointF[ws.Length];
			for (int i = 0; i < ws.Length; i++) ps[i] = ToPixel(ws[i]);
			return ps;
		}

		#endregion

		#region 表示範囲

		/// <summary>
		/// 拡大率を設定する。ratio が0なら全体表示(Ratioを計算しなおし、拡大率1、移動量0)。
		/// それ以外は pixel の位置の図面座標を動かさずに拡大率を ratio にする。
		/// </summary>
		/// <param name="pixel">拡大の中心(ピクセル)</param>
		/// <param name="ratio">全体表示に対する拡大率</param>
		/// <param name="inStep">拡大1段の倍率(倍率はratioで直接指定するので使わない)</param>
		/// <param name="outStep">縮小1段の倍率(同上)</param>
		public void Zoom(Point pixel, float ratio, float inStep, float outStep)
		{
			// A zero or negative ratio means show the whole drawing.
			if (ratio <= 0f)
			{
				// The extent fitted to the panel is the larger of the stated size and the positive
				// grid extent; MinusXGrid and MinusYGrid are not included. Example: XMax 5000 with
				// 30 grid lines at pitch 100 fits 5000 mm.
				float w = Math.Max(XMax, XGrid * XPitch);
				float h = Math.Max(YMax, YGrid * YPitch);
				float rx = (Width - LeftMargin - RightMargin) / w;
				float ry = (Height - BottomMargin - TopMargin) / h;
				// Ratio is replaced only when both extents and the free space are positive, so an
				// empty drawing or a panel smaller than its margins keeps the previous ratio.
				if (w > 0 && h > 0 && rx > 0 && ry > 0) Ratio = Math.Min(rx, ry);
				ZoomingRatio = 1f;
				X = 0f;
				Y = 0f;
			}
			else
			{
				// The drawing point under the given pixel is found with the old scale, before
				// ZoomingRatio changes.
				PointF c = ConvertToWcs(pixel);
				ZoomingRatio = ratio;
				// X and Y are then solved so that ToPixel maps c back to the same pixel under the
				// new scale, which keeps that spot still. Example: LeftMargin 0, pixel.X 400, c.X
				// 100 and a new ViewScale of 2 give X = 400 / 2 − 100 = 100.
				X = (pixel.X - LeftMargin) / ViewScale - c.X;
				Y = (Height - BottomMargin - pixel.Y) / ViewScale - c.Y;
			}
			// Queues a repaint, and OnPaint draws with the new view.
			Invalidate();
		}

		/// <summary>
		/// 図面を (dx, dy) (図面座標)だけずらして表示する
		/// </summary>
		public void Shift(float dx, float dy)
		{
			// The shift is added in drawing units, so the shift on screen is dx × ViewScale
			// pixels.
			X += dx;
			Y += dy;
			Invalidate();
		}

		/// <summary>
		/// ピクセルの矩形が表示全体になるように拡大する
		/// </summary>
		private void ZoomToRectangle(Rectangle r)
		{
			// Rectangles under 2 pixels in either direction are ignored, which also avoids
			// dividing by a zero width or height.
			if (r.Width < 2 || r.Height < 2) return;
			// The rectangle's centre is taken in drawing coordinates before the zoom changes.
			PointF c = ToWcs(r.X + r.Width / 2f, r.Y + r.Height / 2f);
			// The zoom grows by the smaller of the two fit factors, so the whole rectangle stays
			// visible. Example: an 800×600 panel and a 200×100 rectangle give min(4, 6) = 4.
			ZoomingRatio *= Math.Min((float)Width / r.Width, (float)Height / r.Height);
			// X and Y are solved so that ToPixel puts that centre at the middle of the panel.
			X = (Width / 2f - LeftMargin) / ViewScale - c.X;
			Y = (Height / 2f - BottomMargin) / ViewScale - c.Y;
			Invalidate();
		}

		#endregion

		#region 静的メソッド

		/// <summary>
		/// pointをbasePoint中心にangle度(反時計回り)回転した点
		/// </summary>
		public static PointF GetRotatedPoint(PointF point, PointF basePoint, float angle)
		{
			return Dxf.GetRotatedPoint(point, basePoint, angle);
		}

		/// <summary>
		/// 2点間の距離
		/// </summary>
		public static float GetDistanceFromPtoP(PointF p1, PointF p2)
		{
			float dx = p2.X - p1.X;
			float dy = p2.Y - p1.Y;
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// 点と線分の距離(垂線の足が線分の外なら近い方の端点までの距離)
		/// </summary>
		public static float GetDistanceFromPtoL(PointF p, LineObject line)
		{
			return GetDistanceFromPtoL(p, line.Start, line.End);
		}

		private static float GetDistanceFromPtoL(PointF p, PointF s, PointF e)
		{
			float dx = e.X - s.X;
			float dy = e.Y - s.Y;
			float len2 = dx * dx + dy * dy;
			// A zero-length segment is a single point.
			if (len2 == 0f) return GetDistanceFromPtoP(p, s);
			// t is where p projects onto the segment, as a fraction of its length, clamped to 0..1
			// so the nearest point stays on the segment. Example: s (0,0), e (10,0) and p (15,5)
			// give t = 1.5, clamped to 1, so the distance is measured to (10,0) and is about 7.07.
			float t = Math.Max(0f, Math.Min(1f, ((p.X - s.X) * dx + (p.Y - s.Y) * dy) / len2));
			return GetDistanceFromPtoP(p, new PointF(s.X + t * dx, s.Y + t * dy));
		}

		/// <summary>
		/// 2点の中点
		/// </summary>
		public static PointF GetMidPoint(PointF p1, PointF p2)
		{
			return new PointF((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f);
		}

		#endregion

		/// <summary>
		/// 図面オブジェクトの種類
		/// </summary>
		public ObjectEnum GetType(object obj)
		{
			// The checks run in order, so an object that passes more than one test gets the first
			// match; anything that passes none gives None.
			if (obj is PointObject) return ObjectEnum.DrawingPoint;
			if (obj is LineObject) return ObjectEnum.DrawingLine;
			if (obj is PolygonObject) return ObjectEnum.DrawingPolygon;
			if (obj is RectangleObject) return ObjectEnum.DrawingRectangle;
			if (obj is StringObject) return ObjectEnum.DrawingString;
			return ObjectEnum.None;
		}

		/// <summary>
		/// 新規図面にする(全オブジェクト、ジョブ情報、内部スタックを消去し、変更なしにする)
		/// </summary>
		public void New()
		{
			// Passing false removes every collection, lines and strings included.
			ClearAll(false);
			m_JobInfo.Clear();
			UndoStack.Clear();
			RedoStack.Clear();
			// Set after clearing, so the empty drawing becomes the saved snapshot and Changed
			// reads false until something changes.
			Changed = false;
		}

		/// <summary>
		/// 全オブジェクトを消去する
		/// </summary>
		/// <param name="exceptLinesAndStrings">trueなら線と文字列は残す</param>
		public void ClearAll(bool exceptLinesAndStrings)
		{
			// Selection, pending points and the string buffer are emptied even when lines and
			// strings are kept.
			ClearSelectedObject();
			ClearPointBuffer();
			m_StringBuffer.Clear();
			m_Points.Clear();
			m_BaseLines.Clear();
			m_Polygons.Clear();
			m_Rectangles.Clear();
			m_Arcs.Clear();
			m_Dimensions.Clear();
			if (!exceptLinesAndStrings)
			{
				m_Lines.Clear();
				m_Strings.Clear();
			}
			// Repaints so the cleared objects disappear from the panel.
			Invalidate();
		}
	}
}
