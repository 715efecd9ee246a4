/*
 * Collects dimension lines and keeps a current format that Add stamps onto each new
 * DimensionObject. The format is read at the moment of adding, so changing the font, marks or
 * sizes afterwards leaves dimensions already added unchanged. CopySettings copies another
 * collection's format into this one.
 */
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 寸法線のコレクション。書式(Color、Font、端点記号)は Add の前に設定し、追加する寸法線に写されます。
	/// </summary>
	public class Dimensions : DrawingObjectCollection<DimensionObject, Dimensions>
	{
		/// <summary>
		/// Null means no font has been chosen; the Font getter then returns SystemFonts.DefaultFont
		/// without storing it.
		/// </summary>
		private Font m_Font = null;
		private LineEndShapeEnum m_StartShape = LineEndShapeEnum.None;
		private LineEndShapeEnum m_EndShape = LineEndShapeEnum.None;
		/// <summary>
		/// Unlike a bare DimensionObject, a collection starts with 10 by 10 end-mark sizes.
		/// </summary>
		private SizeF m_StartSize = new SizeF( 10f, 10f );
		private SizeF m_EndSize = new SizeF( 10f, 10f );

		/// <summary>寸法値のフォント。未設定なら既定のフォント。</summary>
		public Font Font { get { return m_Font ?? SystemFonts.DefaultFont; } set { m_Font = value; } }

		/// <summary>始点の記号</summary>
		public LineEndShapeEnum StartShape { get { return m_StartShape; } set { m_StartShape = value; } }

		/// <summary>終点の記号</summary>
		public LineEndShapeEnum EndShape { get { return m_EndShape; } set { m_EndShape = value; } }

		/// <summary>始点記号の大きさ</summary>
		public SizeF StartSize { get { return m_StartSize; } set { m_StartSize = value; } }

		/// <summary>終点記号の大きさ</summary>
		public SizeF EndSize { get { return m_EndSize; } set { m_EndSize = value; } }

		/// <summary>
		/// 既定の書式を写します。
		/// </summary>
		protected override void CopySettings( Dimensions src )
		{
			// Copies the m_Font field rather than the Font property, so a source with no font
			// chosen leaves this one unset too, still falling back to the default.
			m_Font = src.m_Font;
			m_StartShape = src.m_StartShape;
			m_EndShape = src.m_EndShape;
			m_StartSize = src.m_StartSize;
			m_EndSize = src.m_EndSize;
		}

		/// <summary>
		/// 現在の書式で寸法線を追加します。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		/// <param name="text">寸法値</param>
		/// <param name="layout">配置</param>
		/// <param name="textLocation">文字位置</param>
		/// <param name="offset">測定点から寸法線までの間隔</param>
		/// <param name="extLength">補助線の長さ</param>
		/// <param name="layer">レイヤ</param>
		public void Add( PointF start, PointF end, string text, DimLayoutEnum layout, DimTextLocationEnum textLocation, float offset, float extLength, string layer )
		{
			DimensionObject d = new DimensionObject( start, end, text, layout, textLocation, offset, extLength, layer );
			d.Color = Color;
			d.Width = Width;
			d.Style = Style;
			// Font is read through the getter, so an unset collection font hands the object
			// SystemFonts.DefaultFont rather than null.
			d.Font = Font;
			d.StartShape = m_StartShape;
			d.EndShape = m_EndShape;
			d.StartSize = m_StartSize;
			d.EndSize = m_EndSize;
			Add( d );
		}
	}
}
