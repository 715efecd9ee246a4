/*
 * Holds polygon objects with the diagonal-line format used as the default for newly drawn
 * polygons, and finds a polygon by a point. Each search method passes a predicate to First, which
 * scans ToList() in order and returns the first polygon that is in the given layers and matches,
 * or null when none does. Corner searches compare the polygon's LeftBottom, LeftTop, RightBottom
 * or RightTop point with LineObject.Same, and side searches test one side line through OnSide.
 * CopySettings copies only the four diagonal defaults from another collection.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// ポリゴンオブジェクトのコレクション。対角線の書式は新しく描くポリゴンの既定値です。
	/// </summary>
	public class Polygons : DrawingObjectCollection<PolygonObject, Polygons>
	{
		/// <summary>
		/// Defaults are no diagonal, black, a solid line and width 1.
		/// </summary>
		private bool m_ShowCrossLine = false;
		private Color m_CrossColor = Color.Black;
		private DashStyle m_CrossStyle = DashStyle.Solid;
		private float m_CrossWidth = 1f;

		/// <summary>新規のポリゴンに対角線を表示するか</summary>
		public bool ShowCrossLine { get { return m_ShowCrossLine; } set { m_ShowCrossLine = value; } }

		/// <summary>新規のポリゴンの対角線の色</summary>
		public Color CrossColor { get { return m_CrossColor; } set { m_CrossColor = value; } }

		/// <summary>新規のポリゴンの対角線の線種</summary>
		public DashStyle CrossStyle { get { return m_CrossStyle; } set { m_CrossStyle = value; } }

		/// <summary>新規のポリゴンの対角線の線幅</summary>
		public float CrossWidth { get { return m_CrossWidth; } set { m_CrossWidth = value; } }

		/// <summary>
		/// 既定の対角線の書式を写します。
		/// </summary>
		protected override void CopySettings( Polygons src )
		{
			// Only the default format is copied; the polygons themselves are not touched here.
			m_ShowCrossLine = src.m_ShowCrossLine;
			m_CrossColor = src.m_CrossColor;
			m_CrossStyle = src.m_CrossStyle;
			m_CrossWidth = src.m_CrossWidth;
		}

		/// <summary>
		/// 指定レイヤのポリゴンの使用可否を設定します。
		/// </summary>
		/// <param name="layer">レイヤ名</param>
		/// <param name="enabled">使用可か</param>
		/// <param name="exclusive">true なら他のレイヤを使用不可にする</param>
		public void SetEnabled( string layer, bool enabled, bool exclusive )
		{
			// The bool-only overload runs before the per-layer call, so the named layer's own
			// value is applied last and the exclusive step cannot undo it.
			if ( exclusive ) SetEnabled( false );
			SetEnabled( layer, enabled );
		}

		/// <summary>外接矩形の左下が点にある最初のポリゴン。無ければ null。</summary>
		public PolygonObject SearchByLeftBottom( string[] layers, PointF point )
		{
			return First( layers, p => LineObject.Same( p.LeftBottom, point ) );
		}

		/// <summary>外接矩形の左上が点にある最初のポリゴン。無ければ null。</summary>
		public PolygonObject SearchByLeftTop( string[] layers, PointF point )
		{
			return First( layers, p => LineObject.Same( p.LeftTop, point ) );
		}

		/// <summary>外接矩形の右下が点にある最初のポリゴン。無ければ null。</summary>
		public PolygonObject SearchByRightBottom( string[] layers, PointF point )
		{
			return First( layers, p => LineObject.Same( p.RightBottom, point ) );
		}

		/// <summary>外接矩形の右上が点にある最初のポリゴン。無ければ null。</summary>
		public PolygonObject SearchByRightTop( string[] layers, PointF point )
		{
			return First( layers, p => LineObject.Same( p.RightTop, point ) );
		}

		/// <summary>LeftSide 上に点がある最初のポリゴン。無ければ null。</summary>
		/// <param name="includeEnds">辺の端点を含むか</param>
		public PolygonObject SearchByLeftSide( string[] layers, PointF point, bool includeEnds )
		{
			return First( layers, p => OnSide( p.LeftSide, point, includeEnds ) );
		}

		/// <summary>RightSide 上に点がある最初のポリゴン。無ければ null。</summary>
		public PolygonObject SearchByRightSide( string[] layers, PointF point, bool includeEnds )
		{
			return First( layers, p => OnSide( p.RightSide, point, includeEnds ) );
		}

		/// <summary>TopSide 上に点がある最初のポリゴン。無ければ null。</summary>
		public PolygonObject SearchByTopSide( string[] layers, PointF point, bool includeEnds )
		{
			return First( layers, p => OnSide( p.TopSide, point, includeEnds ) );
		}

		/// <summary>BottomSide 上に点がある最初のポリゴン。無ければ null。</summary>
		public PolygonObject SearchByBottomSide( string[] layers, PointF point, bool includeEnds )
		{
			return First( layers, p => OnSide( p.BottomSide, point, includeEnds ) );
		}

		private static bool OnSide( LineObject side, PointF point, bool includeEnds )
		{
			// A polygon whose side is null counts as no match instead of raising an error;
			// includeEnds is passed on to LineObject.Contains.
			return side != null && side.Contains( point, includeEnds );
		}

		private PolygonObject First( string[] layers, System.Predicate<PolygonObject> match )
		{
			// List.Find returns the first match in list order, or null when nothing matches, so
			// with overlapping polygons the earlier one in the list wins.
			return ToList().Find( p => InLayers( layers, p ) && match( p ) );
		}
	}
}
