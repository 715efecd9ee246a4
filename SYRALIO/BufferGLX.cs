/*
 * BufferGLX holds one drawable batch: a flat float vertex array, its primitive type, a color with
 * alpha, optional texture id and texture coordinates, and an integer pick id that is turned into
 * an RGB color. TextTextureCache draws a string with GDI+ into a bitmap, uploads it as a 2D OpenGL
 * texture, and keeps the texture id and pixel size keyed by text, font name and size. A texture id
 * from the cache can be assigned to a buffer's TextureId, after which IsTextured reports true. The
 * GL calls need a current OpenGL context, and Clear deletes every cached texture, so ids handed
 * out earlier go stale.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK.Mathematics;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;

namespace SYRALIO
{
    public class BufferGLX
    {
        private string m_Name = string.Empty;

        private int m_Number = 0;

        private OpenTK.Graphics.OpenGL.PrimitiveType m_PrimitiveType = OpenTK.Graphics.OpenGL.PrimitiveType.Triangles;

        private float[]? m_Vertices = null;

        private Color m_Color = Color.Gray;

        private byte m_Alpha = 0xff;

        /// <summary>
        /// Only the low 24 bits reach PickColor; higher bits are dropped.
        /// </summary>
        private int m_PickId = 0;

        private Point3D m_DistPoint = Point3D.Empty;


        //----------------------

        public BufferGLX(string name, int number, OpenTK.Graphics.OpenGL.PrimitiveType premitiveType, float[] vertices, Color color, byte alpha, int pickId=0)
        {
            m_Name = name;
            m_Number = number;
            m_PrimitiveType = premitiveType;
            m_Vertices = vertices;
            m_Color = color;
            m_Alpha = alpha;
            m_PickId = pickId;
        }

        public string Name { get => m_Name; set => m_Name = value; }

        public int Number { get => m_Number; set => m_Number = value; }

        public OpenTK.Graphics.OpenGL.PrimitiveType PrimitiveType { get => m_PrimitiveType; set => m_PrimitiveType = value; }

        public float[]? Vertices { get => m_Vertices; set => m_Vertices = value; }

        public Color Color { get => m_Color; set => m_Color = value; }

        public byte Alpha { get => m_Alpha; set => m_Alpha = value; }

        public int PickId { get => m_PickId; set => m_PickId = value; }

        public OpenTK.Mathematics.Color4 PickColor
        {
            get
            {
                // The low byte becomes red, the next green, the third blue; for example 0x00030201
                // gives r=1/255, g=2/255, b=3/255, and alpha is always 1.
                int pickId = m_PickId;

                // Extract components as floats
                float r = ((pickId & 0x000000FF) >> 0) / 255.0f;
                float g = ((pickId & 0x0000FF00) >> 8) / 255.0f;
                float b = ((pickId & 0x00FF0000) >> 16) / 255.0f;

                return new OpenTK.Mathematics.Color4(r, g, b, 1.0f);
            }
        }

        public Point3D DistPoint { get => m_DistPoint; set => m_DistPoint = value; }

        public OpenTK.Mathematics.Color4 Color4
        {
            get
            {
                // All four arguments are bytes, so the byte overload maps each channel from 0–255
                // to 0–1; the default alpha 0xff gives an opaque color.
                return new OpenTK.Mathematics.Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha);
            }
        }

        /// <summary>
        /// glVertexPointerで取れる数。頂点数を図る場合は、ベクトルの数を取る必要がある。
        /// </summary>
        public int NofVertices { get => m_Vertices.Length; }
        /// <summary>
        /// Zero means no texture; IsTextured tests only this value.
        /// </summary>
        private int m_TextureId = 0;
        /// <summary>
        /// Gets or sets the OpenGL TextureId.
        /// </summary>
        public int TextureId
        {
            get { return m_TextureId; }
            set { m_TextureId = value; }
        }

        /// <summary>
        /// Nothing here checks this count against the length of TexCoords.
        /// </summary>
        private int m_TexCoordNumber = 0;
        /// <summary>
        /// Gets or sets the number of Texture Coordinates.
        /// </summary>
        public int TexCoordNumber
        {
            get { return m_TexCoordNumber; }
            set { m_TexCoordNumber = value; }
        }

        private float[]? m_TexCoords = null;
        /// <summary>
        /// Gets or sets the Texture Coordinates for each vertex.
        /// </summary>
        public float[]? TexCoords
        {
            get { return m_TexCoords; }
            set { m_TexCoords = value; }
        }
        /// <summary>
        /// True whenever TextureId is nonzero, even if TexCoords is still null.
        /// </summary>
        public bool IsTextured
        {
            get { return m_TextureId != 0; }
        }
    }

    /// <summary>
    /// Entries live for the life of the process until Clear is called.
    /// </summary>
    public static class TextTextureCache
    {
        // キャッシュ辞書：キー＝「text_fontName_fontSize」
        // 値＝（ textureId, textWidth, textHeight ）
        private static Dictionary<string, (int textureId, int textWidth, int textHeight)> m_Cache
            = new Dictionary<string, (int, int, int)>();

        public static (int textureId, int textWidth, int textHeight) GetOrCreate(string text, Font font)
        {
            // For example, "OK" in Arial at size 12 gives "OK_Arial_12"; font style is not in the
            // key, so fonts that differ only in style share one entry.
            string key = $"{text}_{font.Name}_{font.Size}";

            // 既にキャッシュ済みなら、何もしないで返す
            if (m_Cache.TryGetValue(key, out var val))
                return val;

            // ------------------------------------------------------------
            // ① テキストのビットマップを半透明で生成して Bitmap に描画
            // ------------------------------------------------------------
            Size bmpSize;
            // A 1x1 scratch bitmap only supplies a Graphics for measuring; the size is rounded up
            // with a minimum of 1, so 37.2 x 18.4 becomes 38 x 19 and an empty string still yields
            // a 1x1 texture.
            using (Bitmap tmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(tmp))
            {
                var size = g.MeasureString(text, font);
                bmpSize = new Size(
                    Math.Max(1, (int)Math.Ceiling(size.Width)),
                    Math.Max(1, (int)Math.Ceiling(size.Height))
                );
            }

            int textureId;

            // 実際にテキストを描くビットマップ
            using (Bitmap textBmp = new Bitmap(bmpSize.Width, bmpSize.Height))
            {
                using (Graphics g = Graphics.FromImage(textBmp))
                {
                    // 背景
                    g.Clear(Color.Transparent); // 透明

                    // テキスト色指定
                    g.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
                    // The text is drawn in black at the origin on a transparent background, so the
                    // glyph shapes are held in the alpha channel.
                    g.DrawString(text, font, Brushes.Black, 0, 0);

                }
                // キャッシュに入れる前に、ひっくり返しておく
                textBmp.RotateFlip(RotateFlipType.RotateNoneFlipY);

                // ------------------------------------------------------------
                // ② 2D テクチャとして OpenGL に登録
                // ------------------------------------------------------------
                textureId = GL.GenTexture();
                // TexImage2D and TexParameter act on the bound texture, so binding must come
                // first; the texture stays bound after the method returns.
                GL.BindTexture(TextureTarget.Texture2D, textureId);

                // Bitmap を OpenGL に転送するため、Bitmap の LockBits で生データを取る

                BitmapData data = textBmp.LockBits(
                    new Rectangle(0, 0, textBmp.Width, textBmp.Height),
                    ImageLockMode.ReadOnly,
                    System.Drawing.Imaging.PixelFormat.Format32bppArgb
                );

                // Texture uses RGBA
                GL.TexImage2D(
                    TextureTarget.Texture2D,
                    0,
                    OpenTK.Graphics.OpenGL.PixelInternalFormat.Rgba,
                    textBmp.Width,
                    textBmp.Height,
                    0,
                    OpenTK.Graphics.OpenGL.PixelFormat.Bgra, // 32bpp_ARGB の実態は BGRA
                    PixelType.UnsignedByte,
                    data.Scan0
                );
                // TexImage2D reads the client memory before it returns, so the bits can be
                // unlocked right after the upload.
                textBmp.UnlockBits(data);

                // テクスチャフィルタ＆ラップ設定
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
                // No mipmaps are generated, so the minifying filter must be a non-mipmap mode or
                // the texture would be incomplete.
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);
                // Clamping stops linear filtering at one edge from blending in pixels from the
                // opposite edge.
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapS, (int)TextureWrapMode.ClampToEdge);
                GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureWrapT, (int)TextureWrapMode.ClampToEdge);
            }

            // ------------------------------------------------------------
            // ③キャッシュに登録し結果を返す
            // ------------------------------------------------------------

            var result = (textureId, bmpSize.Width, bmpSize.Height);
            // The entry is stored only after the upload, and the returned width and height are the
            // bitmap's pixel size.
            m_Cache[key] = result;
            return result;
        }

        /// <summary>
        /// すべてのキャッシュを消す（アプリ終了や再描画時に呼ぶ）
        /// </summary>
        public static void Clear()
        {
            // テクスチャを消去
            foreach (var kvp in m_Cache)
                OpenTK.Graphics.OpenGL.GL.DeleteTexture(kvp.Value.textureId);
            // The textures are deleted before the dictionary is emptied; later calls to
            // GetOrCreate create new textures.
            m_Cache.Clear();
        }
    }
}
