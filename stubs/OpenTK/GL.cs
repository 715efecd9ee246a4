// Stands in for OpenTK 4 OpenGL bindings (OpenTK.Graphics.OpenGL.GL, compatibility profile):
// nothing is drawn. Every call keeps what it is handed (buffer data per buffer id, texture sizes,
// enabled caps, matrices, lights, materials, colours, and the draw calls since the last colour
// clear) in static read-back state, so what the 3D view computed can be inspected.
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Mathematics;

namespace OpenTK.Graphics.OpenGL
{
	/// <summary>
	/// OpenGL 関数の代替。描画せず、渡された内容を保持します。
	/// </summary>
	public static class GL
	{
		private static int m_LastBuffer = 0;
		private static int m_LastTexture = 0;
		private static int m_VertexSource = 0;
		private static readonly Stack<(AttribMask Mask, HashSet<EnableCap> Caps, Color4 Color)> m_AttribStack = new Stack<(AttribMask, HashSet<EnableCap>, Color4)>();

		/// <summary>バッファ番号 → BufferData で渡された配列の写し。</summary>
		public static Dictionary<int, float[]> Buffers { get; } = new Dictionary<int, float[]>();

		/// <summary>テクスチャ番号 → TexImage2D で渡された大きさ。</summary>
		public static Dictionary<int, Size> Textures { get; } = new Dictionary<int, Size>();

		/// <summary>Enable で有効な機能。</summary>
		public static HashSet<EnableCap> EnabledCaps { get; private set; } = new HashSet<EnableCap>();

		/// <summary>EnableClientState で有効な配列。</summary>
		public static HashSet<ArrayCap> ClientStates { get; } = new HashSet<ArrayCap>();

		/// <summary>最後の Clear(ColorBufferBit) 以降の DrawArrays (頂点バッファ番号は VertexPointer 時点のもの)。</summary>
		public static List<(PrimitiveType Mode, int Buffer, int First, int Count)> Draws { get; } = new List<(PrimitiveType, int, int, int)>();

		/// <summary>光源の設定値 (光源, 項目) → 値。</summary>
		public static Dictionary<(LightName, LightParameter), float[]> Lights { get; } = new Dictionary<(LightName, LightParameter), float[]>();

		/// <summary>材質の設定値 (項目 → 色)。</summary>
		public static Dictionary<MaterialParameter, Color4> Materials { get; } = new Dictionary<MaterialParameter, Color4>();

		public static int BoundArrayBuffer { get; private set; }
		public static int BoundTexture { get; private set; }
		public static Color CurrentClearColor { get; private set; }
		public static Color4 CurrentColor { get; private set; } = new Color4(1f, 1f, 1f, 1f);
		public static Rectangle CurrentViewport { get; private set; }
		public static OpenGL.MatrixMode CurrentMatrixMode { get; private set; } = OpenGL.MatrixMode.Modelview;
		public static Matrix4 ModelviewMatrix { get; private set; } = Matrix4.Identity;
		public static Matrix4 ProjectionMatrix { get; private set; } = Matrix4.Identity;
		public static (BlendingFactor Source, BlendingFactor Destination) BlendFactors { get; private set; }
		public static float TextureEnvModeValue { get; private set; }

		public static int GenBuffer() => ++m_LastBuffer;

		public static void DeleteBuffer(int buffer) => Buffers.Remove(buffer);

		public static void BindBuffer(BufferTarget target, int buffer) => BoundArrayBuffer = buffer;

		/// <summary>
		/// 結合中のバッファに size バイト分の写しを保持します。
		/// </summary>
		public static void BufferData(BufferTarget target, int size, float[] data, BufferUsageHint usage)
		{
			// Unlike OpenGL, which sends the bytes to the buffer on the GPU, this stub keeps size
			// / 4 floats from data (size 48 keeps 12) in Buffers under the bound buffer id, and it
			// ignores target and usage.
			float[] copy = new float[size / sizeof(float)];
			Array.Copy(data, copy, copy.Length);
			Buffers[BoundArrayBuffer] = copy;
		}

		public static int GenTexture() => ++m_LastTexture;

		public static void DeleteTexture(int texture) => Textures.Remove(texture);

		public static void BindTexture(TextureTarget target, int texture) => BoundTexture = texture;

