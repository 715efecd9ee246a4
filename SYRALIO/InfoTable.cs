using System.Collections;

namespace SYRALIO
{
	/// <summary>
	/// 図面とオブジェクトに付ける情報テーブル(キーと値)。
	/// </summary>
	public class InfoTable : Hashtable
	{
		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public InfoTable()
		{
		}

		/// <summary>
		/// 指定の内容を複写して作成します。
		/// </summary>
		/// <param name="d">複写元</param>
		public InfoTable( IDictionary d ) : base( d )
		{
		}

		/// <summary>
		/// 値を設定します。キーが既にあれば置き換えます。
		/// </summary>
		/// <param name="key">キー</param>
		/// <param name="value">値</param>
		public void Set( object key, object value )
		{
			this[key] = value;
		}

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public override object Clone()
		{
			return new InfoTable( this );
		}
	}
}
