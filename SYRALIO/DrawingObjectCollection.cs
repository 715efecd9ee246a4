/*
 * Holds an ordered list of drawing objects of one kind, plus default settings for new objects, and
 * decides whether each object is shown and whether it can be selected or edited. Visibility comes
 * only from the hidden-layer list. Usability first needs visibility, then checks a per-layer
 * override, then falls back to the collection-wide flag. The self type TC lets Clone,
 * SearchByLayer and Create return the concrete derived collection, and CopySettings lets a derived
 * class copy the settings it adds.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 図形オブジェクトのコレクションの基本クラス。
	/// Layer/Color/Width/Style は新しく描くオブジェクトの既定値。
	/// 使用可否はコレクション全体の設定をレイヤ毎の設定が上書きし、非表示レイヤのオブジェクトは使用できません。
	/// </summary>
	/// <typeparam name="T">要素の型</typeparam>
	/// <typeparam name="TC">コレクション自身の型</typeparam>
	public abstract class DrawingObjectCollection<T, TC> : IEnumerable<T>
		where T : DrawingObject
		where TC : DrawingObjectCollection<T, TC>, new()
	{
		private List<T> m_List = new List<T>();
		private string m_Layer = string.Empty;
		private Color m_Color = Color.Black;
		private float m_Width = 1f;
		private DashStyle m_Style = DashStyle.Solid;
		private bool m_Enabled = true;
		private Dictionary<string, bool> m_LayerEnabled = new Dictionary<string, bool>();
		private List<string> m_HiddenLayers = new List<string>();

		/// <summary>要素数</summary>
		public int Count { get { return m_List.Count; } }

		/// <summary>要素</summary>
		public T this[int index] { get { return m_List[index]; } set { m_List[index] = value; } }

		/// <summary>新規オブジェクトのレイヤ</summary>
		public string Layer { get { return m_Layer; } set { m_Layer = value; } }

		/// <summary>新規オブジェクトの色</summary>
		public Color Color { get { return m_Color; } set { m_Color = value; } }

		/// <summary>新規オブジェクトの線幅</summary>
		public float Width { get { return m_Width; } set { m_Width = value; } }

		/// <summary>新規オブジェクトの線種</summary>
		public DashStyle Style { get { return m_Style; } set { m_Style = value; } }

		/// <summary>
		/// 末尾に追加します。
		/// </summary>
		public void Add( T obj )
		{
			m_List.Add( obj );
		}

		/// <summary>
		/// 指定位置に挿入します。
		/// </summary>
		public void Insert( int index, T obj )
		{
			m_List.Insert( index, obj );
		}

		/// <summary>
		/// 削除します。
		/// </summary>
		public void Remove( T obj )
		{
			m_List.Remove( obj );
		}

		/// <summary>
		/// 指定位置の要素を削除します。
		/// </summary>
		public void Remove( int index )
		{
			m_List.RemoveAt( index );
		}

		/// <summary>
		/// 位置を返します。無ければ -1。
		/// </summary>
		public int IndexOf( T obj )
		{
			return m_List.IndexOf( obj );
		}

		/// <summary>
		/// すべて削除します。
		/// </summary>
		public void Clear()
		{
			m_List.Clear();
		}

		/// <summary>
		/// 指定レイヤのオブジェクトだけを削除します。
		/// </summary>
		/// <param name="layers">レイヤ名</param>
		public void Clear( string[] layers )
		{
			// Only objects whose Layer equals one of the given names are removed. A null array
			// removes nothing, because InLayers then returns false.
			m_List.RemoveAll( o => InLayers( layers, o ) );
		}

		/// <summary>
		/// 要素のリストを返します。
		/// </summary>
		public List<T> ToList()
		{
			// The returned list is a new list, so adding to it or removing from it leaves the
			// collection unchanged, but its items are the same object instances.
			return new List<T>( m_List );
		}

		/// <summary>
		/// 要素を複製したコレクションを返します(既定値と使用可否、非表示レイヤも写します)。
		/// </summary>
		public TC Clone()
		{
			TC c = new TC();
			c.m_Layer = m_Layer;
			c.m_Color = m_Color;
			c.m_Width = m_Width;
			c.m_Style = m_Style;
			c.m_Enabled = m_Enabled;
			// The override dictionary and the hidden-layer list are copied into new containers, so
			// a later SetEnabled or HideLayer on either collection does not affect the other.
			c.m_LayerEnabled = new Dictionary<string, bool>( m_LayerEnabled );
			c.m_HiddenLayers = new List<string>( m_HiddenLayers );
			// This runs after the base settings are copied and before the elements are added. The
			// cast needs the runtime type of this collection to be TC.
			c.CopySettings( (TC)this );
			// Each element is copied with CloneObject, so moving an object in the clone leaves the
			// source collection's object where it was.
			foreach ( T o in m_List ) c.m_List.Add( (T)o.CloneObject() );
			return c;
		}

		/// <summary>
		/// 派生クラス固有の既定値を写します。
		/// </summary>
		protected virtual void CopySettings( TC src )
		{
		}

		/// <summary>
		/// すべてのオブジェクトの使用可否を設定します。レイヤ毎の設定は解除されます。
		/// </summary>
		public void SetEnabled( bool enabled )
		{
			m_Enabled = enabled;
			// With the overrides cleared, the collection-wide value applies to every layer until
			// SetEnabled(layer, ...) adds a new override.
			m_LayerEnabled.Clear();
		}

		/// <summary>
		/// 指定レイヤのオブジェクトの使用可否を設定します。
		/// </summary>
		public void SetEnabled( string layer, bool enabled )
		{
			m_LayerEnabled[layer] = enabled;
		}

		/// <summary>
		/// レイヤの表示/非表示を設定します。
		/// </summary>
		/// <param name="layer">レイヤ名</param>
		/// <param name="visible">表示するか(false で非表示)</param>
		public void HideLayer( string layer, bool visible )
		{
			m_HiddenLayers.Remove( layer );
			// The name is removed first so it is listed at most once. With visible true, the layer
			// simply ends up not listed.
			if ( !visible ) m_HiddenLayers.Add( layer );
		}

		/// <summary>
		/// オブジェクトが表示されるかを返します。
		/// </summary>
		public bool IsVisible( T obj )
		{
			return !m_HiddenLayers.Contains( obj.Layer );
		}

		/// <summary>
		/// オブジェクトを選択、編集できるかを返します。
		/// </summary>
		public bool IsEnabled( T obj )
		{
			// Hidden wins over every enable setting: a layer set with SetEnabled(layer, true) but
			// also hidden still yields false.
			if ( !IsVisible( obj ) ) return false;
			bool enabled;
			// A null layer skips the dictionary lookup, since Dictionary throws on a null key, and
			// falls back to the collection-wide flag.
			if ( obj.Layer != null && m_LayerEnabled.TryGetValue( obj.Layer, out enabled ) ) return enabled;
			return m_Enabled;
		}

		/// <summary>
		/// 指定レイヤのオブジェクトを返します。
		/// </summary>
		public TC SearchByLayer( string[] layers )
		{
			// The result holds the same object instances, not copies, and carries the default
			// settings of a newly constructed TC rather than this collection's settings.
			return Create( m_List.FindAll( o => InLayers( layers, o ) ) );
		}

		/// <summary>
		/// 指定レイヤのオブジェクトを返します。
		/// </summary>
		/// <param name="layer">レイヤ名</param>
		/// <param name="exact">true で完全一致、false でレイヤ名に含まれるもの</param>
		public TC SearchByLayer( string layer, bool exact = true )
		{
			// In non-exact mode a null layer counts as an empty string. For example, searching
			// "WALL" matches "WALL-2" and "OUTER WALL", while an empty search string matches every
			// object because IndexOf returns 0 for it.
			return Create( m_List.FindAll( o => exact ? o.Layer == layer : ( o.Layer ?? string.Empty ).IndexOf( layer ) != -1 ) );
		}

		/// <summary>
		/// 列挙子を返します。
		/// </summary>
		public IEnumerator<T> GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return m_List.GetEnumerator();
		}

		/// <summary>
		/// 指定のオブジェクトからなるコレクションを作成します。
		/// </summary>
		protected static TC Create( IEnumerable<T> items )
		{
			TC c = new TC();
			c.m_List.AddRange( items );
			return c;
		}

		/// <summary>
		/// オブジェクトが指定レイヤのいずれかにあるかを返します。
		/// </summary>
		protected static bool InLayers( string[] layers, T obj )
		{
			// Array.IndexOf uses element equality, so an object with a null Layer matches only
			// when the array itself contains null.
			return layers != null && Array.IndexOf( layers, obj.Layer ) >= 0;
		}
	}
}