		public static void TexImage2D(TextureTarget target, int level, PixelInternalFormat internalformat, int width, int height, int border, PixelFormat format, PixelType type, IntPtr pixels)
		{
			Textures[BoundTexture] = new Size(width, height);
		}

		/// <summary>
		/// The body is empty: texture filter and wrap settings are dropped here, where OpenGL would
		/// store them on the bound texture.
		/// </summary>
		public static void TexParameter(TextureTarget target, TextureParameterName pname, int param)
		{
		}

		public static void TexEnv(TextureEnvTarget target, TextureEnvParameter pname, float param) => TextureEnvModeValue = param;

		public static void Viewport(int x, int y, int width, int height) => CurrentViewport = new Rectangle(x, y, width, height);

		public static void ClearColor(Color color) => CurrentClearColor = color;

		/// <summary>
		/// カラーバッファの消去で、それまでの描画記録 (Draws) を消します。
		/// </summary>
		public static void Clear(ClearBufferMask mask)
		{
			// Nothing is cleared here, unlike OpenGL; the colour bit only empties the Draws
			// record, and the depth bit does nothing.
			if ((mask & ClearBufferMask.ColorBufferBit) != 0) Draws.Clear();
		}

		public static void Enable(EnableCap cap) => EnabledCaps.Add(cap);

		public static void Disable(EnableCap cap) => EnabledCaps.Remove(cap);

		public static void EnableClientState(ArrayCap array) => ClientStates.Add(array);

		public static void DisableClientState(ArrayCap array) => ClientStates.Remove(array);

		/// <summary>
		/// OpenGL saves every attribute group named in the mask; this stub saves only the enabled
		/// caps and the current colour.
		/// </summary>
		public static void PushAttrib(AttribMask mask) => m_AttribStack.Push((mask, new HashSet<EnableCap>(EnabledCaps), CurrentColor));

		public static void PopAttrib()
		{
			// An empty stack throws InvalidOperationException here, where OpenGL would set a stack
			// underflow error and carry on.
			var saved = m_AttribStack.Pop();
			if ((saved.Mask & AttribMask.EnableBit) != 0) EnabledCaps = saved.Caps;
			if ((saved.Mask & AttribMask.CurrentBit) != 0) CurrentColor = saved.Color;
		}

		public static void MatrixMode(OpenGL.MatrixMode mode) => CurrentMatrixMode = mode;

		public static void LoadIdentity() => SetCurrentMatrix(Matrix4.Identity);

		public static void LoadMatrix(ref Matrix4 mat) => SetCurrentMatrix(mat);

		private static void SetCurrentMatrix(Matrix4 mat)
		{
			if (CurrentMatrixMode == OpenGL.MatrixMode.Projection) ProjectionMatrix = mat;
			else ModelviewMatrix = mat;
		}

		public static void Light(LightName name, LightParameter pname, float[] @params) => Lights[(name, pname)] = (float[])@params.Clone();

		public static void Material(MaterialFace face, MaterialParameter pname, float[] @params) => Materials[pname] = new Color4(@params[0], @params[1], @params[2], @params[3]);

		public static void Material(MaterialFace face, MaterialParameter pname, Color4 @params) => Materials[pname] = @params;

		public static void Color4(Color4 color) => CurrentColor = color;

		public static void Color4(float red, float green, float blue, float alpha) => CurrentColor = new Color4(red, green, blue, alpha);

		public static void BlendFunc(BlendingFactor sfactor, BlendingFactor dfactor) => BlendFactors = (sfactor, dfactor);

		/// <summary>
		/// 頂点の取り出し元として、いま結合中のバッファを覚えます。
		/// </summary>
		public static void VertexPointer(int size, VertexPointerType type, int stride, int offset) => m_VertexSource = BoundArrayBuffer;

		/// <summary>
		/// This body and the one for TexCoordPointer are empty: normal and texture coordinate
		/// arrays are not recorded, unlike in OpenGL.
		/// </summary>
		public static void NormalPointer(NormalPointerType type, int stride, int offset)
		{
		}

		public static void TexCoordPointer(int size, TexCoordPointerType type, int stride, int offset)
		{
		}

		public static void DrawArrays(PrimitiveType mode, int first, int count) => Draws.Add((mode, m_VertexSource, first, count));
	}
}
