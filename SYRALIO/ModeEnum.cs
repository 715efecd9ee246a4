namespace SYRALIO
{
	/// <summary>
	/// DrawingPanelのマウス操作モード。
	/// 英語名のコマンドモード(アプリが設定する名前)は、同じ操作をするパネル側のモードの別名で、
	/// 同じ値を持つ。イベントハンドラはパネル側の名前で判定するので、どちらの名前でも同じ分岐に届く。
	/// </summary>
	public enum ModeEnum
	{
		/// <summary>何もしない</summary>
		None = 0,
		/// <summary>ドラッグで表示を移動する</summary>
		Pan,
		/// <summary>汎用の選択(イベントなし)</summary>
		SelectMode,
		/// <summary>範囲選択 → ObjectSelected(EditProperty)</summary>
		SelectArea,
		/// <summary>選択して移動: 基準線のクリック → BaseLineSelected、それ以外の選択 → ObjectSelected</summary>
		Move,
		/// <summary>選択して複写(Moveと同じ選択)</summary>
		Copy,
		/// <summary>選択して削除(Moveと同じ選択)</summary>
		Erase,
		/// <summary>範囲内の頂点を伸縮する点として選択 → ObjectSelected</summary>
		Stretch,
		/// <summary>基準線の選択 → BaseLineSelected</summary>
		Click,
		/// <summary>点の選択 → PointSelected</summary>
		DrawSelectPoint,
		DrawMovePoint,
		DrawCopyPoint,
		DrawErasePoint,
		/// <summary>線の選択 → LineSelected</summary>
		DrawSelectLine,
		DrawMoveLine,
		DrawCopyLine,
		DrawEraseLine,
		/// <summary>多角形の選択 → PolygonSelected</summary>
		EditPolygonProperty,
		ErasePolygon,
		/// <summary>文字列の選択 → StringSelected</summary>
		EditText,
		/// <summary>文字列の選択 → StringSelected。StringBufferに文字列があれば、クリック位置に複写する</summary>
		StringCopy,
		StringCopyAll,
		EraseString,
		/// <summary>文字列を選択し、次のクリック位置へ移動する</summary>
		TextMoveMode,
		/// <summary>2点指示で基準線を作図 → BaseLineDrawn</summary>
		LineSelectMode1,
		/// <summary>2点指示で線を作図 → LinesBeforeAdd, LineDrawn</summary>
		LinearInsertMode2,
		/// <summary>始点指示 → LineStartPointed</summary>
		LinearInsertMode4,
		/// <summary>1点指示で点を作図 → PointsBeforeAdd, PointDrawn</summary>
		VentHoleIsertMode,
		/// <summary>2点(対角)指示で矩形を作図 → RectanglesBeforeAdd, RectangleDrawn</summary>
		SlabBlockRectangleInsertMode,
		/// <summary>頂点指示で多角形を作図(始点クリックかダブルクリックで閉じる) → PolygonsBeforeAdd, PolygonDrawn</summary>
		FormatInputMode,
		/// <summary>クリック位置にStringBufferの文字列を配置 → StringsBeforeAdd</summary>
		TextInsertMode,
		/// <summary>点を選択し、指示した2点間の距離だけ移動 → PointMoved</summary>
		ColumnPMoveMode,
		/// <summary>線を選択し、指示した2点間の距離だけ移動 → LineMoved</summary>
		FootingPMoveMode,
		/// <summary>点を選択し、指示した2点間の距離だけ離して複写 → PointCopied</summary>
		PCopy,
		/// <summary>線を選択し、指示した2点間の距離だけ離して複写 → LineCopied</summary>
		PNCopy,
		/// <summary>頂点指示で面積を計測(mm²) → FinishMeasuring</summary>
		面積計測,
		/// <summary>2線を選択して距離を計測(平行でなければ -1) → FinishMeasuring</summary>
		二線間距離計測,
		/// <summary>2点指示で距離を計測 → FinishMeasuring</summary>
		二点間距離計測,
		/// <summary>2線を選択して角度(0～90°)を計測 → FinishMeasuring</summary>
		二線間角度計測,

		// アプリのコマンド名(別名)
		EditProperty = SelectArea,
		Selecting = SelectArea,
		MoveObject = Move,
		LineMoveMode1 = Move,
		CopyObject = Copy,
		LineCopyMode = Copy,
		Delete = Erase,
		LineDeleteMode = Erase,
		LineSelectMode2 = Click,
		VentHoleSelectMode = DrawSelectPoint,
		ObjectMoveMode = DrawMovePoint,
		ObjectCopyMode = DrawCopyPoint,
		ObjectDeleteMode = DrawErasePoint,
		FooingSelectMode = DrawSelectLine,
		FooingEnlargeMode = DrawMoveLine,
		NCopy = DrawCopyLine,
		FooingDeleteMode = DrawEraseLine,
		SlabAreaSelectMode = EditPolygonProperty,
		PolyDeleteMode = ErasePolygon,
		StructureBlockDeleteMode = ErasePolygon,
		TextSelectMode = EditText,
		TextCopyMode = StringCopy,
		TextDeleteMode = EraseString,
		Area = 面積計測,
		DistanceScaleLtoL = 二線間距離計測,
		DistanceScalePtoP = 二点間距離計測,
		Angle = 二線間角度計測,
	}
}
