/*
 * Base for drawable objects: the name, layer, tag, info table and line format that every shape
 * shares, plus the abstract Move and CloneObject that each shape supplies. CopyBase lets a derived
 * Clone copy these shared attributes after copying its own geometry, and ICloneable.Clone routes
 * to CloneObject.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace SYRALIO
{
	/// <summary>
	/// 図形オブジェクトの基本クラス。名前、レイヤ、タグ、情報テーブルと線の書式を持ちます。
	/// </summary>
	public abstract class DrawingObject : ICloneable
	{
		/// <summary>
		/// Defaults are empty strings, a new InfoTable, black, width 1 and a solid dash style.
		/// </summary>
		private string m_Name = string.Empty;
		private string m_Layer = string.Empty;
		private string m_Tag = string.Empty;
		private InfoTable m_Info = new InfoTable();
		private Color m_Color = Color.Black;
		private float m_Width = 1f;
		private DashStyle m_Style = DashStyle.Solid;

		/// <summary>名前</summary>
		public string Name { get { return m_Name; } set { m_Name = value; } }

		/// <summary>レイヤ名</summary>
		public string Layer { get { return m_Layer; } set { m_Layer = value; } }

		/// <summary>タグ</summary>
		public string Tag { get { return m_Tag; } set { m_Tag = value; } }

		/// <summary>情報テーブル</summary>
		public InfoTable Info { get { return m_Info; } set { m_Info = value; } }

		/// <summary>色</summary>
		public Color Color { get { return m_Color; } set { m_Color = value; } }

		/// <summary>線幅</summary>
		public float Width { get { return m_Width; } set { m_Width = value; } }

		/// <summary>線種</summary>
		public DashStyle Style { get { return m_Style; } set { m_Style = value; } }

		/// <summary>
		/// 指定量だけ移動します。
		/// </summary>
		/// <param name="dx">X移動量</param>
		/// <param name="dy">Y移動量</param>
		public abstract void Move( float dx, float dy );

		/// <summary>
		/// 複製を返します(型は各オブジェクトの Clone と同じ)。
		/// </summary>
		public abstract DrawingObject CloneObject();

		/// <summary>
		/// Explicit ICloneable implementation: callers going through the interface get the derived
		/// type's CloneObject result, typed as object.
		/// </summary>
		object ICloneable.Clone()
		{
			return CloneObject();
		}

		/// <summary>
		/// 形状以外の属性(名前、レイヤ、タグ、情報、書式)を複写します。情報テーブルは複製します。
		/// </summary>
		/// <param name="src">複写元</param>
		protected void CopyBase( DrawingObject src )
		{
			m_Name = src.m_Name;
			m_Layer = src.m_Layer;
			m_Tag = src.m_Tag;
			// A null Info, which the setter allows, gives the copy a new empty table instead of
			// null; otherwise a new InfoTable is built from the source's table.
			m_Info = src.m_Info == null ? new InfoTable() : new InfoTable( src.m_Info );
			m_Color = src.m_Color;
			m_Width = src.m_Width;
			m_Style = src.m_Style;
		}
	}
}
