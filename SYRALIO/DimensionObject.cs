/*
 * Holds one dimension line as data: two measured points, the label, the layout and text position
 * choices, the offset and extension length, and the font and end-mark format. The constructor sets
 * only the geometry, label and layer, and the format stays at None, null or empty size until a
 * caller such as Dimensions.Add fills it. Clone copies every field and then gives the copy its own
 * InfoTable, and Move shifts only the two points.
 */
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 寸法線オブジェクト。追加時のコレクションの書式(色、フォント、端点記号)を持ちます。
	/// </summary>
	public class DimensionObject : DrawingObject
	{
		private PointF m_Start;
		private PointF m_End;
		private string m_Text;
		private DimLayoutEnum m_Layout;
		private DimTextLocationEnum m_TextLocation;
		private float m_Offset;
		private float m_ExtLength;
		private Font m_Font;
		/// <summary>
		/// End marks default to None and both sizes to SizeF.Empty, so an object built directly
		/// carries no marks or sizes until they are set.
		/// </summary>
		private LineEndShapeEnum m_StartShape = LineEndShapeEnum.None;
		private LineEndShapeEnum m_EndShape = LineEndShapeEnum.None;
		private SizeF m_StartSize;
		private SizeF m_EndSize;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		/// <param name="text">寸法値</param>
		/// <param name="layout">配置</param>
		/// <param name="textLocation">文字位置</param>
		/// <param name="offset">測定点から寸法線までの間隔</param>
		/// <param name="extLength">補助線の長さ</param>
		/// <param name="layer">レイヤ</param>
		public DimensionObject( PointF start, PointF end, string text, DimLayoutEnum layout, DimTextLocationEnum textLocation, float offset, float extLength, string layer )
		{
			m_Start = start;
			m_End = end;
			m_Text = text;
			m_Layout = layout;
			m_TextLocation = textLocation;
			m_Offset = offset;
			m_ExtLength = extLength;
			// Layer is the base-class property, so it is one of the shared attributes that
			// CopyBase copies.
			Layer = layer;
		}

		/// <summary>始点</summary>
		public PointF Start { get { return m_Start; } set { m_Start = value; } }

		/// <summary>終点</summary>
		public PointF End { get { return m_End; } set { m_End = value; } }

		/// <summary>寸法値</summary>
		public string Text { get { return m_Text; } set { m_Text = value; } }

		/// <summary>配置</summary>
		public DimLayoutEnum Layout { get { return m_Layout; } set { m_Layout = value; } }

		/// <summary>文字位置</summary>
		public DimTextLocationEnum TextLocation { get { return m_TextLocation; } set { m_TextLocation = value; } }

		/// <summary>測定点から寸法線までの間隔</summary>
		public float Offset { get { return m_Offset; } set { m_Offset = value; } }

		/// <summary>補助線の長さ</summary>
		public float ExtLength { get { return m_ExtLength; } set { m_ExtLength = value; } }

		/// <summary>フォント</summary>
		public Font Font { get { return m_Font; } set { m_Font = value; } }

		/// <summary>始点の記号</summary>
		public LineEndShapeEnum StartShape { get { return m_StartShape; } set { m_StartShape = value; } }

		/// <summary>終点の記号</summary>
		public LineEndShapeEnum EndShape { get { return m_EndShape; } set { m_EndShape = value; } }

		/// <summary>始点記号の大きさ</summary>
		public SizeF StartSize { get { return m_StartSize; } set { m_StartSize = value; } }

		/// <summary>終点記号の大きさ</summary>
		public SizeF EndSize { get { return m_EndSize; } set { m_EndSize = value; } }

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public DimensionObject Clone()
		{
			// MemberwiseClone copies every field: the points and sizes are structs and come out
			// independent, but the Font reference is shared with the original.
			DimensionObject d = (DimensionObject)MemberwiseClone();
			// CopyBase then replaces the copied InfoTable reference with a newly built InfoTable,
			// so the two objects no longer hold the same instance.
			d.CopyBase( this );
			return d;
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
			// Offset and ExtLength are distances rather than positions, so only the two points
			// move; for example (0,0)-(10,0) moved by (5,2) becomes (5,2)-(15,2).
			m_Start = new PointF( m_Start.X + dx, m_Start.Y + dy );
			m_End = new PointF( m_End.X + dx, m_End.Y + dy );
		}
	}
}
