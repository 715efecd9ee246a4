// Stands in for OpenTK 4 OpenGL enums (OpenTK.Graphics.OpenGL): only the values the code uses,
// with their OpenGL numbers.
using System;

namespace OpenTK.Graphics.OpenGL
{
	public enum ArrayCap { VertexArray = 0x8074, NormalArray = 0x8075, TextureCoordArray = 0x8078 }

	[Flags]
	public enum AttribMask { CurrentBit = 0x1, EnableBit = 0x2000 }

	public enum BlendingFactor { SrcAlpha = 0x0302, OneMinusSrcAlpha = 0x0303 }

	public enum BufferTarget { ArrayBuffer = 0x8892 }

	public enum BufferUsageHint { StaticDraw = 0x88E4 }

	[Flags]
	public enum ClearBufferMask { DepthBufferBit = 0x100, ColorBufferBit = 0x4000 }

	public enum EnableCap { CullFace = 0x0B44, Lighting = 0x0B50, DepthTest = 0x0B71, Blend = 0x0BE2, Texture2D = 0x0DE1, Light0 = 0x4000, Multisample = 0x809D }

	public enum LightName { Light0 = 0x4000 }

	public enum LightParameter { Ambient = 0x1200, Diffuse = 0x1201, Position = 0x1203 }

	public enum MaterialFace { FrontAndBack = 0x0408 }

	public enum MaterialParameter { Diffuse = 0x1201, AmbientAndDiffuse = 0x1602 }

	public enum MatrixMode { Modelview = 0x1700, Projection = 0x1701 }

	public enum NormalPointerType { Float = 0x1406 }

	public enum PixelFormat { Bgra = 0x80E1 }

	public enum PixelInternalFormat { Rgba = 0x1908 }

	public enum PixelType { UnsignedByte = 0x1401 }

	public enum PrimitiveType { Lines = 0x1, LineLoop = 0x2, Triangles = 0x4, Quads = 0x7 }

	public enum TexCoordPointerType { Float = 0x1406 }

	public enum TextureEnvMode { Modulate = 0x2100 }

	public enum TextureEnvParameter { TextureEnvMode = 0x2200 }

	public enum TextureEnvTarget { TextureEnv = 0x2300 }

	public enum TextureMagFilter { Linear = 0x2601 }

	public enum TextureMinFilter { Linear = 0x2601 }

	public enum TextureParameterName { TextureMagFilter = 0x2800, TextureMinFilter = 0x2801, TextureWrapS = 0x2802, TextureWrapT = 0x2803 }

	public enum TextureTarget { Texture2D = 0x0DE1 }

	public enum TextureWrapMode { ClampToEdge = 0x812F }

	public enum VertexPointerType { Float = 0x1406 }
}
