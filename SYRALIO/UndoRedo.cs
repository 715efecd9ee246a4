namespace SYRALIO
{
	/// <summary>
	/// アンドゥ・リドゥの1ステップ。
	/// Dataはコレクションの複製(Lines, BaseLines, Points, Polygons, Rectangles, Strings)か、
	/// パネル全体を保存する印の文字列("FileName")。パネル全体の場合、
	/// UndoRedoManager.PushUndo がパネルをファイルに保存し、そのパスを FileName に持つ。
	/// </summary>
	public class UndoRedo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="name">対象のパネル名</param>
		/// <param name="data">コレクションの複製、またはパネル全体を表す文字列</param>
		public UndoRedo(string name, object data)
		{
			Name = name;
			Data = data;
		}

		/// <summary>
		/// 対象のパネル名
		/// </summary>
		public string Name { get; }

		/// <summary>
		/// 保存した状態
		/// </summary>
		public object Data { get; }

		/// <summary>
		/// パネル全体を保存したファイル(コレクションの複製の場合はnull)
		/// </summary>
		public string FileName { get; internal set; }
	}
}
