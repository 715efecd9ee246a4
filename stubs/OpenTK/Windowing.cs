// Stands in for OpenTK 4 OpenTK.Windowing.Common: the context settings values frm3D asks for,
// and the context interface type of GLControl.SharedContext.
namespace OpenTK.Windowing.Common
{
	public enum ContextAPI { OpenGL = 2 }

	public enum ContextFlags { Default = 0 }

	public enum ContextProfile { Compatability = 1, Core = 2 }

	/// <summary>
	/// OpenGL コンテキスト。この代替ではコンテキストを作らないため、型としてだけ使います。
	/// </summary>
	public interface IGraphicsContext
	{
	}
}
