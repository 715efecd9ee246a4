/*
 * Holds line objects and answers geometric queries about them, each limited to the layers given as
 * a string array. Every search starts from ToList and keeps the lines that pass InLayers and a
 * predicate. It then either wraps the matches in a new collection through Create or returns the
 * first match, or null if there is none. The geometry tests are delegated to LineObject, and
 * LineObject.Same and LineObject.Eps set the tolerance for points that count as equal. The add and
 * copy helpers fill in the collection's Color, Width, Style and Layer when the caller gives none.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 線オブジェクトのコレクション(線、基準線、選択線)。
	/// 検索はすべて指定レイヤ(string[])の線から行います。
	/// </summary>
	public class Lines : DrawingObjectCollection<LineObject, Lines>
	{
		/// <summary>
		/// Null means no font was set, and the Font getter then falls back to the system default
		/// font.
		/// </summary>
		private Font m_Font = null;

		/// <summary>線名(基準線名)の表示フォント。未設定なら既定のフォント。</summary>
		public Font Font { get { return m_Font ?? SystemFonts.DefaultFont; } set { m_Font = value; } }

		/// <summary>
		/// 既定のフォントを写します。
		/// </summary>
		protected override void CopySettings( Lines src )
		{
			// Copies the field rather than the Font property, so an unset font stays unset in the
			// copy instead of being fixed to the current default.
			m_Font = src.m_Font;
		}

		#region 追加、移動、複写

		/// <summary>
		/// コレクションの既定の書式で線を追加します。
		/// </summary>
		public void Add( PointF start, PointF end )
		{
			// Delegates with an empty name; the next overload then applies the collection's
			// defaults.
			Add( start, end, string.Empty );
		}

		/// <summary>
		/// コレクションの既定の書式で線を追加します。
		/// </summary>
		public void Add( PointF start, PointF end, string name )
		{
			// Color, Width, Style and Layer are the collection's values at the time of the call,
			// so changing them later does not change lines already added.
			Add( new LineObject( start, end, name, Color, Width, Style, Layer ) );
		}

		/// <summary>
		/// 線を追加します。
		/// </summary>
		public void Add( PointF start, PointF end, string name, Color color, float width, DashStyle style, string layer )
		{
			Add( new LineObject( start, end, name, color, width, style, layer ) );
		}

		/// <summary>
		/// 線をまとめて追加します。
		/// </summary>
		public void AddLines( IEnumerable<LineObject> lines )
		{
			// The input is first copied into a new list, so passing this collection itself does
			// not change the sequence while it is being enumerated.
			foreach ( LineObject l in new List<LineObject>( lines ) ) Add( l );
		}

		/// <summary>
		/// 指定位置の線を移動します。
		/// </summary>
		public void Move( int index, float dx, float dy )
		{
			// Moves the stored object in place and adds no new entry.
			this[index].Move( dx, dy );
		}

		/// <summary>
		/// 線の複製を移動して末尾に追加します。
		/// </summary>
		public void Copy( LineObject line, float dx, float dy )
		{
			// The clone is moved, not the original, so the source line stays where it is and the
			// moved copy is appended.
			LineObject l = line.Clone();
			l.Move( dx, dy );
			Add( l );
		}

		/// <summary>
		/// 指定位置の線の複製を移動し、名前を付けて末尾に追加します。
		/// </summary>
		public void Copy( int index, float dx, float dy, string name )
		{
			LineObject l = this[index].Clone();
			l.Move( dx, dy );
			// The name is set after cloning, so it replaces the name that was copied.
			l.Name = name;
			Add( l );
		}

		#endregion

		#region 検索

		/// <summary>
		/// 点を通る線を返します。
		/// </summary>
		/// <param name="layers">レイヤ</param>
		/// <param name="point">点</param>
		/// <param name="includeEnds">線の端点にある場合を含むか</param>
		/// <param name="except">除く線</param>
		public Lines SearchByPoint( string[] layers, PointF point, bool includeEnds, LineObject except = null )
		{
			// except is compared by reference, so a different line with the same coordinates is
			// still returned; the default null excludes nothing.
			return Find( layers, l => l != except && l.Contains( point, includeEnds ) );
		}

		/// <summary>
		/// 線と交わる(平行でなく共有点を持つ)線を返します。
		/// </summary>
		/// <param name="includeEnds">端点での接触を含むか</param>
		public Lines SearchCrossLines( string[] layers, LineObject line, bool includeEnds = true )
		{
			// Parallel lines are ruled out before HasCrossPoint, so overlapping collinear lines
			// are not reported as crossing. includeEnds decides whether a touch at an end counts.
			return Find( layers, l => l != line && !l.IsParallel( line ) && l.HasCrossPoint( line, includeEnds ) );
		}

		/// <summary>
		/// 線上の点で線と交わる(平行でなくその点を通る)線を返します。
		/// </summary>
		/// <param name="includeEnds">相手の線の端点がその点にある場合を含むか</param>
		public Lines SearchCrossLines( string[] layers, LineObject line, PointF point, bool includeEnds = true )
		{
			// The point must lie on line itself, ends included; if it does not, an empty
			// collection is returned without searching.
			if ( !line.Contains( point, true ) ) return new Lines();
			// Here includeEnds applies only to the other line, since line was already checked with
			// its ends included.
			return Find( layers, l => l != line && !l.IsParallel( line ) && l.Contains( point, includeEnds ) );
		}

		/// <summary>
		/// 線上の点で線と交わる最初の線を返します。無ければ null。
		/// </summary>
		public LineObject SearchCrossLine( string[] layers, LineObject line, PointF point, bool includeEnds = true )
		{
			Lines ls = SearchCrossLines( layers, line, point, includeEnds );
			// Returns the first match in collection order, not the nearest line.
			return ls.Count > 0 ? ls[0] : null;
		}

		/// <summary>
		/// 端点が線の内部(端点を除く)にあるT字形の線を返します。
		/// </summary>
		public Lines SearchTCrossLines( string[] layers, LineObject line )
		{
			// Contains with false excludes line's own end points. Two lines that meet end to end,
			// like an L, are therefore not returned; a line is returned only when one of its ends
			// lies strictly inside line.
			return Find( layers, l => l != line && !l.IsParallel( line ) && ( line.Contains( l.Start, false ) || line.Contains( l.End, false ) ) );
		}

		/// <summary>
		/// 線と同一直線上で重なる線を返します。
		/// </summary>
		public Lines SearchDuplicatedLines( string[] layers, LineObject line )
		{
			return Find( layers, l => l != line && l.IsDuplicate( line ) );
		}

		/// <summary>
		/// 線の端点(true で Left、false で Right)に続く同一直線上の線を返します。無ければ null。
		/// </summary>
		public LineObject SearchNeighbor( string[] layers, LineObject line, bool isLeft )
		{
			// Picks the end point and hands over to the overload that takes a point.
			return SearchNeighbor( layers, line, isLeft ? line.Left : line.Right );
		}

		/// <summary>
		/// 線の指定の端点に端点を持ち、重ならずに同一直線上で続く線を返します。無ければ null。
		/// </summary>
		public LineObject SearchNeighbor( string[] layers, LineObject line, PointF end )
		{
			// The candidate must be collinear with line and must not overlap it, and one of its
			// ends must sit on end within LineObject.Same's tolerance. Collinear lines that
			// overlap are left to SearchDuplicatedLines.
			Lines ls = Find( layers, l => l != line && line.IsCollinear( l ) && !line.IsDuplicate( l ) &&
				( LineObject.Same( l.Start, end ) || LineObject.Same( l.End, end ) ) );
			return ls.Count > 0 ? ls[0] : null;
		}

		/// <summary>
		/// 線の延長上で Left より手前(Left に接するものを含む)にある線を返します。垂直線では下側です。
		/// </summary>
		public Lines GetLeftLines( string[] layers, LineObject line )
		{
			// The axis is built from Left to Right, so Param measures from Left whatever order
			// line keeps its Start and End in.
			LineObject axis = new LineObject( line.Left, line.Right );
			// Both ends must have Param at most Eps. A collinear line that ends at Left is
			// returned; one that straddles Left is not.
			return Find( layers, l => l != line && line.IsCollinear( l ) && axis.Param( l.Start ) <= LineObject.Eps && axis.Param( l.End ) <= LineObject.Eps );
		}

		/// <summary>
		/// 線の延長上で Right より先(Right に接するものを含む)にある線を返します。垂直線では上側です。
		/// </summary>
		public Lines GetRightLines( string[] layers, LineObject line )
		{
			LineObject axis = new LineObject( line.Left, line.Right );
			// The axis length is computed once, outside the predicate.
			double len = axis.GetLength();
			// Both ends must be at or beyond len - Eps. For example, with an axis 1000 long, a
			// collinear line with Param 1000 and 1500 is returned, but one with 900 and 1500 is
			// not.
			return Find( layers, l => l != line && line.IsCollinear( l ) && axis.Param( l.Start ) >= len - LineObject.Eps && axis.Param( l.End ) >= len - LineObject.Eps );
		}

		/// <summary>
		/// Left が点にある最初の線(垂直線を除く。点から右へ延びる線)を返します。無ければ null。
		/// </summary>
		public LineObject SearchByLeft( string[] layers, PointF point )
		{
			// Skips vertical lines. First gives the match that comes earliest in collection order.
			return First( layers, l => !l.IsVertical && LineObject.Same( l.Left, point ) );
		}

		/// <summary>
		/// Right が点にある最初の線(垂直線を除く。点から左へ延びる線)を返します。無ければ null。
		/// </summary>
		public LineObject SearchByRight( string[] layers, PointF point )
		{
			return First( layers, l => !l.IsVertical && LineObject.Same( l.Right, point ) );
		}

		/// <summary>
		/// Top が点にある最初の線(水平線を除く。点から下へ延びる線)を返します。無ければ null。
		/// </summary>
		public LineObject SearchByTop( string[] layers, PointF point )
		{
			return First( layers, l => !l.IsHorizontal && LineObject.Same( l.Top, point ) );
		}

		/// <summary>
		/// Bottom が点にある最初の線(水平線を除く。点から上へ延びる線)を返します。無ければ null。
		/// </summary>
		public LineObject SearchByBottom( string[] layers, PointF point )
		{
			return First( layers, l => !l.IsHorizontal && LineObject.Same( l.Bottom, point ) );
		}

		/// <summary>
		/// 名前の一致する線を返します。
		/// </summary>
		public Lines SearchByName( string[] layers, string name )
		{
			// Uses exact, case-sensitive string equality.
			return Find( layers, l => l.Name == name );
		}

		/// <summary>
		/// Shared filter for the layer searches. InLayers is tested before match, so the geometry
		/// test runs only for lines on the requested layers. The result is a new collection built
		/// by Create.
		/// </summary>
		private Lines Find( string[] layers, System.Predicate<LineObject> match )
		{
			List<LineObject> ls = ToList().FindAll( l => InLayers( layers, l ) && match( l ) );
			return Create( ls );
		}

		private LineObject First( string[] layers, System.Predicate<LineObject> match )
		{
			// List.Find returns null when no line matches.
			return ToList().Find( l => InLayers( layers, l ) && match( l ) );
		}

		#endregion
	}
}
