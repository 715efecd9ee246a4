/*
 * Represents an axis-aligned rectangle stored only as its lower-left corner and size, with its own
 * diagonal-line format on top of the shared drawing attributes. Points derives all four corners
 * from those two values, so Move shifts just the corner and the size is kept. Clone and
 * ToPolygonObject both copy the base attributes first and then the diagonal format;
 * ToPolygonObject puts them on a PolygonObject built from Points.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 矩形オブジェクト(軸に平行な矩形)。
	/// </summary>
	public class RectangleObject : DrawingObject
	{
		private PointF m_LeftBottom;
		private SizeF m_Size;
		private bool m_ShowCrossLine = false;
		private Color m_CrossColor = Color.Black;
		private DashStyle m_CrossStyle = DashStyle.Solid;
		private float m_CrossWidth = 1f;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="leftBottom">左下</param>
		/// <param name="size">大きさ</param>
		public RectangleObject( PointF leftBottom, SizeF size )
		{
			m_LeftBottom = leftBottom;
			m_Size = size;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public RectangleObject( PointF leftBottom, SizeF size, string name, Color color, float width, DashStyle style, string layer ) : this( leftBottom, size )
		{
			Name = name;
			Color = color;
			Width = width;
			Style = style;
			Layer = layer;
		}

		/// <summary>左下</summary>
		public PointF LeftBottom { get { return m_LeftBottom; } set { m_LeftBottom = value; } }

		/// <summary>大きさ</summary>
		public SizeF Size { get { return m_Size; } set { m_Size = value; } }

		/// <summary>頂点(左下から反時計回り)</summary>
		public PointF[] Points
		{
			get
			{
				// Example: left-bottom (1, 2) and size (3, 4) give l = 1, b = 2, r = 4, t = 6, so
				// the corners are (1,2), (4,2), (4,6), (1,6).
				float l = m_LeftBottom.X, b = m_LeftBottom.Y, r = l + m_Size.Width, t = b + m_Size.Height;
				return new PointF[] { new PointF( l, b ), new PointF( r, b ), new PointF( r, t ), new PointF( l, t ) };
			}
		}

		/// <summary>対角線を表示するか</summary>
		public bool ShowCrossLine { get { return m_ShowCrossLine; } set { m_ShowCrossLine = value; } }

		/// <summary>対角線の色</summary>
		public Color CrossColor { get { return m_CrossColor; } set { m_CrossColor = value; } }

		/// <summary>対角線の線種</summary>
		public DashStyle CrossStyle { get { return m_CrossStyle; } set { m_CrossStyle = value; } }

		/// <summary>対角線の線幅</summary>
		public float CrossWidth { get { return m_CrossWidth; } set { m_CrossWidth = value; } }

		/// <summary>
		/// Sets all four diagonal values in one call; Clone uses it to carry this rectangle's
		/// format.
		/// </summary>
		internal void CopyCross( bool show, Color color, DashStyle style, float width )
		{
			m_ShowCrossLine = show;
			m_CrossColor = color;
			m_CrossStyle = style;
			m_CrossWidth = width;
		}

		/// <summary>
		/// Exposes CopyBase under an internal name; ToPolygonObject calls the matching method on
		/// PolygonObject.
		/// </summary>
		internal void CopyFrom( DrawingObject src )
		{
			CopyBase( src );
		}

		/// <summary>
		/// 同じ形と属性のポリゴンを返します。
		/// </summary>
		public PolygonObject ToPolygonObject()
		{
			PolygonObject p = new PolygonObject( Points );
			p.CopyFrom( this );
			// The diagonal format goes on after the base attributes, so the polygon draws the same
			// diagonals as this rectangle.
			p.CopyCross( m_ShowCrossLine, m_CrossColor, m_CrossStyle, m_CrossWidth );
			return p;
		}

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public RectangleObject Clone()
		{
			RectangleObject r = new RectangleObject( m_LeftBottom, m_Size );
			r.CopyBase( this );
			r.CopyCross( m_ShowCrossLine, m_CrossColor, m_CrossStyle, m_CrossWidth );
			return r;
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
			// Because Points is computed from the corner and size, shifting the corner moves all
			// four vertices by (dx, dy).
			m_LeftBottom = new PointF( m_LeftBottom.X + dx, m_LeftBottom.Y + dy );
		}
	}
}
