// Stand-in for the rows and columns of ComponentOne FlexGrid (C1.Win.FlexGrid: Row, Column, RowCollection,
// ColumnCollection), an outside library that is not available here. Only the members the program calls.
using System;
using System.Collections.Generic;
using System.Data;

namespace C1.Win.FlexGrid
{

	/// <summary>
	/// グリッドの行。連結した行は DataRow を持ち、連結していないセルの値とセルのスタイルを保持します。
	/// </summary>
	public class Row
	{
		private readonly C1FlexGrid m_Grid;
		private bool m_AllowMerging = false;
		internal readonly DataRow m_DataRow;
		internal readonly Dictionary<Column, object> m_Data = new Dictionary<Column, object>();
		internal readonly Dictionary<Column, CellStyle> m_Styles = new Dictionary<Column, CellStyle>();

		internal Row(C1FlexGrid grid, DataRow dataRow)
		{
			m_Grid = grid;
			m_DataRow = dataRow;
		}

		/// <summary>
		/// 同じ値の隣り合うセルをこの行の中で結合するか。
		/// </summary>
		public bool AllowMerging
		{
			get { return m_AllowMerging; }
			set { m_AllowMerging = value; m_Grid.SyncView(); }
		}
	}

	/// <summary>
	/// グリッドの列。連結した列は DataColumn を持ちます。
	/// </summary>
	public class Column
	{
		private readonly C1FlexGrid m_Grid;
		private int m_Width = -1;
		private bool m_Visible = true;
		private bool m_AllowEditing = true;
		private bool m_AllowMerging = false;
		private TextAlignEnum m_TextAlign = TextAlignEnum.LeftCenter;
		private TextAlignEnum m_TextAlignFixed = TextAlignEnum.LeftCenter;
		internal readonly DataColumn m_Field;

		internal Column(C1FlexGrid grid, DataColumn field)
		{
			m_Grid = grid;
			m_Field = field;
		}

		/// <summary>
		/// 列名（連結した列は DataColumn の名前）。
		/// </summary>
		public string Name => m_Field != null ? m_Field.ColumnName : string.Empty;

		/// <summary>
		/// 見出し（行 0 のセル）。
		/// </summary>
		public string Caption
		{
			get { return Convert.ToString(m_Grid[0, m_Grid.Cols.IndexOf(this)]); }
			set { m_Grid[0, m_Grid.Cols.IndexOf(this)] = value; }
		}

		/// <summary>
		/// 値の型（連結した列は DataColumn の型）。
		/// </summary>
		public Type DataType => m_Field != null ? m_Field.DataType : typeof(object);

		/// <summary>
		/// 幅（ピクセル）。-1 は既定の幅、0 は表示しません。
		/// </summary>
		public int Width
		{
			get { return m_Width; }
			set { m_Width = value; m_Grid.SyncView(); }
		}

		/// <summary>
		/// 表示するか。
		/// </summary>
		public bool Visible
		{
			get { return m_Visible; }
			set { m_Visible = value; m_Grid.SyncView(); }
		}

		/// <summary>
		/// この列のセルを編集できるか（グリッドの AllowEditing も必要）。
		/// </summary>
		public bool AllowEditing
		{
			get { return m_AllowEditing; }
			set { m_AllowEditing = value; }
		}

		/// <summary>
		/// 同じ値の上下のセルをこの列の中で結合するか。
		/// </summary>
		public bool AllowMerging
		{
			get { return m_AllowMerging; }
			set { m_AllowMerging = value; m_Grid.SyncView(); }
		}

		/// <summary>
		/// 通常セルの文字の配置。
		/// </summary>
		public TextAlignEnum TextAlign
		{
			get { return m_TextAlign; }
			set { m_TextAlign = value; m_Grid.SyncView(); }
		}

		/// <summary>
		/// 固定セル（見出し）の文字の配置。
		/// </summary>
		public TextAlignEnum TextAlignFixed
		{
			get { return m_TextAlignFixed; }
			set { m_TextAlignFixed = value; m_Grid.SyncView(); }
		}
	}

