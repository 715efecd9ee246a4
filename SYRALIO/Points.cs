/*
 * Holds point objects and finds them by position, by name, or by their relation to a line.
 * Position matches use LineObject.Same, so points within its tolerance count as the same place.
 * The searches that take layers go through Find, which applies InLayers before the test;
 * Search(PointF) and ContainsPoint look at every layer. Shape and Size are collection defaults
 * that CopySettings carries over, while the Add overload takes shape and size from its arguments.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 点オブジェクトのコレクション。Shape/Size は新しく描く点の既定値です。
	/// </summary>
	public class Points : DrawingObjectCollection<PointObject, Points>
	{
		/// <summary>
		/// These start with the same circle and 100 by 100 size that PointObject starts with.
		/// </summary>
		private PointShapeEnum m_Shape = PointShapeEnum.Circle;
		private SizeF m_Size = new SizeF( 100f, 100f );

		/// <summary>新規の点の形状</summary>
		public PointShapeEnum Shape { get { return m_Shape; } set { m_Shape = value; } }

		/// <summary>新規の点の大きさ</summary>
		public SizeF Size { get { return m_Size; } set { m_Size = value; } }

		/// <summary>
		/// 既定の形状と大きさを写します。
		/// </summary>
		protected override void CopySettings( Points src )
		{
			m_Shape = src.m_Shape;
			m_Size = src.m_Size;
		}

		/// <summary>
		/// 点を追加します。
		/// </summary>
		public void Add( PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, string layer )
		{
			Add( new PointObject( point, name, shape, size, color, width, style, layer ) );
		}

		/// <summary>
		/// 点をまとめて追加します。
		/// </summary>
		public void AddPoints( IEnumerable<PointObject> points )
		{
			// The input is copied into a list first, so passing this collection itself does not
			// change it while it is being enumerated.
			foreach ( PointObject p in new List<PointObject>( points ) ) Add( p );
		}

		/// <summary>
		/// 同じ位置の点があるかを返します。
		/// </summary>
		public bool ContainsPoint( PointObject point )
		{
			// Compares positions only, across every point on every layer; names and shapes are
			// ignored.
			return ToList().Exists( p => LineObject.Same( p.Point, point.Point ) );
		}

		/// <summary>
		/// 点を移動します。
		/// </summary>
		public void Move( PointObject point, float dx, float dy )
		{
			// Moves the given object directly, whether or not it is held in this collection.
			point.Move( dx, dy );
		}

		/// <summary>
		/// 点の複製を移動して末尾に追加します。
		/// </summary>
		public void Copy( PointObject point, float dx, float dy )
		{
			// The clone is moved and appended, and the original point stays where it was.
			PointObject p = point.Clone();
			p.Move( dx, dy );
			Add( p );
		}

		/// <summary>
		/// 位置にある最初の点を返します。無ければ null。
		/// </summary>
		public PointObject Search( PointF point )
		{
			// Returns the first point in collection order on any layer, or null.
			return ToList().Find( p => LineObject.Same( p.Point, point ) );
		}

		/// <summary>
		/// 指定レイヤで位置にある最初の点を返します。無ければ null。
		/// </summary>
		public PointObject Search( string[] layers, PointF point )
		{
			return ToList().Find( p => InLayers( layers, p ) && LineObject.Same( p.Point, point ) );
		}

		/// <summary>
		/// 名前の一致する点を返します。
		/// </summary>
		public Points SearchByName( string[] layers, string name )
		{
			return Find( layers, p => p.Name == name );
		}

		/// <summary>
		/// 線分上の点を返します。
		/// </summary>
		/// <param name="includeEnds">線の端点にある点を含むか</param>
		public Points SearchOnLine( string[] layers, LineObject line, bool includeEnds = true )
		{
			// line.Contains decides, and includeEnds controls whether points at the line's ends
			// are returned.
			return Find( layers, p => line.Contains( p.Point, includeEnds ) );
		}

		/// <summary>
		/// 線の延長上で Left より手前(Left を含む)にある点を返します。垂直線では下側です。
		/// </summary>
		public Points GetLeftOnLinePoints( string[] layers, LineObject line )
		{
			LineObject axis = new LineObject( line.Left, line.Right );
			// DistanceToLine keeps only points within Eps of the infinite line through the axis,
			// and Param at most Eps keeps those at or before Left.
			return Find( layers, p => axis.DistanceToLine( p.Point ) <= LineObject.Eps && axis.Param( p.Point ) <= LineObject.Eps );
		}

		/// <summary>
		/// 線の延長上で Right より先(Right を含む)にある点を返します。垂直線では上側です。
		/// </summary>
		public Points GetRightOnLinePoints( string[] layers, LineObject line )
		{
			LineObject axis = new LineObject( line.Left, line.Right );
			// The axis length is computed once, outside the predicate.
			double len = axis.GetLength();
			// For example, with an axis 1000 long, a point on the line with Param 1000 or 1200 is
			// returned, and one with Param 500 is not.
			return Find( layers, p => axis.DistanceToLine( p.Point ) <= LineObject.Eps && axis.Param( p.Point ) >= len - LineObject.Eps );
		}

		/// <summary>
		/// 位置のリストを返します。
		/// </summary>
		public List<PointF> ToPointFList()
		{
			// PointF is a struct, so the list holds copies; changing it does not move any point.
			return ToList().ConvertAll( p => p.Point );
		}

		private Points Find( string[] layers, System.Predicate<PointObject> match )
		{
			// InLayers is tested before match, and Create wraps the matches in a new collection.
			return Create( ToList().FindAll( p => InLayers( layers, p ) && match( p ) ) );
		}
	}
}
