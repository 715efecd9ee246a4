/*
 * Holds one piece of drawn text with its position, angle in degrees, font and color, as a
 * DrawingObject that can be cloned and moved. The longer constructor runs the shorter one and then
 * sets the layer. Clone builds a new object from the same values and then calls CopyBase on it.
 * CloneObject returns that clone through the base type.
 */
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 文字列オブジェクト。
	/// </summary>
	public class StringObject : DrawingObject
	{
		private string m_Text;
		private PointF m_Point;
		private float m_Angle;
		private Font m_Font;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="point">位置</param>
		/// <param name="angle">角度(度)</param>
		/// <param name="font">フォント</param>
		/// <param name="color">色</param>
		public StringObject( string text, PointF point, float angle, Font font, Color color )
		{
			m_Text = text;
			m_Point = point;
			m_Angle = angle;
			m_Font = font;
			// Color and Layer are not fields of this class; they are set through inherited
			// properties.
			Color = color;
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public StringObject( string text, PointF point, float angle, Font font, Color color, string layer ) : this( text, point, angle, font, color )
		{
			Layer = layer;
		}

		/// <summary>文字列</summary>
		public string Text { get { return m_Text; } set { m_Text = value; } }

		/// <summary>位置</summary>
		public PointF Point { get { return m_Point; } set { m_Point = value; } }

		/// <summary>角度(度)</summary>
		public float Angle { get { return m_Angle; } set { m_Angle = value; } }

		/// <summary>フォント</summary>
		public Font Font { get { return m_Font; } set { m_Font = value; } }

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public StringObject Clone()
		{
			// The clone is handed the same Font object, not a new one, because Font is a reference
			// type passed as is; the PointF position is a struct and is copied.
			StringObject s = new StringObject( m_Text, m_Point, m_Angle, m_Font, Color );
			s.CopyBase( this );
			return s;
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
			// PointF is a struct, so the position is replaced by a new value. Only the anchor
			// point shifts: angle and font are unchanged, e.g. (10, 5) moved by (2, -1) becomes
			// (12, 4).
			m_Point = new PointF( m_Point.X + dx, m_Point.Y + dy );
		}
	}
}
