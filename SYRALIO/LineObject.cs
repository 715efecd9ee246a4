/*
 * A line-segment drawing object that holds two end points plus formatting for a thickness band,
 * fill, hatching, end markers and draw extensions, with tolerance-based plane geometry on top. Its
 * geometry is built from three private primitives: Length, Param (the signed projection distance
 * from Start) and DistanceToLine. These feed Contains, IsParallel and IsCollinear, which in turn
 * drive crossing, overlap, subtraction and division. Every fragment those operations return comes
 * from Piece, a Clone with only its end points replaced. Any field that CopyData skips is
 * therefore lost on every copy, split and subtraction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 線オブジェクト。
	/// 座標の一致と線上の判定には許容差 Eps(0.01)を使います。
	/// Left/Right は水平線ではX、それ以外ではYの小さい方/大きい方の端点で、Bottom/Top も同じ規則です。
	/// </summary>
	public class LineObject : DrawingObject
	{
		/// <summary>座標の許容差</summary>
		internal const double Eps = 0.01;

		/// <summary>
		/// End points are stored exactly as given and nothing here reorders them, so Left, Right,
		/// Bottom and Top are worked out again on every read.
		/// </summary>
		private PointF m_Start;
		private PointF m_End;
		/// <summary>
		/// The formatting defaults mean no band, no fill, no hatching and no end markers. CopyData
		/// copies each of these fields, so any new field must be added there as well.
		/// </summary>
		private float m_Thickness = 0f;
		private bool m_IsFill = false;
		private Color m_FillColor = Color.White;
		private bool m_IsHatching = false;
		private HatchStyle m_HatchingStyle = HatchStyle.BackwardDiagonal;
		private Color m_HatchingForeColor = Color.Black;
		private LineEndShapeEnum m_StartShape = LineEndShapeEnum.None;
		private LineEndShapeEnum m_EndShape = LineEndShapeEnum.None;
		private SizeF m_StartSize = new SizeF( 10f, 10f );
		private SizeF m_EndSize = new SizeF( 10f, 10f );
		private Color m_StartColor = Color.Black;
		private Color m_EndColor = Color.Black;
		private bool m_StartFill = false;
		private bool m_EndFill = false;
		private float m_StartWidth = 1f;
		private float m_EndWidth = 1f;
		private float m_ExtLeftTopLength = 0f;
		private float m_ExtRightBottomLength = 0f;
		private LineLocationEnum m_Location = LineLocationEnum.Center;
		private bool m_Locked = false;
		private bool m_ShowName = false;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		public LineObject( PointF start, PointF end )
		{
			m_Start = start;
			m_End = end;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		/// <param name="name">名前</param>
		public LineObject( PointF start, PointF end, string name ) : this( start, end )
		{
			Name = name;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public LineObject( PointF start, PointF end, string name, Color color, float width, DashStyle style, string layer ) : this( start, end, name )
		{
			Color = color;
			Width = width;
			Style = style;
			Layer = layer;
		}

		#region 座標

		/// <summary>始点</summary>
		public PointF Start { get { return m_Start; } set { m_Start = value; } }

		/// <summary>終点</summary>
		public PointF End { get { return m_End; } set { m_End = value; } }

		/// <summary>始点X</summary>
		public float Sx { get { return m_Start.X; } }

		/// <summary>始点Y</summary>
		public float Sy { get { return m_Start.Y; } }

		/// <summary>終点X</summary>
		public float Ex { get { return m_End.X; } }

		/// <summary>終点Y</summary>
		public float Ey { get { return m_End.Y; } }

		/// <summary>
		/// 始点が小さい側(水平線はX、それ以外はY)の端点か。
		/// </summary>
		private bool StartIsLow
		{
			get
			{
				// Ties go to End: if the compared coordinates are equal, StartIsLow is false and
				// Left returns End. Example: Start (0,5), End (0,2) is not horizontal, and 5 < 2
				// is false, so Left is End (0,2).
				if ( IsHorizontal ) return m_Start.X < m_End.X;
				return m_Start.Y < m_End.Y;
			}
		}

		/// <summary>左端(水平線はXの小さい端、それ以外はYの小さい端)。設定するとその端点を置き換えます。</summary>
		public PointF Left
		{
			get { return StartIsLow ? m_Start : m_End; }
			// The setter replaces whichever end is currently the low one. StartIsLow is
			// re-evaluated on each read, so moving that end past the other changes which end Left
			// refers to afterwards.
			set { if ( StartIsLow ) m_Start = value; else m_End = value; }
		}

		/// <summary>右端(Left でない方の端点)。設定するとその端点を置き換えます。</summary>
		public PointF Right
		{
			get { return StartIsLow ? m_End : m_Start; }
			set { if ( StartIsLow ) m_End = value; else m_Start = value; }
		}

		/// <summary>下端(Left と同じ端点)。</summary>
		public PointF Bottom { get { return Left; } set { Left = value; } }

		/// <summary>上端(Right と同じ端点)。</summary>
		public PointF Top { get { return Right; } set { Right = value; } }

		/// <summary>中点</summary>
		public PointF MidPoint
		{
			get { return new PointF( ( m_Start.X + m_End.X ) / 2f, ( m_Start.Y + m_End.Y ) / 2f ); }
		}

		/// <summary>水平か</summary>
		public bool IsHorizontal { get { return Math.Abs( m_Start.Y - m_End.Y ) <= Eps; } }

		/// <summary>垂直か</summary>
		public bool IsVertical { get { return Math.Abs( m_Start.X - m_End.X ) <= Eps; } }

		/// <summary>斜めか(水平でも垂直でもない)</summary>
		public bool IsInclined { get { return !IsHorizontal && !IsVertical; } }

		#endregion

		#region 書式

		/// <summary>太さ(壁厚の帯として描く。0 で描かない)</summary>
		public float Thickness { get { return m_Thickness; } set { m_Thickness = value; } }

		/// <summary>太さの帯を塗り潰すか</summary>
		public bool IsFill { get { return m_IsFill; } set { m_IsFill = value; } }

		/// <summary>塗り潰し色</summary>
		public Color FillColor { get { return m_FillColor; } set { m_FillColor = value; } }

		/// <summary>太さの帯にハッチングするか</summary>
		public bool IsHatching { get { return m_IsHatching; } set { m_IsHatching = value; } }

		/// <summary>ハッチングの模様</summary>
		public HatchStyle HatchingStyle { get { return m_HatchingStyle; } set { m_HatchingStyle = value; } }

		/// <summary>ハッチングの色</summary>
		public Color HatchingForeColor { get { return m_HatchingForeColor; } set { m_HatchingForeColor = value; } }

		/// <summary>始点の記号</summary>
		public LineEndShapeEnum StartShape { get { return m_StartShape; } set { m_StartShape = value; } }

		/// <summary>終点の記号</summary>
		public LineEndShapeEnum EndShape { get { return m_EndShape; } set { m_EndShape = value; } }

		/// <summary>始点記号の大きさ</summary>
		public SizeF StartSize { get { return m_StartSize; } set { m_StartSize = value; } }

		/// <summary>終点記号の大きさ</summary>
		public SizeF EndSize { get { return m_EndSize; } set { m_EndSize = value; } }

		/// <summary>始点記号の色</summary>
		public Color StartColor { get { return m_StartColor; } set { m_StartColor = value; } }

		/// <summary>終点記号の色</summary>
		public Color EndColor { get { return m_EndColor; } set { m_EndColor = value; } }

		/// <summary>始点記号を塗り潰すか</summary>
		public bool StartFill { get { return m_StartFill; } set { m_StartFill = value; } }

		/// <summary>終点記号を塗り潰すか</summary>
		public bool EndFill { get { return m_EndFill; } set { m_EndFill = value; } }

		/// <summary>始点記号の線幅</summary>
		public float StartWidth { get { return m_StartWidth; } set { m_StartWidth = value; } }

		/// <summary>終点記号の線幅</summary>
		public float EndWidth { get { return m_EndWidth; } set { m_EndWidth = value; } }

		/// <summary>左(下)端の描画延長(負で縮める)</summary>
		public float ExtLeftTopLength { get { return m_ExtLeftTopLength; } set { m_ExtLeftTopLength = value; } }

		/// <summary>右(上)端の描画延長(負で縮める)</summary>
		public float ExtRightBottomLength { get { return m_ExtRightBottomLength; } set { m_ExtRightBottomLength = value; } }

		/// <summary>太さの帯の位置</summary>
		public LineLocationEnum Location { get { return m_Location; } set { m_Location = value; } }

		/// <summary>ロック(移動、編集不可)</summary>
		public bool Locked { get { return m_Locked; } set { m_Locked = value; } }

		/// <summary>名前を表示するか</summary>
		public bool ShowName { get { return m_ShowName; } set { m_ShowName = value; } }

		#endregion

		#region 複製、移動

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public LineObject Clone()
		{
			// The coordinates go through the constructor and everything else comes from CopyData,
			// which does not touch coordinates.
			LineObject l = new LineObject( m_Start, m_End );
			l.CopyData( this );
			return l;
		}

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public override DrawingObject CloneObject()
		{
			return Clone();
		}

		/// <summary>
		/// 座標以外のデータ(名前、レイヤ、タグ、情報、書式)を写します。
		/// </summary>
		/// <param name="src">複写元</param>
		public void CopyData( LineObject src )
		{
			// End points are not copied here, so the receiving line keeps its own. Clone and Piece
			// rely on this by setting coordinates separately.
			CopyBase( src );
			m_Thickness = src.m_Thickness;
			m_IsFill = src.m_IsFill;
			m_FillColor = src.m_FillColor;
			m_IsHatching = src.m_IsHatching;
			m_HatchingStyle = src.m_HatchingStyle;
			m_HatchingForeColor = src.m_HatchingForeColor;
			m_StartShape = src.m_StartShape;
			m_EndShape = src.m_EndShape;
			m_StartSize = src.m_StartSize;
			m_EndSize = src.m_EndSize;
			m_StartColor = src.m_StartColor;
			m_EndColor = src.m_EndColor;
			m_StartFill = src.m_StartFill;
			m_EndFill = src.m_EndFill;
			m_StartWidth = src.m_StartWidth;
			m_EndWidth = src.m_EndWidth;
			m_ExtLeftTopLength = src.m_ExtLeftTopLength;
			m_ExtRightBottomLength = src.m_ExtRightBottomLength;
			m_Location = src.m_Location;
			m_Locked = src.m_Locked;
			m_ShowName = src.m_ShowName;
		}

		/// <summary>
		/// 指定量だけ移動します。
		/// </summary>
		public override void Move( float dx, float dy )
		{
			// Both ends shift by the same offset, so length, angle and the horizontal and vertical
			// flags stay unchanged.
			m_Start = new PointF( m_Start.X + dx, m_Start.Y + dy );
			m_End = new PointF( m_End.X + dx, m_End.Y + dy );
		}

		/// <summary>
		/// データを写した、指定の端点を持つ線を返します。
		/// </summary>
		private LineObject Piece( PointF start, PointF end )
		{
			// Cloning first and then overwriting the end points gives every fragment all the data
			// CopyData copies from this line.
			LineObject l = Clone();
			l.m_Start = start;
			l.m_End = end;
			return l;
		}

		#endregion

		#region 幾何

		/// <summary>
		/// 長さを返します。
		/// </summary>
		public float GetLength()
		{
			return (float)Length;
		}

		private double Length
		{
			get
			{
				double dx = m_End.X - m_Start.X, dy = m_End.Y - m_Start.Y;
				return Math.Sqrt( dx * dx + dy * dy );
			}
		}

		/// <summary>
		/// 指定の端点から他方の端点へ向かう角度(度、X軸から反時計回り)を返します。
		/// 指定点から遠い方の端点へ向かいます。
		/// </summary>
		/// <param name="basePoint">基準点</param>
		public float GetAngle( PointF basePoint )
		{
			// The target is whichever end lies farther from basePoint, not simply the other end;
			// on a tie Start wins. Example: Start (0,0), End (10,0), basePoint (10,0): the
			// distance to Start, 10, is at least 0, so other is Start and atan2(0,-10) gives 180.
			PointF other = Distance( basePoint, m_Start ) >= Distance( basePoint, m_End ) ? m_Start : m_End;
			return (float)( Math.Atan2( other.Y - basePoint.Y, other.X - basePoint.X ) * 180.0 / Math.PI );
		}

		/// <summary>
		/// 点が線分上にあるかを返します。
		/// </summary>
		/// <param name="p">点</param>
		/// <param name="includeEnds">端点を含むか</param>
		public bool Contains( PointF p, bool includeEnds )
		{
			double len = Length;
			// A line no longer than Eps has no usable direction. It contains only a point equal to
			// Start, and only when ends are included.
			if ( len <= Eps ) return includeEnds && Same( p, m_Start );
			// Points more than Eps off the infinite line are rejected before their position along
			// it is checked.
			if ( DistanceToLine( p ) > Eps ) return false;
			double t = Param( p );
			// The bounds along the line are widened by Eps when ends count and narrowed by Eps
			// when they do not. Example: for length 10, t = 10.005 passes with ends, and t = 9.995
			// fails without them.
			if ( includeEnds ) return t >= -Eps && t <= len + Eps;
			return t > Eps && t < len - Eps;
		}

		/// <summary>
		/// 交点を返します。交わらない(平行、重なりを含む)ときは X,Y とも NaN。
		/// 端点や水平、垂直線の座標は丸め誤差なしでそのまま返します。
		/// </summary>
		/// <param name="line">相手の線</param>
		/// <param name="extend">線分を延長して求めるか</param>
		public PointF GetCrossPoint( LineObject line, bool extend = false )
		{
			PointF nan = new PointF( float.NaN, float.NaN );
			// Parallel here includes overlapping and near-zero-length lines, and for those den
			// below could be zero or meaningless.
			if ( IsParallel( line ) ) return nan;
			double d1x = m_End.X - m_Start.X, d1y = m_End.Y - m_Start.Y;
			double d2x = line.m_End.X - line.m_Start.X, d2y = line.m_End.Y - line.m_Start.Y;
			double den = d1x * d2y - d1y * d2x;
			// Cross-product form of the two-line intersection: t is the multiple of this line's
			// direction vector from Start to the crossing.
			double t = ( ( line.m_Start.X - m_Start.X ) * d2y - ( line.m_Start.Y - m_Start.Y ) * d2x ) / den;
			float x = (float)( m_Start.X + t * d1x );
			float y = (float)( m_Start.Y + t * d1y );
			// If either line is vertical or horizontal, that coordinate is taken straight from its
			// start point so no floating error from t slips in. This line is checked before the
			// other line.
			if ( IsVertical ) x = m_Start.X;
			else if ( line.IsVertical ) x = line.m_Start.X;
			if ( IsHorizontal ) y = m_Start.Y;
			else if ( line.IsHorizontal ) y = line.m_Start.Y;
			PointF p = new PointF( x, y );
			// A crossing within Eps of any end point snaps to that exact end point, so it compares
			// equal to existing coordinates.
			foreach ( PointF e in new PointF[] { m_Start, m_End, line.m_Start, line.m_End } )
			{
				if ( Same( p, e ) ) { p = e; break; }
			}
			// Both containment checks include ends, so touching at an end point still yields a
			// point here.
			if ( !extend && ( !Contains( p, true ) || !line.Contains( p, true ) ) ) return nan;
			return p;
		}

		/// <summary>
		/// 線と交わる(共有点がある)かを返します。同一直線上で重なる、接する場合も含みます。
		/// </summary>
		/// <param name="line">相手の線</param>
		/// <param name="includeEnds">端点での接触を含むか</param>
		/// <param name="extend">線分を延長して判定するか</param>
		public bool HasCrossPoint( LineObject line, bool includeEnds = true, bool extend = false )
		{
			// Collinear pairs need their own branch because GetCrossPoint returns NaN for every
			// parallel pair.
			if ( IsCollinear( line ) )
			{
				// With extend, collinear lines share the whole infinite line, so they always count
				// as crossing.
				if ( extend || IsDuplicate( line ) ) return true;
				// Without a length of overlap, collinear segments can only meet at an end lying on
				// the other segment. That is end contact, so it counts only when includeEnds is
				// true.
				return includeEnds && ( Contains( line.m_Start, true ) || Contains( line.m_End, true ) ||
					line.Contains( m_Start, true ) || line.Contains( m_End, true ) );
			}
			PointF p = GetCrossPoint( line, extend );
			if ( float.IsNaN( p.X ) ) return false;
			// With includeEnds false and no extension, the crossing must lie strictly inside both
			// segments, so T-junctions and corners are rejected.
			if ( !includeEnds && !extend ) return Contains( p, false ) && line.Contains( p, false );
			return true;
		}

		/// <summary>
		/// 同一直線上で長さを持って重なるかを返します(端点で接するだけなら false)。
		/// </summary>
		public bool IsDuplicate( LineObject line )
		{
			if ( !IsCollinear( line ) ) return false;
			double a = Param( line.m_Start ), b = Param( line.m_End );
			// a and b are the other line's ends projected onto this line. Clipping their span to
			// [0, Length] gives the overlap length, which must exceed Eps. Example: this line has
			// length 10 and the other projects to 8 and 15, so the overlap is min(10,15) -
			// max(0,8) = 2 and the result is true. Projections of 10 and 15 give 0, which means
			// the lines only touch.
			return Math.Min( Length, Math.Max( a, b ) ) - Math.Max( 0, Math.Min( a, b ) ) > Eps;
		}

		/// <summary>
		/// 重なっている部分を返します。重ならないときは null。向きとデータはこの線のものです。
		/// </summary>
		public LineObject GetDuplicated( LineObject line )
		{
			PointF lo, hi;
			double tlo, thi;
			if ( !GetOverlap( line, out lo, out hi, out tlo, out thi ) ) return null;
			// lo and hi are ordered along this line, so the returned piece keeps this line's
			// direction.
			return Piece( lo, hi );
		}

		/// <summary>
		/// 線と重なる部分を除いた残りを返します。重ならないとき、すべて覆われるときは空。
		/// </summary>
		public Lines GetSubtracted( LineObject line )
		{
			Lines ret = new Lines();
			PointF lo, hi;
			double tlo, thi;
			if ( !GetOverlap( line, out lo, out hi, out tlo, out thi ) ) return ret;
			// A remainder is kept on a side only if it is longer than Eps, so the result holds
			// zero, one or two pieces and tolerance slivers are dropped.
			if ( tlo > Eps ) ret.Add( Piece( m_Start, lo ) );
			if ( Length - thi > Eps ) ret.Add( Piece( hi, m_End ) );
			return ret;
		}

		/// <summary>
		/// 線のリストと重なる部分をすべて除いた残りを返します。どれとも重ならなければ線全体(の複製)を返します。
		/// </summary>
		public Lines GetSubtracted( List<LineObject> lines )
		{
			// Each line in the list is subtracted from the current set of pieces, so a piece cut
			// by one line can be cut again by later ones. Example: a length-10 line minus [2,4]
			// gives [0,2] and [4,10]; then minus [6,7] leaves [0,2], [4,6] and [7,10].
			List<LineObject> pieces = new List<LineObject>();
			pieces.Add( Clone() );
			foreach ( LineObject l in lines )
			{
				List<LineObject> next = new List<LineObject>();
				foreach ( LineObject pc in pieces )
				{
					// Pieces that only touch l or lie off it pass through unchanged, so with no
					// overlaps the result is a single clone of the whole line.
					if ( pc.IsDuplicate( l ) ) next.AddRange( pc.GetSubtracted( l ) );
					else next.Add( pc );
				}
				pieces = next;
			}
			Lines ret = new Lines();
			ret.AddLines( pieces );
			return ret;
		}

		/// <summary>
		/// 線分の内部にある点で分割します(端点と線外の点は無視)。分割点がなければ線全体(の複製)を返します。
		/// 分割片は始点から終点の順です。
		/// </summary>
		public Lines GetDivided( PointF[] points )
		{
			List<PointF> cut = new List<PointF>();
			foreach ( PointF p in points )
			{
				// Only strictly interior points cut, and points within Eps of an earlier one are
				// kept once, so no zero-length pieces appear.
				if ( Contains( p, false ) && !cut.Exists( c => Same( c, p ) ) ) cut.Add( p );
			}
			// Sorting by projection distance from Start makes the pieces run from Start to End
			// whatever the input order.
			cut.Sort( ( a, b ) => Param( a ).CompareTo( Param( b ) ) );
			Lines ret = new Lines();
			// Each cut point ends one piece and starts the next, so the pieces cover the line with
			// no gaps.
			PointF s = m_Start;
			foreach ( PointF p in cut )
			{
				ret.Add( Piece( s, p ) );
				s = p;
			}
			ret.Add( Piece( s, m_End ) );
			return ret;
		}

		/// <summary>
		/// 点オブジェクトの位置で分割します。
		/// </summary>
		public Lines GetDivided( Points points )
		{
			return GetDivided( points.ToPointFList().ToArray() );
		}

		/// <summary>
		/// 指定のYでのXを返します。水平線、または線分外(extend が false のとき)は NaN。
		/// </summary>
		/// <param name="y">Y座標</param>
		/// <param name="extend">線分を延長して求めるか</param>
		public float GetX( float y, bool extend = false )
		{
			// A horizontal line has no single X for a given Y, and its Y span would be a near-zero
			// divisor.
			if ( IsHorizontal ) return float.NaN;
			// t runs from 0 at Start to 1 at End, and the range check uses exact 0 and 1 with no
			// Eps. Example: Start (0,0), End (10,20), y = 5 gives t = 0.25 and X = 2.5.
			double t = ( y - m_Start.Y ) / (double)( m_End.Y - m_Start.Y );
			if ( !extend && ( t < 0 || t > 1 ) ) return float.NaN;
			// A vertical line returns Start.X directly, so interpolation cannot drift.
			if ( IsVertical ) return m_Start.X;
			return (float)( m_Start.X + t * ( m_End.X - m_Start.X ) );
		}

		#endregion

		#region 内部計算

		/// <summary>
		/// 2点が許容差内で一致するかを返します。
		/// </summary>
		internal static bool Same( PointF a, PointF b )
		{
			// The tolerance applies on each axis, so it forms a square of half-width Eps rather
			// than a circle.
			return Math.Abs( a.X - b.X ) <= Eps && Math.Abs( a.Y - b.Y ) <= Eps;
		}

		/// <summary>
		/// 2点間の距離を返します。
		/// </summary>
		internal static double Distance( PointF a, PointF b )
		{
			double dx = b.X - a.X, dy = b.Y - a.Y;
			return Math.Sqrt( dx * dx + dy * dy );
		}

		/// <summary>
		/// 点を線に投影した、始点からの距離(終点方向が正)を返します。
		/// </summary>
		internal double Param( PointF p )
		{
			double len = Length;
			// A zero-length line has no direction, so every point projects to 0.
			if ( len == 0 ) return 0;
			// The dot product of p - Start with the direction, divided by the length, gives a
			// distance in drawing units rather than a 0 to 1 fraction. Example: Start (0,0), End
			// (10,0), p (4,3) gives 40 / 10 = 4.
			return ( ( p.X - m_Start.X ) * (double)( m_End.X - m_Start.X ) + ( p.Y - m_Start.Y ) * (double)( m_End.Y - m_Start.Y ) ) / len;
		}

		/// <summary>
		/// 点と(延長した)直線との距離を返します。
		/// </summary>
		internal double DistanceToLine( PointF p )
		{
			double len = Length;
			if ( len == 0 ) return Distance( p, m_Start );
			// The absolute cross product divided by the length is the perpendicular distance. For
			// Start (0,0), End (10,0), p (4,3) it is 30 / 10 = 3.
			return Math.Abs( ( p.X - m_Start.X ) * (double)( m_End.Y - m_Start.Y ) - ( p.Y - m_Start.Y ) * (double)( m_End.X - m_Start.X ) ) / len;
		}

		/// <summary>
		/// 平行(長さのない線を含む)かを返します。
		/// </summary>
		internal bool IsParallel( LineObject line )
		{
			double l1 = Length, l2 = line.Length;
			// A line no longer than Eps counts as parallel to everything, so GetCrossPoint returns
			// before dividing by a near-zero den.
			if ( l1 <= Eps || l2 <= Eps ) return true;
			double cross = ( m_End.X - m_Start.X ) * (double)( line.m_End.Y - line.m_Start.Y ) - ( m_End.Y - m_Start.Y ) * (double)( line.m_End.X - line.m_Start.X );
			// The limit scales with both lengths, so this compares the sine of the angle between
			// the lines against 1e-6 rather than an absolute value.
			return Math.Abs( cross ) <= 1e-6 * l1 * l2;
		}

		/// <summary>
		/// 同一直線上にあるかを返します。
		/// </summary>
		internal bool IsCollinear( LineObject line )
		{
			// A line of this object that is too short has no reliable direction and is never
			// collinear. A short other line can still be collinear if both of its ends lie within
			// Eps of this line.
			if ( Length <= Eps ) return false;
			return IsParallel( line ) && DistanceToLine( line.m_Start ) <= Eps && DistanceToLine( line.m_End ) <= Eps;
		}

		/// <summary>
		/// 重なり部分の両端(この線の向きの順)とその位置を求めます。
		/// 端点はこの線か相手の線の端点そのものです。
		/// </summary>
		private bool GetOverlap( LineObject line, out PointF lo, out PointF hi, out double tlo, out double thi )
		{
			lo = hi = PointF.Empty;
			tlo = thi = 0;
			if ( !IsDuplicate( line ) ) return false;
			// Projecting the other line's ends, and swapping them if they are reversed, orders the
			// overlap along this line's direction.
			double a = Param( line.m_Start ), b = Param( line.m_End );
			PointF pa = line.m_Start, pb = line.m_End;
			if ( b < a )
			{
				double t = a; a = b; b = t;
				PointF p = pa; pa = pb; pb = p;
			}
			// An end projecting within Eps of Start, or before it, snaps to this line's Start with
			// t 0, and the far side snaps to End with t Length. Overlap ends are therefore always
			// exact existing end points.
			if ( a > Eps ) { lo = pa; tlo = a; } else { lo = m_Start; tlo = 0; }
			double len = Length;
			if ( b < len - Eps ) { hi = pb; thi = b; } else { hi = m_End; thi = len; }
			return true;
		}

		#endregion
	}
}
