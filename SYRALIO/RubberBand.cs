/*
 * Keeps the start and current pixel points of a drag rectangle and asks the owner control to
 * repaint when it is shown or erased. The owner's paint code calls Draw, which outlines the
 * normalized rectangle with a gray dashed pen.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SYRALIO
{
	/// <summary>
	/// ドラッグ中の範囲を示す矩形(ピクセル座標)。DrawingPanelが描画の最後に重ねて描く。
	/// </summary>
	public class RubberBand
	{
		private readonly Control m_Owner;
		private Point m_Start;
		private Point m_End;
		private bool m_Visible = false;

		public RubberBand(Control owner) { m_Owner = owner; }

		/// <summary>
		/// 矩形を表示する(始点と現在点)
		/// </summary>
		public void Show(Point start, Point end)
		{
			m_Start = start;
			m_End = end;
			m_Visible = true;
			m_Owner.Invalidate();
		}

		/// <summary>
		/// 矩形を消す
		/// </summary>
		public void Erase()
		{
			// Returning early when already hidden avoids a needless repaint.
			if (!m_Visible) return;
			m_Visible = false;
			m_Owner.Invalidate();
		}

		/// <summary>
		/// 表示中の矩形(正規化済み)。非表示ならRectangle.Empty
		/// </summary>
		public Rectangle Rectangle
		{
			get
			{
				if (!m_Visible) return Rectangle.Empty;
				// Example: start (50, 40) and end (10, 70) give left 10, top 40, right 50, bottom
				// 70, so a drag in any direction yields a positive width and height.
				return Rectangle.FromLTRB(System.Math.Min(m_Start.X, m_End.X), System.Math.Min(m_Start.Y, m_End.Y),
					System.Math.Max(m_Start.X, m_End.X), System.Math.Max(m_Start.Y, m_End.Y));
			}
		}

		internal void Draw(Graphics g)
		{
			if (!m_Visible) return;
			using (Pen pen = new Pen(Color.Gray) { DashStyle = DashStyle.Dash })
				g.DrawRectangle(pen, Rectangle);
		}
	}
}
