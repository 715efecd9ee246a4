namespace SYRALIO
{
	/// <summary>
	/// InvalidCoordinateException の概要の説明です。
	/// </summary>
	public class InvalidCoordinateException : System.ApplicationException
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public InvalidCoordinateException(string message , string className) : base(message + "\n(" + className + ")")
		{
		}
	}
}
