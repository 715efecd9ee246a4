// Stands in for OpenTK.GLControl 4 (OpenTK.GLControl.GLControl, GLControlSettings): a plain
// WinForms host control. It raises Load, Paint, Resize and the mouse events like any
// UserControl; MakeCurrent and SwapBuffers are accepted and do nothing, as the GL stand-in
// needs no context.
using System;
using System.Windows.Forms;
using OpenTK.Windowing.Common;

namespace OpenTK.GLControl
{
	/// <summary>
	/// GLControl の生成時に指定するコンテキスト設定。
	/// </summary>
	public class GLControlSettings
	{
		public ContextAPI API { get; set; } = ContextAPI.OpenGL;
		public Version APIVersion { get; set; } = new Version(3, 3, 0, 0);
		public ContextFlags Flags { get; set; } = ContextFlags.Default;
		public ContextProfile Profile { get; set; } = ContextProfile.Core;
		public int NumberOfSamples { get; set; } = 0;
	}

	/// <summary>
	/// OpenGL 描画用コントロールの代替。
	/// </summary>
	public class GLControl : UserControl
	{
		public GLControl(GLControlSettings glControlSettings)
		{
		}

		public bool IsEventDriven { get; set; } = true;

		public IGraphicsContext SharedContext { get; set; }

		public void MakeCurrent()
		{
		}

		public void SwapBuffers()
		{
		}
	}
}
