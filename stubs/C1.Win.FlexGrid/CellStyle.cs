// Stand-in for the cell styles and cell ranges of ComponentOne FlexGrid (C1.Win.FlexGrid: CellStyle,
// CellStyleCollection, CellRange), an outside library that is not available here. Only the members the
// program calls.
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.FlexGrid
{

	/// <summary>
	/// 名前付きのセルのスタイル（文字色とフォント）。
	/// </summary>
	public class CellStyle
	{
		private readonly C1FlexGrid m_Grid;
		private Color m_ForeColor = Color.Empty;
		private Font m_Font = null;

		internal CellStyle(C1FlexGrid grid, string name)
		{
			m_Grid = grid;
			this.Name = name;
		}

		/// <summary>
		/// スタイル名。
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// 文字色（Color.Empty は既定の色）。
		/// </summary>
		public Color ForeColor
		{
			get { return m_ForeColor; }
			set { m_ForeColor = value; m_Grid.SyncView(); }
		}

		/// <summary>
		/// フォント（null は既定のフォント）。
		/// </summary>
		public Font Font
		{
			get { return m_Font; }
			set { m_Font = value; m_Grid.SyncView(); }
		}
	}

	/// <summary>
	/// グリッドのスタイルの一覧。
	/// </summary>
	public class CellStyleCollection
	{
		private readonly C1FlexGrid m_Grid;
		private readonly Dictionary<string, CellStyle> m_Styles = new Dictionary<string, CellStyle>();

		internal CellStyleCollection(C1FlexGrid grid)
		{
			m_Grid = grid;
		}

		/// <summary>
		/// スタイルを加えます。同じ名前があればそれを返します（表を作り直すたびに呼ばれるため）。
		/// </summary>
		public CellStyle Add(string name)
		{
			CellStyle style;
			if (!m_Styles.TryGetValue(name, out style))
			{
				style = new CellStyle(m_Grid, name);
				m_Styles.Add(name, style);
			}
			return style;
		}

		/// <summary>
		/// 名前のスタイル（無ければ null）。
		/// </summary>
		public CellStyle this[string name]
		{
			get
			{
				CellStyle style;
				return m_Styles.TryGetValue(name, out style) ? style : null;
			}
		}
	}

	/// <summary>
	/// セルの範囲（r1..r2 行, c1..c2 列）。
	/// </summary>
	public struct CellRange
	{
		private readonly C1FlexGrid m_Grid;
		internal int r1;
		internal int c1;
		internal int r2;
		internal int c2;

		internal CellRange(C1FlexGrid grid, int row1, int col1, int row2, int col2)
		{
			m_Grid = grid;
			r1 = row1;
			c1 = col1;
			r2 = row2;
			c2 = col2;
		}

		internal bool IsSingleCell => r1 == r2 && c1 == c2;

		/// <summary>
		/// 範囲のセルのスタイル（取得は左上のセル）。
		/// </summary>
		public CellStyle Style
		{
			get { return m_Grid.GetCellStyle(r1, c1); }
			set { m_Grid.SetCellStyle(this, value); }
		}
	}
}
