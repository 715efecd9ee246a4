namespace SYRALIO
{
	/// <summary>
	/// 基準線(通り芯、補助線)のコレクション。Clone が BaseLines を返すので、
	/// アンドゥで線(Lines)の複製と区別できる。
	/// </summary>
	public class BaseLines : Lines
	{
		/// <summary>
		/// 要素を複製したコレクションを返します。
		/// </summary>
		public new BaseLines Clone()
		{
			BaseLines c = new BaseLines();
			c.AddLines(base.Clone());
			return c;
		}
	}
}
