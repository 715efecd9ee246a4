/*
 * Keeps StringObject items. Its Font, together with the inherited Color and Layer, fills in the
 * values the short Add overloads do not take. Tag searches return a new collection built by Create
 * from the matching items.
 */
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 文字列オブジェクトのコレクション。Font/Color/Layer は新しく置く文字列の既定値です。
	/// </summary>
	public class Strings : DrawingObjectCollection<StringObject, Strings>
	{
		/// <summary>
		/// Null means unset. The Font getter then falls back to SystemFonts.DefaultFont, but
		/// CopySettings copies this raw field, so an unset font stays unset in the copy.
		/// </summary>
		private Font m_Font = null;

		/// <summary>新規の文字列のフォント。未設定なら既定のフォント。</summary>
		public Font Font { get { return m_Font ?? SystemFonts.DefaultFont; } set { m_Font = value; } }

		/// <summary>
		/// 既定のフォントを写します。
		/// </summary>
		protected override void CopySettings( Strings src )
		{
			m_Font = src.m_Font;
		}

		/// <summary>
		/// 既定のフォント、色、レイヤで文字列を追加します。
		/// </summary>
		public void Add( string text, PointF point, float angle )
		{
			Add( new StringObject( text, point, angle, Font, Color, Layer ) );
		}

		/// <summary>
		/// 位置の決まっていない文字列を追加します(配置待ちの文字列用)。
		/// </summary>
		public void Add( string text, float angle, Font font )
		{
			// The position is PointF.Empty, (0, 0), until it is set later; the font is the
			// argument, not this collection's default.
			Add( new StringObject( text, PointF.Empty, angle, font, Color, Layer ) );
		}

		/// <summary>
		/// タグの一致する文字列を返します。
		/// </summary>
		public Strings SearchByTag( string tag )
		{
			return Create( ToList().FindAll( s => s.Tag == tag ) );
		}

		/// <summary>
		/// 指定レイヤでタグの一致する文字列を返します。
		/// </summary>
		public Strings SearchByTag( string[] layers, string tag )
		{
			return Create( ToList().FindAll( s => InLayers( layers, s ) && s.Tag == tag ) );
		}
	}
}