	/// <summary>
	/// 行の一覧。先頭の Fixed 行が固定行（見出し）で、その後に DataView の行が並びます。
	/// </summary>
	public class RowCollection
	{
		private readonly C1FlexGrid m_Grid;
		private readonly List<Row> m_Fixed = new List<Row>();
		private List<Row> m_Data = new List<Row>();
		private int m_DefaultSize = -1;

		internal RowCollection(C1FlexGrid grid)
		{
			m_Grid = grid;
			m_Fixed.Add(new Row(grid, null));
		}

		/// <summary>
		/// 行数（固定行を含む）。
		/// </summary>
		public int Count => m_Fixed.Count + m_Data.Count;

		/// <summary>
		/// 固定行の数。増やすと固定行の後に空の見出し行を加え、連結した行はその後に移ります。
		/// </summary>
		public int Fixed
		{
			get { return m_Fixed.Count; }
			set
			{
				while (m_Fixed.Count < value) m_Fixed.Add(new Row(m_Grid, null));
				if (m_Fixed.Count > value) m_Fixed.RemoveRange(value, m_Fixed.Count - value);
				m_Grid.SyncView();
			}
		}

		/// <summary>
		/// 行の高さ（ピクセル）。-1 は既定の高さ。
		/// </summary>
		public int DefaultSize
		{
			get { return m_DefaultSize; }
			set { m_DefaultSize = value; m_Grid.SyncView(); }
		}

		/// <summary>
		/// 行。
		/// </summary>
		public Row this[int index] => index < m_Fixed.Count ? m_Fixed[index] : m_Data[index - m_Fixed.Count];

		/// <summary>
		/// DataView の行から連結行を作り直します。keep の時は同じ DataRow の行（スタイル等）を残します。
		/// </summary>
		internal void Bind(DataView view, bool keep)
		{
			Dictionary<DataRow, Row> old = new Dictionary<DataRow, Row>();
			if (keep) foreach (Row row in m_Data) old[row.m_DataRow] = row;
			else foreach (Row row in m_Fixed) { row.m_Data.Clear(); row.m_Styles.Clear(); }
			List<Row> rows = new List<Row>();
			if (view != null)
			{
				foreach (DataRowView drv in view)
				{
					Row row;
					if (!old.TryGetValue(drv.Row, out row)) row = new Row(m_Grid, drv.Row);
					rows.Add(row);
				}
			}
			m_Data = rows;
		}
	}

	/// <summary>
	/// 列の一覧。先頭の固定列の後に DataView の列が並びます。
	/// </summary>
	public class ColumnCollection
	{
		private readonly C1FlexGrid m_Grid;
		private readonly List<Column> m_List = new List<Column>();
		private int m_Fixed = 1;
		private int m_Frozen = 0;

		internal ColumnCollection(C1FlexGrid grid)
		{
			m_Grid = grid;
			m_List.Add(new Column(grid, null));
		}

		/// <summary>
		/// 列数（固定列を含む）。
		/// </summary>
		public int Count => m_List.Count;

		/// <summary>
		/// 固定列の後でスクロールしない列の数。
		/// </summary>
		public int Frozen
		{
			get { return m_Frozen; }
			set { m_Frozen = value; m_Grid.SyncView(); }
		}

		/// <summary>
		/// 列。
		/// </summary>
		public Column this[int index] => m_List[index];

		internal int Fixed => m_Fixed;

		internal int IndexOf(Column col) => m_List.IndexOf(col);

		internal int IndexOf(string name) => m_List.FindIndex(c => c.m_Field != null && c.Name == name);

		/// <summary>
		/// 連結していない列を count 列（うち固定列 fixedCols）に作り直します。
		/// </summary>
		internal void Reset(int count, int fixedCols)
		{
			m_List.Clear();
			for (int i = 0; i < count; i++) m_List.Add(new Column(m_Grid, null));
			m_Fixed = fixedCols;
		}

		/// <summary>
		/// 固定列の後の列を DataView の列で作り直します。
		/// </summary>
		internal void Bind(DataView view)
		{
			m_List.RemoveRange(m_Fixed, m_List.Count - m_Fixed);
			if (view == null) return;
			foreach (DataColumn dc in view.Table.Columns) m_List.Add(new Column(m_Grid, dc));
		}
	}
}
