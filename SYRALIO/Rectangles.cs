/*
 * Collection of rectangle objects that also stores the diagonal-line format used as the default
 * for newly drawn rectangles, matching the defaults kept by the polygon collection.
 */
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 矩形オブジェクトのコレクション。対角線の書式は新しく描く矩形の既定値です。
	/// </summary>
	public class Rectangles : DrawingObjectCollection<RectangleObject, Rectangles>
	{
		/// <summary>
		/// Defaults are no diagonal, black, a solid line and width 1.
		/// </summary>
		private bool m_ShowCrossLine = false;
		private Color m_CrossColor = Color.Black;
		private DashStyle m_CrossStyle = DashStyle.Solid;
		private float m_CrossWidth = 1f;

		/// <summary>新規の矩形に対角線を表示するか</summary>
		public bool ShowCrossLine { get { return m_ShowCrossLine; } set { m_ShowCrossLine = value; } }

		/// <summary>新規の矩形の対角線の色</summary>
		public Color CrossColor { get { return m_CrossColor; } set { m_CrossColor = value; } }

		/// <summary>新規の矩形の対角線の線種</summary>
		public DashStyle CrossStyle { get { return m_CrossStyle; } set { m_CrossStyle = value; } }

		/// <summary>新規の矩形の対角線の線幅</summary>
		public float CrossWidth { get { return m_CrossWidth; } set { m_CrossWidth = value; } }

		/// <summary>
		/// 既定の対角線の書式を写します。
		/// </summary>
		protected override void CopySettings( Rectangles src )
		{
			// Copies only these four defaults from another collection; the rectangles are left as
			// they are.
			m_ShowCrossLine = src.m_ShowCrossLine;
			m_CrossColor = src.m_CrossColor;
			m_CrossStyle = src.m_CrossStyle;
			m_CrossWidth = src.m_CrossWidth;
		}
	}
}
