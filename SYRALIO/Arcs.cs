/*
 * Collection of arcs whose Add overload builds an ArcObject from geometry and style values, sets
 * its layer and stores it with the base Add.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 円弧オブジェクトのコレクション。
	/// </summary>
	public class Arcs : DrawingObjectCollection<ArcObject, Arcs>
	{
		/// <summary>
		/// 円弧を追加します。
		/// </summary>
		public void Add( PointF center, float radius, float startAngle, float endAngle, string name, Color color, float width, DashStyle style, string layer )
		{
			ArcObject a = new ArcObject( center, radius, startAngle, endAngle, name );
			a.Color = color;
			a.Width = width;
			a.Style = style;
			a.Layer = layer;
			Add( a );
		}
	}
}
