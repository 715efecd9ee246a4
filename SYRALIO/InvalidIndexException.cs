namespace SYRALIO
{
	/// <summary>
	/// InvalidIndexException の概要の説明です。
	/// </summary>
	public class InvalidIndexException : System.ApplicationException
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InvalidIndexException(string message , string className) : base(message + "\n(" + className + ")")
		{
		}
	}
}
