/*
 * Models a closed polygon by its vertex array and answers questions about its size, what it
 * contains and where things lie relative to it. Almost every calculation starts from Vertices,
 * which drops consecutive repeats and a closing point equal to the first, so the ring may be given
 * closed or open. Side turns the vertices into edges in order, joining the last vertex back to the
 * first. SignedArea gives the winding direction, and SideLocation, Corner and GetLocation use its
 * sign to find which side is inside, so clockwise and counter-clockwise input give the same
 * results. Containment combines the crossing test in RawInside with IsOnLine, because the crossing
 * test is undecided for points on an edge.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// ポリゴンオブジェクト。
	/// 辺は内側が右にあれば Left、左なら Right、上なら Bottom、下なら Top の辺です。
	/// 頂点は出隅なら TopLeft のように上下+左右、入隅なら LeftTop のように左右+上下で表します。
	/// </summary>
	public class PolygonObject : DrawingObject
	{
		/// <summary>
		/// May end with a repeated closing vertex. The constructor stores a copy of the caller's
		/// array, but the Points setter stores the array it is given.
		/// </summary>
		private PointF[] m_Points;
		/// <summary>
		/// The diagonal settings below are carried along by Clone and ToRectangleObject.
		/// </summary>
		private bool m_ShowCrossLine = false;
		private Color m_CrossColor = Color.Black;
		private DashStyle m_CrossStyle = DashStyle.Solid;
		private float m_CrossWidth = 1f;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="points">頂点</param>
		public PolygonObject( PointF[] points )
		{
			// Cloning the array means later changes to the caller's array do not reshape the
			// polygon; a null array throws NullReferenceException.
			m_Points = (PointF[])points.Clone();
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public PolygonObject( PointF[] points, string name, Color color, float width, DashStyle style, string layer ) : this( points )
		{
			Name = name;
			Color = color;
			Width = width;
			Style = style;
			Layer = layer;
		}

		#region 属性

		/// <summary>頂点</summary>
		public PointF[] Points { get { return m_Points; } set { m_Points = value; } }

		/// <summary>対角線を表示するか</summary>
		public bool ShowCrossLine { get { return m_ShowCrossLine; } set { m_ShowCrossLine = value; } }

		/// <summary>対角線の色</summary>
		public Color CrossColor { get { return m_CrossColor; } set { m_CrossColor = value; } }

		/// <summary>対角線の線種</summary>
		public DashStyle CrossStyle { get { return m_CrossStyle; } set { m_CrossStyle = value; } }

		/// <summary>対角線の線幅</summary>
		public float CrossWidth { get { return m_CrossWidth; } set { m_CrossWidth = value; } }

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public PolygonObject Clone()
		{
			// m_Points goes through the constructor's array clone, so the copy has its own
			// vertices and moving one polygon does not move the other.
			PolygonObject p = new PolygonObject( m_Points );
			p.CopyBase( this );
			p.CopyCross( m_ShowCrossLine, m_CrossColor, m_CrossStyle, m_CrossWidth );
			return p;
		}

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public override DrawingObject CloneObject()
		{
			return Clone();
		}

		internal void CopyCross( bool show, Color color, DashStyle style, float width )
		{
			m_ShowCrossLine = show;
			m_CrossColor = color;
			m_CrossStyle = style;
			m_CrossWidth = width;
		}

		/// <summary>
		/// 指定量だけ移動します。
		/// </summary>
		public override void Move( float dx, float dy )
		{
			// Replaces each element of the array in place, since PointF is a struct.
			for ( int i = 0; i < m_Points.Length; i++ ) m_Points[i] = new PointF( m_Points[i].X + dx, m_Points[i].Y + dy );
		}

		/// <summary>
		/// 外接矩形の矩形オブジェクトを返します。
		/// </summary>
		public RectangleObject ToRectangleObject()
		{
			// Builds the bounding box from LeftBottom and MaxSize, so a polygon that is not a
			// rectangle loses its shape. The other attributes come from CopyFrom and the diagonal
			// settings from CopyCross.
			RectangleObject r = new RectangleObject( LeftBottom, MaxSize );
			r.CopyFrom( this );
			r.CopyCross( m_ShowCrossLine, m_CrossColor, m_CrossStyle, m_CrossWidth );
			return r;
		}

		/// <summary>
		/// 形状以外の属性を写します。
		/// </summary>
		internal void CopyFrom( DrawingObject src )
		{
			CopyBase( src );
		}

		#endregion

		#region 寸法

		/// <summary>最小X</summary>
		public float Xmin { get { float v = float.MaxValue; foreach ( PointF p in m_Points ) v = Math.Min( v, p.X ); return v; } }

		/// <summary>最大X</summary>
		public float Xmax { get { float v = float.MinValue; foreach ( PointF p in m_Points ) v = Math.Max( v, p.X ); return v; } }

		/// <summary>最小Y</summary>
		public float Ymin { get { float v = float.MaxValue; foreach ( PointF p in m_Points ) v = Math.Min( v, p.Y ); return v; } }

		/// <summary>最大Y</summary>
		public float Ymax { get { float v = float.MinValue; foreach ( PointF p in m_Points ) v = Math.Max( v, p.Y ); return v; } }

		/// <summary>左端X</summary>
		public float Left { get { return Xmin; } }

		/// <summary>右端X</summary>
		public float Right { get { return Xmax; } }

		/// <summary>上端Y</summary>
		public float Top { get { return Ymax; } }

		/// <summary>下端Y</summary>
		public float Bottom { get { return Ymin; } }

		/// <summary>外接矩形の左下</summary>
		public PointF LeftBottom { get { return new PointF( Xmin, Ymin ); } }

		/// <summary>外接矩形の左上</summary>
		public PointF LeftTop { get { return new PointF( Xmin, Ymax ); } }

		/// <summary>外接矩形の右下</summary>
		public PointF RightBottom { get { return new PointF( Xmax, Ymin ); } }

		/// <summary>外接矩形の右上</summary>
		public PointF RightTop { get { return new PointF( Xmax, Ymax ); } }

		/// <summary>外接矩形の大きさ</summary>
		public SizeF MaxSize { get { return new SizeF( Xmax - Xmin, Ymax - Ymin ); } }

		/// <summary>外接矩形の短辺の長さ</summary>
		public float ShortLength { get { SizeF s = MaxSize; return Math.Min( s.Width, s.Height ); } }

		/// <summary>
		/// 面積を返します。
		/// </summary>
		public float GetArea()
		{
			// The absolute value makes the area positive for either winding. For example, vertices
			// (0,0), (100,0), (100,50), (0,50) give 5000.
			return (float)Math.Abs( SignedArea() );
		}

		/// <summary>重心</summary>
		public PointF GravityCenter
		{
			get
			{
				List<PointF> v = Vertices();
				double a = SignedArea();
				double cx = 0, cy = 0;
				// With an area within Eps of zero, as for collinear points or fewer than three
				// vertices, the centroid formula would divide by almost nothing. The plain average
				// of the vertices is used instead, and PointF.Empty when there are no vertices.
				if ( Math.Abs( a ) <= LineObject.Eps )
				{
					foreach ( PointF p in v ) { cx += p.X; cy += p.Y; }
					return v.Count == 0 ? PointF.Empty : new PointF( (float)( cx / v.Count ), (float)( cy / v.Count ) );
				}
				// Each edge adds the sum of its end coordinates times its cross term, and the
				// total is divided by six times the signed area, so the sign cancels for either
				// winding. For example, the 100 by 50 rectangle gives cx = 1,500,000 and cy =
				// 750,000 over 30,000, which is (50, 25).
				for ( int i = 0; i < v.Count; i++ )
				{
					PointF p = v[i], q = v[( i + 1 ) % v.Count];
					double c = (double)p.X * q.Y - (double)q.X * p.Y;
					cx += ( p.X + q.X ) * c;
					cy += ( p.Y + q.Y ) * c;
				}
				return new PointF( (float)( cx / ( 6 * a ) ), (float)( cy / ( 6 * a ) ) );
			}
		}

		/// <summary>重心X</summary>
		public float Gx { get { return GravityCenter.X; } }

		/// <summary>重心Y</summary>
		public float Gy { get { return GravityCenter.Y; } }

		#endregion

		#region 辺

		/// <summary>辺(頂点の順)</summary>
		public LineObject[] Side
		{
			get
			{
				List<PointF> v = Vertices();
				// Fewer than two vertices give no sides. Two vertices give two sides, there and
				// back.
				LineObject[] sides = new LineObject[v.Count < 2 ? 0 : v.Count];
				// The modulo joins the last vertex back to the first.
				for ( int i = 0; i < sides.Length; i++ ) sides[i] = new LineObject( v[i], v[( i + 1 ) % v.Count] );
				return sides;
			}
		}

		/// <summary>最も左の Left の辺。無ければ null。</summary>
		public LineObject LeftSide { get { return FindSide( PolygonLocationEnum.Left, l => -l.MidPoint.X ); } }

		/// <summary>最も右の Right の辺。無ければ null。</summary>
		public LineObject RightSide { get { return FindSide( PolygonLocationEnum.Right, l => l.MidPoint.X ); } }

		/// <summary>最も上の Top の辺。無ければ null。</summary>
		public LineObject TopSide { get { return FindSide( PolygonLocationEnum.Top, l => l.MidPoint.Y ); } }

		/// <summary>最も下の Bottom の辺。無ければ null。</summary>
		public LineObject BottomSide { get { return FindSide( PolygonLocationEnum.Bottom, l => -l.MidPoint.Y ); } }

		/// <summary>
		/// Keeps the side of the requested kind with the highest score. Because the comparison is
		/// strict, the earlier side wins a tie. The callers negate X or Y, so "highest" means the
		/// leftmost or lowest midpoint.
		/// </summary>
		private LineObject FindSide( PolygonLocationEnum loc, Func<LineObject, float> score )
		{
			LineObject found = null;
			foreach ( LineObject s in Side )
			{
				if ( SideLocation( s ) == loc && ( found == null || score( s ) > score( found ) ) ) found = s;
			}
			return found;
		}

		#endregion

		#region 判定

		/// <summary>
		/// 点が内部(辺上を除く)にあるかを返します。
		/// </summary>
		public bool IsInside( PointF point )
		{
			// RawInside is undecided on an edge, so points on an edge or at a vertex are ruled out
			// first.
			return !IsOnLine( point, true ) && RawInside( point );
		}

		/// <summary>
		/// 点オブジェクトが内部(辺上を除く)にあるかを返します。
		/// </summary>
		public bool IsInside( PointObject point )
		{
			return IsInside( point.Point );
		}

		/// <summary>
		/// 点が内部または辺上にあるかを返します。
		/// </summary>
		public bool IsInsideOrOnline( PointF point )
		{
			// The edge test runs first, so boundary points count whatever the crossing test would
			// say.
			return IsOnLine( point, true ) || RawInside( point );
		}

		/// <summary>
		/// ポリゴンが内部または辺上にある(はみ出さない)かを返します。
		/// </summary>
		public bool IsInsideOrOnline( PolygonObject polygon )
		{
			foreach ( LineObject s in polygon.Side )
			{
				// Each side's start must be inside or on this polygon, and the whole side must lie
				// within it, with edges counting as inside.
				if ( !IsInsideOrOnline( s.Start ) || !IsInclude( s, true, false ) ) return false;
			}
			// Reached only when every side passed. A polygon without sides is reported as not
			// contained.
			return polygon.Side.Length > 0;
		}

		/// <summary>
		/// 点が辺上にあるかを返します。
		/// </summary>
		/// <param name="point">点</param>
		/// <param name="includeVertex">頂点を含むか</param>
		public bool IsOnLine( PointF point, bool includeVertex )
		{
			// With includeVertex false, a point at a vertex returns false at once, even though it
			// also lies on two sides.
			if ( !includeVertex && VertexIndex( point ) >= 0 ) return false;
			foreach ( LineObject s in Side )
			{
				// Contains includes the side's ends, so vertices are also found here when
				// includeVertex is true.
				if ( s.Contains( point, true ) ) return true;
			}
			return false;
		}

		/// <summary>
		/// 点が出隅の頂点かを返します。
		/// </summary>
		public bool IsExternalCorner( PointF point )
		{
			return Corner( point ) > 0;
		}

		/// <summary>
		/// 点が入隅の頂点かを返します。
		/// </summary>
		public bool IsInternalCorner( PointF point )
		{
			return Corner( point ) < 0;
		}

		/// <summary>
		/// 同じ頂点の集まりかを返します(順序は問いません)。
		/// </summary>
		public bool IsMatch( PolygonObject polygon )
		{
			// Compares the cleaned vertex lists. Order and starting vertex do not matter; the
			// counts must be equal and each vertex here must have a near match in the other
			// polygon.
			List<PointF> a = Vertices(), b = polygon.Vertices();
			if ( a.Count != b.Count ) return false;
			foreach ( PointF p in a )
			{
				if ( !b.Exists( q => LineObject.Same( p, q ) ) ) return false;
			}
			return true;
		}

		/// <summary>
		/// 線がポリゴンに含まれるかを返します。
		/// </summary>
		/// <param name="line">線</param>
		/// <param name="onLine">辺上を内部とみなすか</param>
		/// <param name="partial">一部でも含まれればよいか(false は全体が含まれること)</param>
		public bool IsInclude( LineObject line, bool onLine, bool partial )
		{
			return IncludedLine( line, onLine, partial ) != null;
		}

		/// <summary>
		/// 線のうちポリゴンに含まれる部分を返します。含まれる部分が分かれるときは最も長い部分。無ければ null。
		/// </summary>
		/// <param name="line">線</param>
		/// <param name="onLine">辺上を内部とみなすか</param>
		/// <param name="partial">一部でも含まれればよいか(false は全体が含まれるときだけ線全体を返す)</param>
		public LineObject IncludedLine( LineObject line, bool onLine, bool partial )
		{
			double len = line.GetLength();
			// A line of zero length has no spans to test and gives null.
			if ( len <= LineObject.Eps ) return null;
			// 線上の区切り点(端点、辺との交点、線上の頂点)
			List<KeyValuePair<double, PointF>> cuts = new List<KeyValuePair<double, PointF>>();
			// The ends are keyed 0 and len, and the other cuts are keyed by line.Param, so they
			// sort between the two ends.
			cuts.Add( new KeyValuePair<double, PointF>( 0, line.Start ) );
			cuts.Add( new KeyValuePair<double, PointF>( len, line.End ) );
			foreach ( LineObject s in Side )
			{
				// A NaN coordinate means no crossing was found, which the next line checks.
				PointF c = line.GetCrossPoint( s, false );
				if ( !float.IsNaN( c.X ) ) cuts.Add( new KeyValuePair<double, PointF>( line.Param( c ), c ) );
			}
			foreach ( PointF v in Vertices() )
			{
				// Vertices lying strictly inside the line also become cuts, so a span that passes
				// through a corner is split there.
				if ( line.Contains( v, false ) ) cuts.Add( new KeyValuePair<double, PointF>( line.Param( v ), v ) );
			}
			cuts.Sort( ( a, b ) => a.Key.CompareTo( b.Key ) );
			// 区間の中点で内外を判定し、続く区間をまとめる
			LineObject best = null;
			PointF from = PointF.Empty;
			bool inside = false, whole = true;
			for ( int i = 0; i + 1 < cuts.Count; i++ )
			{
				// Cuts closer together than Eps, such as a crossing at a vertex that was also
				// added as a vertex, give empty spans and are skipped.
				if ( cuts[i + 1].Key - cuts[i].Key <= LineObject.Eps ) continue;
				PointF a = cuts[i].Value, b = cuts[i + 1].Value;
				PointF m = new PointF( ( a.X + b.X ) / 2f, ( a.Y + b.Y ) / 2f );
				// No cut lies inside a span, so its midpoint stands for the whole span. onLine
				// decides whether a span running along an edge counts as inside.
				bool inMid = onLine ? IsInsideOrOnline( m ) : IsInside( m );
				// from marks where the current inside run began and stays set across the run's
				// later spans, so consecutive inside spans merge into one segment.
				if ( inMid && !inside ) from = a;
				if ( !inMid ) whole = false;
				if ( inMid ) best = Longer( best, line, from, b );
				inside = inMid;
			}
			// Without partial the result is all or nothing: a clone of the whole line if every
			// span was inside, otherwise null. For example, (-50,25)-(50,25) against the 100 by 50
			// rectangle at the origin has cuts at 0, 50 and 100. Its first span is outside, so
			// partial false gives null and partial true gives (0,25)-(50,25).
			if ( !partial ) return whole && best != null ? line.Clone() : null;
			return best;
		}

		private static LineObject Longer( LineObject best, LineObject line, PointF from, PointF to )
		{
			// The existing best is kept unless the new run is longer. A run that grows span by
			// span replaces its own shorter earlier version.
			if ( best != null && best.GetLength() >= LineObject.Distance( from, to ) ) return best;
			// Starts from a clone, so the returned segment is a separate object from line and only
			// its ends change.
			LineObject l = line.Clone();
			l.Start = from;
			l.End = to;
			return l;
		}

		#endregion

		#region 位置

		/// <summary>
		/// 点の位置を返します。頂点なら隅(出隅 TopLeft 等、入隅 LeftTop 等)、辺上なら辺(Left 等)、
		/// 内部なら Contain、外部なら None。
		/// </summary>
		public PolygonLocationEnum GetLocation( PointF point )
		{
			List<PointF> v = Vertices();
			int i = VertexIndex( point );
			if ( i >= 0 )
			{
				// prev is the edge arriving at the vertex and next the edge leaving it; the
				// indices wrap around the vertex list.
				PolygonLocationEnum prev = SideLocation( new LineObject( v[( i + v.Count - 1 ) % v.Count], v[i] ) );
				PolygonLocationEnum next = SideLocation( new LineObject( v[i], v[( i + 1 ) % v.Count] ) );
				bool prevH = prev == PolygonLocationEnum.Top || prev == PolygonLocationEnum.Bottom;
				bool nextH = next == PolygonLocationEnum.Top || next == PolygonLocationEnum.Bottom;
				int corner = Corner( point );
				// At a vertex with no turn, or where both edges are of the same kind (both
				// Top/Bottom or both Left/Right), the leaving edge's kind is returned.
				if ( corner == 0 || prevH == nextH ) return next;
				// The enum name is built from strings. An external corner puts the Top/Bottom kind
				// first and an internal corner puts the Left/Right kind first. For example, in the
				// counter-clockwise rectangle (0,0), (100,0), (100,50), (0,50), vertex (0,0)
				// arrives on a Left edge, leaves on a Bottom edge and is external, which gives
				// BottomLeft.
				string h = ( prevH ? prev : next ).ToString(), w = ( prevH ? next : prev ).ToString();
				return (PolygonLocationEnum)Enum.Parse( typeof( PolygonLocationEnum ), corner > 0 ? h + w : w + h );
			}
			foreach ( LineObject s in Side )
			{
				// A point that is not a vertex lands on one side here, ends included.
				if ( s.Contains( point, true ) ) return SideLocation( s );
			}
			// The crossing test runs only after the point has been found to be off the boundary.
			return RawInside( point ) ? PolygonLocationEnum.Contain : PolygonLocationEnum.None;
		}

		/// <summary>
		/// 線の位置を返します。辺に重なれば その辺(Left 等)、内部なら Contain、それ以外は None。
		/// </summary>
		public PolygonLocationEnum GetLocation( LineObject line )
		{
			foreach ( LineObject s in Side )
			{
				// The first side that the line overlaps, in vertex order, decides the result.
				if ( s.IsDuplicate( line ) ) return SideLocation( s );
			}
			// Otherwise the whole line must lie inside, with edges counting as inside; a line that
			// is partly outside gives None.
			return IsInclude( line, true, false ) ? PolygonLocationEnum.Contain : PolygonLocationEnum.None;
		}

		/// <summary>
		/// 線が重なる辺を返します(LeftSide 等)。辺に重ならず内部にあれば Contain、それ以外は Error。
		/// </summary>
		public PolygonLocationEnum GetDuplicatedLocation( LineObject line )
		{
			foreach ( LineObject s in Side )
			{
				// SideLocation returns only Left, Right, Top or Bottom, so appending "Side" always
				// names an existing member, such as LeftSide.
				if ( s.IsDuplicate( line ) )
					return (PolygonLocationEnum)Enum.Parse( typeof( PolygonLocationEnum ), SideLocation( s ).ToString() + "Side" );
			}
			// Unlike GetLocation, a line that is neither on a side nor inside gives Error rather
			// than None.
			return IsInclude( line, true, false ) ? PolygonLocationEnum.Contain : PolygonLocationEnum.Error;
		}

		#endregion

		#region 内部計算

		/// <summary>
		/// 連続する重複点と閉じるための終点を除いた頂点を返します。
		/// </summary>
		private List<PointF> Vertices()
		{
			List<PointF> v = new List<PointF>();
			foreach ( PointF p in m_Points )
			{
				// A point equal, within LineObject.Same, to the one just kept is dropped, so
				// repeated clicks at one spot give a single vertex.
				if ( v.Count == 0 || !LineObject.Same( v[v.Count - 1], p ) ) v.Add( p );
			}
			// A last vertex equal to the first is the closing point and is removed; (0,0),
			// (100,0), (100,50), (0,50), (0,0) gives four vertices.
			if ( v.Count > 1 && LineObject.Same( v[0], v[v.Count - 1] ) ) v.RemoveAt( v.Count - 1 );
			return v;
		}

		/// <summary>
		/// 符号付き面積(反時計回りで正)を返します。
		/// </summary>
		private double SignedArea()
		{
			List<PointF> v = Vertices();
			double a = 0;
			for ( int i = 0; i < v.Count; i++ )
			{
				PointF p = v[i], q = v[( i + 1 ) % v.Count];
				// This is the shoelace sum in double. It is positive for counter-clockwise order
				// with Y increasing upward, which is the direction Top = Ymax assumes.
				a += (double)p.X * q.Y - (double)q.X * p.Y;
			}
			return a / 2;
		}

		/// <summary>
		/// 辺の種類(内側の向き)を返します。
		/// </summary>
		private PolygonLocationEnum SideLocation( LineObject side )
		{
			double dx = side.Ex - side.Sx, dy = side.Ey - side.Sy;
			// 内側への法線(反時計回りなら進行方向の左)
			double nx = -dy, ny = dx;
			// For clockwise input the normal is flipped, so it still points inside.
			if ( SignedArea() < 0 ) { nx = -nx; ny = -ny; }
			// The larger normal component decides the kind. An edge at exactly 45 degrees ties and
			// falls through to Bottom or Top.
			if ( Math.Abs( nx ) > Math.Abs( ny ) ) return nx > 0 ? PolygonLocationEnum.Left : PolygonLocationEnum.Right;
			return ny > 0 ? PolygonLocationEnum.Bottom : PolygonLocationEnum.Top;
		}

		private int VertexIndex( PointF point )
		{
			// Indexes into the cleaned vertex list; the result is -1 when the point is not a
			// vertex.
			return Vertices().FindIndex( p => LineObject.Same( p, point ) );
		}

		/// <summary>
		/// 頂点の隅の種類を返します。出隅 1、入隅 -1、頂点でないか直線上の頂点は 0。
		/// </summary>
		private int Corner( PointF point )
		{
			List<PointF> v = Vertices();
			int i = VertexIndex( point );
			// A point that is not a vertex, or a polygon with fewer than three vertices, has no
			// corner.
			if ( i < 0 || v.Count < 3 ) return 0;
			PointF a = v[( i + v.Count - 1 ) % v.Count], b = v[i], c = v[( i + 1 ) % v.Count];
			// This is the cross product of the incoming and outgoing edges; a positive value is a
			// left turn.
			double cross = ( b.X - a.X ) * (double)( c.Y - b.Y ) - ( b.Y - a.Y ) * (double)( c.X - b.X );
			double scale = LineObject.Distance( a, b ) * LineObject.Distance( b, c );
			// A cross product within a millionth of the product of the two edge lengths, that is a
			// turn whose sine is below 1e-6, counts as straight.
			if ( Math.Abs( cross ) <= 1e-6 * scale ) return 0;
			// A turn in the same direction as the winding is an external corner; a turn against it
			// is internal.
			return ( cross > 0 ) == ( SignedArea() > 0 ) ? 1 : -1;
		}

		/// <summary>
		/// 点が内部にあるかを交差数で判定します(辺上は不定)。
		/// </summary>
		private bool RawInside( PointF point )
		{
			List<PointF> v = Vertices();
			bool inside = false;
			// j trails i by one index, starting at the last vertex, so each edge v[j]-v[i] is
			// visited once.
			for ( int i = 0, j = v.Count - 1; i < v.Count; j = i++ )
			{
				// An edge counts when it straddles the point's Y and crosses the horizontal line
				// through the point to the right of it; each such edge flips inside. The straddle
				// test also ensures the two Y values differ, so the division is never by zero.
				if ( ( v[i].Y > point.Y ) != ( v[j].Y > point.Y ) &&
					point.X < ( v[j].X - v[i].X ) * (double)( point.Y - v[i].Y ) / ( v[j].Y - v[i].Y ) + v[i].X )
					inside = !inside;
			}
			return inside;
		}

		#endregion
	}
}
