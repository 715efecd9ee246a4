/*
 * Stores one placed symbol: its position, rotation, anchor, shape, size and fill, added to the
 * shared DrawingObject attributes. Each constructor chains to the next shorter one and then sets
 * its own extra fields. Any field a caller leaves out keeps its initializer value: a 100 by 100
 * circle anchored at the center, with no rotation and no fill. Clone rebuilds the object through
 * the longest constructor and then calls CopyBase. Move shifts only the position.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 点オブジェクト(柱、ベントホールなど)。
	/// </summary>
	public class PointObject : DrawingObject
	{
		private PointF m_Point;
		private float m_Angle = 0f;
		private PointLocationEnum m_Location = PointLocationEnum.Center;
		private PointShapeEnum m_Shape = PointShapeEnum.Circle;
		/// <summary>
		/// The default size, the same one Points uses for new points.
		/// </summary>
		private SizeF m_Size = new SizeF( 100f, 100f );
		private bool m_IsFill = false;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="point">位置</param>
		public PointObject( PointF point )
		{
			m_Point = point;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public PointObject( PointF point, string name ) : this( point )
		{
			// The name is set after the position constructor runs, so the object is fully placed
			// first.
			Name = name;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public PointObject( PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style ) : this( point, name )
		{
			m_Shape = shape;
			m_Size = size;
			Color = color;
			Width = width;
			Style = style;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public PointObject( PointF point, string name, PointShapeEnum shape, SizeF size, Color color, float width, DashStyle style, string layer )
			: this( point, name, shape, size, color, width, style )
		{
			Layer = layer;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public PointObject( PointF point, float angle, string name, PointLocationEnum location, PointShapeEnum shape, SizeF size,
			Color color, float width, DashStyle style, bool fill, string layer )
			: this( point, name, shape, size, color, width, style, layer )
		{
			// Angle, anchor and fill can be set only here or through their properties; the shorter
			// constructors keep the defaults.
			m_Angle = angle;
			m_Location = location;
			m_IsFill = fill;
		}

		/// <summary>位置</summary>
		public PointF Point { get { return m_Point; } set { m_Point = value; } }

		/// <summary>X座標</summary>
		public float X { get { return m_Point.X; } }

		/// <summary>Y座標</summary>
		public float Y { get { return m_Point.Y; } }

		/// <summary>形状の回転角(度)</summary>
		public float Angle { get { return m_Angle; } set { m_Angle = value; } }

		/// <summary>形状の基準位置</summary>
		public PointLocationEnum Location { get { return m_Location; } set { m_Location = value; } }

		/// <summary>形状</summary>
		public PointShapeEnum Shape { get { return m_Shape; } set { m_Shape = value; } }

		/// <summary>形状の大きさ</summary>
		public SizeF Size { get { return m_Size; } set { m_Size = value; } }

		/// <summary>塗り潰すか</summary>
		public bool IsFill { get { return m_IsFill; } set { m_IsFill = value; } }

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public PointObject Clone()
		{
			// Passes every field of this class to the longest constructor, then calls CopyBase
			// with this for the state kept by DrawingObject.
			PointObject p = new PointObject( m_Point, m_Angle, Name, m_Location, m_Shape, m_Size, Color, Width, Style, m_IsFill, Layer );
			p.CopyBase( this );
			return p;
		}

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public override DrawingObject CloneObject()
		{
			return Clone();
		}

		/// <summary>
		/// 指定量だけ移動します。
		/// </summary>
		public override void Move( float dx, float dy )
		{
			// PointF is a struct, so a new value replaces the old one; angle, shape and size are
			// unchanged.
			m_Point = new PointF( m_Point.X + dx, m_Point.Y + dy );
		}
	}
}
