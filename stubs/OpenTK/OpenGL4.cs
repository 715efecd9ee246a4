// Stands in for OpenTK 4 OpenTK.Graphics.OpenGL4: SlabGLX.cs and Footing.SectionProperties.cs import this
// namespace but call nothing in it, so it holds only the (empty) GL class to exist.
namespace OpenTK.Graphics.OpenGL4
{
	public static class GL
	{
	}
}
