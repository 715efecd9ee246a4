// Stand-in for ComponentOne FlexGrid's grid control C1.Win.FlexGrid.C1FlexGrid, an outside library that
// is not available here. Written from the program's call sites only: a grid bound to a DataView with
// fixed (header) rows and columns, cell values by index, column settings, cell styles, merged header
// cells, cell errors, editing with the AfterEdit event, and the mouse row/column. It is shown with a
// DataGridView (which runs under Mono); the cells are held here and in the bound DataView.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace C1.Win.FlexGrid
{

	/// <summary>
	/// グリッド。行 0..Rows.Fixed-1 と列 0..Cols.Fixed-1 が固定セル（見出し）で、その他のセルは
	/// 連結した DataView の値です。表示と編集は内側の DataGridView で行います。
	/// </summary>
	public class C1FlexGrid : UserControl, ISupportInitialize
	{
		private readonly GridView m_View = new GridView();
		private readonly RowCollection m_Rows;
		private readonly ColumnCollection m_Cols;
		private readonly CellStyleCollection m_Styles;
		private DataView m_DataView = null;
		private string m_ColumnInfo = string.Empty;
		private bool m_Redraw = true;
		private bool m_Ending = false;
		private bool m_HasFocus = false;
		private string m_EditText = null;
		private int m_MouseRow = -1;
		private int m_MouseCol = -1;
		private HighLightEnum m_HighLight = HighLightEnum.WithFocus;
		private AllowMergingEnum m_AllowMerging = AllowMergingEnum.None;

		/// <summary>
		/// セルの編集が確定して値が変わった後に発生します。
		/// </summary>
		public event RowColEventHandler AfterEdit;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public C1FlexGrid()
		{
			m_Rows = new RowCollection(this);
			m_Cols = new ColumnCollection(this);
			m_Styles = new CellStyleCollection(this);

			m_View.Dock = DockStyle.Fill;
			m_View.ColumnHeadersVisible = false;
			m_View.RowHeadersVisible = false;
			m_View.AllowUserToAddRows = false;
			m_View.AllowUserToDeleteRows = false;
			m_View.AllowUserToResizeRows = false;
			m_View.AllowUserToOrderColumns = false;
			m_View.MultiSelect = false;
			m_View.SelectionMode = DataGridViewSelectionMode.CellSelect;
			m_View.EditMode = DataGridViewEditMode.EditOnKeystrokeOrF2;
			m_View.BackgroundColor = SystemColors.Window;
			m_View.CellBeginEdit += View_CellBeginEdit;
			m_View.CellEndEdit += View_CellEndEdit;
			m_View.CellDoubleClick += (s, e) => m_View.BeginEdit(true);
			m_View.CellPainting += View_CellPainting;
			m_View.CurrentCellChanged += (s, e) => { if (ShowCursor) m_View.Invalidate(); };
			m_View.Rebound = () => SetCurrentCell(m_View.CurrentCellAddress);
			m_View.MouseMove += View_MouseMove;
			m_View.MouseLeave += View_MouseLeave;
			m_View.Enter += (s, e) => { m_HasFocus = true; ApplyHighLight(); };
			m_View.Leave += (s, e) => { m_HasFocus = false; ApplyHighLight(); };
			this.Controls.Add(m_View);
			ApplyHighLight();
		}

		#region プロパティ

		/// <summary>行の一覧。</summary>
		public RowCollection Rows => m_Rows;

		/// <summary>列の一覧。</summary>
		public ColumnCollection Cols => m_Cols;

		/// <summary>名前付きスタイルの一覧。</summary>
		public CellStyleCollection Styles => m_Styles;

		/// <summary>
		/// 列の設定文字列。先頭の「列数,固定列数」だけを使います。
		/// </summary>
		public string ColumnInfo
		{
			get { return m_ColumnInfo; }
			set
			{
				m_ColumnInfo = value;
				string[] items = value.Split(',');
				m_Cols.Reset(int.Parse(items[0]), int.Parse(items[1]));
				SyncView();
			}
		}

		/// <summary>
		/// 連結する DataView。設定すると固定列の後の列と固定行の後の行を作り直し、行 0 に列の見出しを書きます。
		/// </summary>
		public object DataSource
		{
			get { return m_DataView; }
			set
			{
				if (m_DataView != null) m_DataView.ListChanged -= DataView_ListChanged;
				// Only a DataView is bound here. Any other object, such as a DataTable, gives null
				// and leaves the grid unbound, unlike C1FlexGrid, which also binds a DataTable and
				// other list sources.
				m_DataView = value as DataView;
				if (m_DataView != null) m_DataView.ListChanged += DataView_ListChanged;
				m_Cols.Bind(m_DataView);
				m_Rows.Bind(m_DataView, false);
				if (m_Rows.Fixed > 0)
				{
					for (int c = m_Cols.Fixed; c < m_Cols.Count; c++) m_Rows[0].m_Data[m_Cols[c]] = m_Cols[c].m_Field.Caption;
				}
				SyncView();
			}
		}

		/// <summary>
		/// false の間は表示を更新しません。true に戻すと全体を表示し直します。
		/// </summary>
		public bool Redraw
		{
			get { return m_Redraw; }
			set
			{
				m_Redraw = value;
				SyncView();
			}
		}

		/// <summary>
		/// 固定列に現在行の印（▶）を表示するか。
		/// </summary>
		public bool ShowCursor { get; set; }

		/// <summary>
		/// 連結行の DataRow の列エラー（SetColumnError）をセルに表示するか。
		/// </summary>
		public bool ShowErrors { get; set; }

		/// <summary>
		/// 選択セルの強調表示。
		/// </summary>
		public HighLightEnum HighLight
		{
			get { return m_HighLight; }
			set { m_HighLight = value; ApplyHighLight(); }
		}

		/// <summary>
		/// 行の追加を許すか。このグリッドは行を追加しません（呼び出し側は false を設定します）。
		/// </summary>
		public bool AllowAddNew { get; set; }

		/// <summary>
		/// 行の削除を許すか。このグリッドは行を削除しません（呼び出し側は false を設定します）。
		/// </summary>
		public bool AllowDelete { get; set; }

		/// <summary>
		/// セルの編集を許すか（固定セルと AllowEditing が false の列は常に編集不可）。
		/// </summary>
		public bool AllowEditing { get; set; } = true;

		/// <summary>
		/// 列の並べ替え。このグリッドは並べ替えをしません。
		/// </summary>
		public AllowSortingEnum AllowSorting { get; set; }

		/// <summary>
		/// 並べ替え位置の表示。このグリッドは表示しません。
		/// </summary>
		public ShowSortPositionEnum ShowSortPosition { get; set; }

		/// <summary>
		/// 同じ値の隣り合うセルの結合（Rows[i].AllowMerging / Cols[i].AllowMerging の行・列で）。
		/// </summary>
		public AllowMergingEnum AllowMerging
		{
			get { return m_AllowMerging; }
			set { m_AllowMerging = value; m_View.Invalidate(); }
		}

		/// <summary>
		/// GDI+ で文字を描くか。値は保持するだけで、文字は DataGridView が描きます。
		/// </summary>
		public bool UseCompatibleTextRendering { get; set; }

		/// <summary>
		/// マウスのある行（無ければ -1）。
		/// </summary>
		public int MouseRow => m_MouseRow;

		/// <summary>
		/// マウスのある列（無ければ -1）。
		/// </summary>
		public int MouseCol => m_MouseCol;

		/// <summary>
		/// セルの値。連結セルは DataRow の値（DBNull を含む）、その他はグリッドが保持する値です。
		/// </summary>
		public object this[int row, int col]
		{
			get { return GetData(row, col); }
			set { SetData(row, col, value); }
		}

		/// <summary>
		/// セルの値（列は連結した列の名前で指定）。
		/// </summary>
		public object this[int row, string colName]
		{
			get { return GetData(row, m_Cols.IndexOf(colName)); }
			set { SetData(row, m_Cols.IndexOf(colName), value); }
		}

		#endregion

		/// <summary>
		/// 1 セルの範囲を返します。
		/// </summary>
		public CellRange GetCellRange(int row, int col)
		{
			return new CellRange(this, row, col, row, col);
		}

		void ISupportInitialize.BeginInit()
		{
		}

		void ISupportInitialize.EndInit()
		{
			SyncView();
		}

		#region セルの値とスタイル

		private object GetData(int row, int col)
		{
			Row r = m_Rows[row];
			Column c = m_Cols[col];
			if (r.m_DataRow != null && c.m_Field != null) return r.m_DataRow[c.m_Field];
			object value;
			return r.m_Data.TryGetValue(c, out value) ? value : null;
		}

		private void SetData(int row, int col, object value)
		{
			Row r = m_Rows[row];
			Column c = m_Cols[col];
			if (r.m_DataRow != null && c.m_Field != null)
			{
				// 連結セルは DataRow に書きます（表示は DataView の ListChanged で更新）
				r.m_DataRow[c.m_Field] = value;
			}
			else
			{
				r.m_Data[c] = value;
				if (m_Redraw && m_View.RowCount == m_Rows.Count && m_View.ColumnCount == m_Cols.Count) ApplyCell(row, col);
			}
		}

		private string GetText(int row, int col)
		{
			object value = GetData(row, col);
			return value == null || value is DBNull ? string.Empty : Convert.ToString(value);
		}

		internal CellStyle GetCellStyle(int row, int col)
		{
			CellStyle style;
			return m_Rows[row].m_Styles.TryGetValue(m_Cols[col], out style) ? style : null;
		}

		internal void SetCellStyle(CellRange range, CellStyle style)
		{
			for (int r = range.r1; r <= range.r2; r++)
			{
				for (int c = range.c1; c <= range.c2; c++)
				{
					if (style == null) m_Rows[r].m_Styles.Remove(m_Cols[c]);
					else m_Rows[r].m_Styles[m_Cols[c]] = style;
				}
			}
			RefreshCells();
		}

		private void DataView_ListChanged(object sender, ListChangedEventArgs e)
		{
			m_Rows.Bind(m_DataView, true);
			if (m_View.RowCount == m_Rows.Count) RefreshCells();
			else SyncView();
		}

		#endregion

		#region 表示

		/// <summary>
		/// 行・列の数と設定、セルの値とスタイルを DataGridView に写します。
		/// </summary>
		internal void SyncView()
		{
			if (!m_Redraw) return;
			// 列の非表示などで現在セルが無効にならないよう、いったん外します（編集確定中は外せません）
			Point current = m_View.CurrentCellAddress;
			if (!m_Ending) m_View.CurrentCell = null;

			if (m_View.ColumnCount != m_Cols.Count)
			{
				m_View.Rows.Clear();
				m_View.Columns.Clear();
				for (int c = 0; c < m_Cols.Count; c++)
				{
					DataGridViewTextBoxColumn vc = new DataGridViewTextBoxColumn();
					vc.SortMode = DataGridViewColumnSortMode.NotSortable;
					m_View.Columns.Add(vc);
				}
			}
			m_View.RowCount = m_Cols.Count > 0 ? m_Rows.Count : 0;

			for (int c = 0; c < m_Cols.Count; c++)
			{
				Column col = m_Cols[c];
				DataGridViewColumn vc = m_View.Columns[c];
				vc.Visible = col.Visible && col.Width != 0;
				if (col.Width > 0) vc.Width = col.Width;
				vc.Frozen = c < m_Cols.Fixed + m_Cols.Frozen;
			}
			for (int r = 0; r < m_View.RowCount; r++)
			{
				DataGridViewRow vr = m_View.Rows[r];
				if (m_Rows.DefaultSize > 0) vr.Height = m_Rows.DefaultSize;
				vr.Frozen = r < m_Rows.Fixed;
			}
			RefreshCells();

			if (!m_Ending) SetCurrentCell(current);
			m_View.Invalidate();
		}

		/// <summary>
		/// 全セルの値とスタイルを DataGridView に写します。
		/// </summary>
		private void RefreshCells()
		{
			if (!m_Redraw || m_View.RowCount != m_Rows.Count || m_View.ColumnCount != m_Cols.Count) return;
			for (int r = 0; r < m_Rows.Count; r++)
			{
				for (int c = 0; c < m_Cols.Count; c++) ApplyCell(r, c);
			}
			m_View.Invalidate();
		}

		private void ApplyCell(int row, int col)
		{
			DataGridViewCell cell = m_View[col, row];
			Column column = m_Cols[col];
			bool isFixed = row < m_Rows.Fixed || col < m_Cols.Fixed;
			string text = GetText(row, col);
			if (!text.Equals(cell.Value)) cell.Value = text;

			DataGridViewCellStyle st = cell.Style;
			st.Alignment = ToAlignment(isFixed ? column.TextAlignFixed : column.TextAlign);
			// 固定セルは見出しの色で、選択されても色を変えません
			st.BackColor = isFixed ? SystemColors.Control : Color.Empty;
			st.SelectionBackColor = isFixed ? SystemColors.Control : Color.Empty;
			st.SelectionForeColor = isFixed ? SystemColors.ControlText : Color.Empty;
			CellStyle cs = GetCellStyle(row, col);
			st.ForeColor = cs != null ? cs.ForeColor : Color.Empty;
			st.Font = cs != null ? cs.Font : null;
		}

		private static DataGridViewContentAlignment ToAlignment(TextAlignEnum align)
		{
			// Only CenterCenter and RightCenter are mapped. Every other TextAlignEnum value is
			// drawn middle-left in this stub, whereas C1FlexGrid places the text at each value's
			// own horizontal and vertical position.
			switch (align)
			{
				case TextAlignEnum.CenterCenter: return DataGridViewContentAlignment.MiddleCenter;
				case TextAlignEnum.RightCenter: return DataGridViewContentAlignment.MiddleRight;
				default: return DataGridViewContentAlignment.MiddleLeft;
			}
		}

		private bool IsScrollableCell(int row, int col)
		{
			return row >= m_Rows.Fixed && row < m_Rows.Count && row < m_View.RowCount && col >= m_Cols.Fixed && col < m_Cols.Count && col < m_View.ColumnCount && m_View.Columns[col].Visible;
		}

		/// <summary>
		/// 現在セルを cell（固定セルなら最初の通常セル）にします。
		/// </summary>
		private void SetCurrentCell(Point cell)
		{
			for (int c = m_Cols.Fixed; c < m_Cols.Count && !IsScrollableCell(cell.Y, cell.X); c++) cell = new Point(c, m_Rows.Fixed);
			if (IsScrollableCell(cell.Y, cell.X)) m_View.CurrentCell = m_View[cell.X, cell.Y];
		}

		private void ApplyHighLight()
		{
			bool show = m_HighLight == HighLightEnum.Always || m_HasFocus;
			m_View.DefaultCellStyle.SelectionBackColor = show ? SystemColors.Highlight : SystemColors.Window;
			m_View.DefaultCellStyle.SelectionForeColor = show ? SystemColors.HighlightText : SystemColors.WindowText;
		}

		/// <summary>
		/// セルを含む結合範囲。行の結合は左右の同じ値、列の結合は上下の同じ値で、RestrictCols では
		/// 左の列（固定列の次の列を除く）も同じ行を結合している所だけです。
		/// </summary>
		private CellRange GetMergedRange(int row, int col)
		{
			CellRange range = new CellRange(this, row, col, row, col);
			string text = GetText(row, col);
			if (m_AllowMerging == AllowMergingEnum.None || text.Length == 0) return range;
			if (m_Rows[row].AllowMerging)
			{
				while (range.c1 > 0 && GetText(row, range.c1 - 1) == text) range.c1--;
				while (range.c2 < m_Cols.Count - 1 && GetText(row, range.c2 + 1) == text) range.c2++;
			}
			if (range.IsSingleCell && m_Cols[col].AllowMerging)
			{
				while (range.r1 > 0 && IsMergedDown(range.r1 - 1, col, text)) range.r1--;
				while (range.r2 < m_Rows.Count - 1 && IsMergedDown(range.r2, col, text)) range.r2++;
			}
			return range;
		}

		/// <summary>
		/// 列 col の行 row と row+1 が値 text で結合するか。
		/// </summary>
		private bool IsMergedDown(int row, int col, string text)
		{
			if (GetText(row, col) != text || GetText(row + 1, col) != text) return false;
			if (col <= m_Cols.Fixed) return true;
			CellRange left = GetMergedRange(row, col - 1);
			return left.r1 <= row && row + 1 <= left.r2;
		}

		private void View_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
		{
			int row = e.RowIndex;
			int col = e.ColumnIndex;
			if (row < 0 || col < 0 || row >= m_Rows.Count || col >= m_Cols.Count) return;
			CellRange range = GetMergedRange(row, col);
			Row r = m_Rows[row];
			Column c = m_Cols[col];
			string error = ShowErrors && r.m_DataRow != null && c.m_Field != null ? r.m_DataRow.GetColumnError(c.m_Field) : string.Empty;
			bool cursor = ShowCursor && col < m_Cols.Fixed && row >= m_Rows.Fixed && row == m_View.CurrentCellAddress.Y;
			if (range.IsSingleCell && error.Length == 0 && !cursor) return;

			Graphics g = e.Graphics;
			Rectangle cb = e.CellBounds;
			if (range.IsSingleCell)
			{
				e.Paint(e.ClipBounds, DataGridViewPaintParts.All);
			}
			else
			{
				// 結合範囲全体の矩形を求め、このセルの部分だけを描きます
				Rectangle rc = cb;
				for (int i = range.c1; i <= range.c2; i++)
				{
					if (i == col || !m_View.Columns[i].Visible) continue;
					if (i < col) rc.X -= m_View.Columns[i].Width;
					rc.Width += m_View.Columns[i].Width;
				}
				for (int i = range.r1; i <= range.r2; i++)
				{
					if (i == row) continue;
					if (i < row) rc.Y -= m_View.Rows[i].Height;
					rc.Height += m_View.Rows[i].Height;
				}
				bool selected = (e.State & DataGridViewElementStates.Selected) != 0;
				using (Brush b = new SolidBrush(selected ? e.CellStyle.SelectionBackColor : e.CellStyle.BackColor)) g.FillRectangle(b, cb);
				using (Pen p = new Pen(m_View.GridColor))
				{
					if (col == range.c2) g.DrawLine(p, cb.Right - 1, cb.Top, cb.Right - 1, cb.Bottom - 1);
					if (row == range.r2) g.DrawLine(p, cb.Left, cb.Bottom - 1, cb.Right - 1, cb.Bottom - 1);
				}
				TextFormatFlags flags = TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine;
				if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleCenter) flags |= TextFormatFlags.HorizontalCenter;
				else if (e.CellStyle.Alignment == DataGridViewContentAlignment.MiddleRight) flags |= TextFormatFlags.Right;
				Region clip = g.Clip;
				g.SetClip(cb);
				TextRenderer.DrawText(g, GetText(row, col), e.CellStyle.Font, rc, selected ? e.CellStyle.SelectionForeColor : e.CellStyle.ForeColor, flags);
				g.Clip = clip;
			}
			if (error.Length > 0)
			{
				// エラーの印（赤い丸に「!」）をセルの右端に描きます
				Rectangle icon = new Rectangle(cb.Right - 13, cb.Top + (cb.Height - 11) / 2, 11, 11);
				g.FillEllipse(Brushes.Red, icon);
				TextRenderer.DrawText(g, "!", e.CellStyle.Font, icon, Color.White, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.NoPadding);
			}
			if (cursor)
			{
				int x = cb.Left + cb.Width / 2 - 2;
				int y = cb.Top + cb.Height / 2;
				g.FillPolygon(Brushes.Black, new[] { new Point(x, y - 4), new Point(x + 4, y), new Point(x, y + 4) });
			}
			e.Handled = true;
		}

		#endregion

		#region 編集とマウス

		private void View_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			int row = e.RowIndex;
			int col = e.ColumnIndex;
			e.Cancel = !AllowEditing || !m_Cols[col].AllowEditing || row < m_Rows.Fixed || col < m_Cols.Fixed;
			m_EditText = e.Cancel ? null : GetText(row, col);
		}

		private void View_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			int row = e.RowIndex;
			int col = e.ColumnIndex;
			string before = m_EditText;
			m_EditText = null;
			object value = m_View[col, row].Value;
			string text = value == null ? string.Empty : value.ToString();
			if (before == null || text == before) return;

			m_Ending = true;
			try
			{
				// 空欄は文字列以外の列では DBNull。型に合わない値は元に戻し、AfterEdit は発生しません
				Column column = m_Cols[col];
				bool isNull = text.Length == 0 && column.DataType != typeof(string) && column.m_Field != null;
				try
				{
					SetData(row, col, isNull ? (object)DBNull.Value : text);
				}
				catch (ArgumentException)
				{
					m_View[col, row].Value = GetText(row, col);
					return;
				}
				AfterEdit?.Invoke(this, new RowColEventArgs(row, col));
			}
			finally
			{
				m_Ending = false;
			}
		}

		private void View_MouseMove(object sender, MouseEventArgs e)
		{
			DataGridView.HitTestInfo hit = m_View.HitTest(e.X, e.Y);
			m_MouseRow = hit.RowIndex;
			m_MouseCol = hit.ColumnIndex;
			OnMouseMove(e);
		}

		private void View_MouseLeave(object sender, EventArgs e)
		{
			m_MouseRow = -1;
			m_MouseCol = -1;
			OnMouseLeave(e);
		}

		#endregion

		/// <summary>
		/// 表示用の DataGridView。Mono の DataGridView はハンドル作成時と BindingContext の変更時に
		/// 現在セルを左上（固定セル）に戻すため、その後で Rebound を呼びます。
		/// </summary>
		private class GridView : DataGridView
		{
			internal Action Rebound;

			protected override void OnHandleCreated(EventArgs e)
			{
				base.OnHandleCreated(e);
				Rebound?.Invoke();
			}

			protected override void OnBindingContextChanged(EventArgs e)
			{
				base.OnBindingContextChanged(e);
				Rebound?.Invoke();
			}
		}
	}
}
