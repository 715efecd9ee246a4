/*
 * Event-argument types a drawing panel hands to handlers when an object is selected, drawn, moved
 * or copied, when a vertex is pointed, or when measuring ends. Each carries one read-only value
 * that is fixed in its constructor. Only the selection arguments also have a writable flag, which
 * a handler can set.
 */
using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// オブジェクト選択イベントの引数。Indexは選択したオブジェクトのコレクション内の位置
	/// (ObjectSelectedでは -1)。Cancelをtrueにすると、パネルは選択を解除する。
	/// </summary>
	public class ObjectSelectedEventArgs : EventArgs
	{
		public ObjectSelectedEventArgs(int index) { Index = index; }
		public int Index { get; }
		public bool Cancel { get; set; }
	}

	/// <summary>
	/// 作図終了イベントの引数。Indexは追加されたオブジェクトの位置。
	/// </summary>
	public class ObjectDrawnEventArgs : EventArgs
	{
		public ObjectDrawnEventArgs(int index) { Index = index; }
		public int Index { get; }
	}

	/// <summary>
	/// 移動終了イベントの引数。Indexは移動したオブジェクトの位置。
	/// </summary>
	public class ObjectMovedEventArgs : EventArgs
	{
		public ObjectMovedEventArgs(int index) { Index = index; }
		public int Index { get; }
	}

	/// <summary>
	/// 複写終了イベントの引数。Indexは複写で追加されたオブジェクトの位置。
	/// </summary>
	public class ObjectCopiedEventArgs : EventArgs
	{
		public ObjectCopiedEventArgs(int index) { Index = index; }
		public int Index { get; }
	}

	/// <summary>
	/// 頂点指示イベントの引数。Pointは指示した点(図面座標、スナップ後)。
	/// </summary>
	public class VertexPointedEventArgs : EventArgs
	{
		public VertexPointedEventArgs(PointF point) { Point = point; }
		public PointF Point { get; }
	}

	/// <summary>
	/// 計測終了イベントの引数。Resultは距離(mm)、角度(度)または面積(mm²)。
	/// </summary>
	public class FinishMeasuringEventArgs : EventArgs
	{
		/// <summary>
		/// The float carries no unit of its own, so a handler must know which kind of measurement
		/// finished before it can read Result as a distance, an angle or an area.
		/// </summary>
		public FinishMeasuringEventArgs(float result) { Result = result; }
		public float Result { get; }
	}
}
