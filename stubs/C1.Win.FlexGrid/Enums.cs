// Stand-in for the enums and the AfterEdit event type of ComponentOne FlexGrid (C1.Win.FlexGrid), an outside
// library that is not available here. Only the values the program uses (plus the "off" defaults).
namespace C1.Win.FlexGrid
{

	/// <summary>
	/// 選択セルの強調表示。
	/// </summary>
	public enum HighLightEnum
	{
		/// <summary>常に強調します。</summary>
		Always,
		/// <summary>グリッドにフォーカスがある時だけ強調します。</summary>
		WithFocus,
	}

	/// <summary>
	/// 列の並べ替え（このグリッドは並べ替えをしません）。
	/// </summary>
	public enum AllowSortingEnum
	{
		/// <summary>並べ替えなし。</summary>
		None,
	}

	/// <summary>
	/// 同じ値の隣り合うセルの結合。
	/// </summary>
	public enum AllowMergingEnum
	{
		/// <summary>結合しません。</summary>
		None,
		/// <summary>AllowMerging の行・列で結合します。列方向の結合は左の列も結合している所だけです。</summary>
		RestrictCols,
	}

	/// <summary>
	/// 並べ替え位置の表示（このグリッドは表示しません）。
	/// </summary>
	public enum ShowSortPositionEnum
	{
		/// <summary>表示なし。</summary>
		None,
	}

	/// <summary>
	/// セルの文字の配置。
	/// </summary>
	public enum TextAlignEnum
	{
		/// <summary>左寄せ・上下中央。</summary>
		LeftCenter,
		/// <summary>中央。</summary>
		CenterCenter,
		/// <summary>右寄せ・上下中央。</summary>
		RightCenter,
	}

	/// <summary>
	/// 行・列を伝えるイベントの引数。
	/// </summary>
	public class RowColEventArgs : System.EventArgs
	{
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public RowColEventArgs(int row, int col)
		{
			this.Row = row;
			this.Col = col;
		}

		/// <summary>行番号（固定行を含む）。</summary>
		public int Row { get; }

		/// <summary>列番号（固定列を含む）。</summary>
		public int Col { get; }
	}

	/// <summary>
	/// AfterEdit などのイベント。
	/// </summary>
	public delegate void RowColEventHandler(object sender, RowColEventArgs e);
}
