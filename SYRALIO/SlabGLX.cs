/*
 * Holds a slab as a top outline and a thickness T, and on every read derives from those two fields
 * its bottom, its side quads, an area-weighted centre, text dumps and OpenGL float lists. Nothing
 * is cached, so setting Vertexes or T changes all later results, and every read except TopFace
 * allocates fresh arrays. GetVertices emits the top, then the bottom, then one quad per edge, with
 * each vertex followed by its face normal when isVbo is set.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK.Mathematics;

using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using OpenTK.Graphics.OpenGL4;

namespace SYRALIO
{
    /// <summary>
    /// スラブクラス
    /// </summary>
    public class SlabGLX
    {
        /// <summary>
        /// クラス名
        /// </summary>
        private string m_ClassName = "SlabGLX";
        /// <summary>
        /// 名称
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// 形状
        /// </summary>
        private string m_Type = string.Empty;
        /// <summary>
        /// レイヤ名
        /// </summary>
        private string m_Layer = string.Empty;
        /// <summary>
        /// タグ
        /// </summary>
        private string m_Tag = string.Empty;
        /// <summary>
        /// 色
        /// </summary>
        private Color m_Color = Color.Black;
        /// <summary>
        /// 透明度
        /// </summary>
        private byte m_Alpha = 255;
        /// <summary>
        /// 表示フラグ
        /// </summary>
        private bool m_Visible = true;
        /// <summary>
        /// 有効フラグ
        /// </summary>
        private bool m_Enabled = true;
        /// <summary>
        /// 頂点テーブル
        /// </summary>
        private Point3D[] m_Vertexes = null;
        /// <summary>
        /// スラブ厚さ
        /// </summary>
        private float m_T = 0.0f;

        /// <summary>
        /// SlabGLXクラスのコンストラクタ
        /// </summary>
        public SlabGLX()
        {

        }
        /// <summary>
        /// SlabGLXクラスのコンストラクタ
        /// </summary>
        /// <param name="vertexes">頂点テーブル</param>
        /// <param name="t">スラブ厚さ</param>
        public SlabGLX(Point3D[] vertexes, float t)
        {
            // The array is kept by reference and TopFace hands out the same array, so edits to its
            // points move the top and every derived face.
            m_Vertexes = vertexes;
            m_T = t;
        }
        /// <summary>
        /// 名称
        /// </summary>
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }
        /// <summary>
        /// 形状
        /// </summary>
        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }
        /// <summary>
        /// レイヤ名
        /// </summary>
        public string Layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }
        /// <summary>
        /// タグ
        /// </summary>
        public string Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }
        /// <summary>
        /// 色
        /// </summary>
        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
        /// <summary>
        /// 透明度
        /// </summary>
        public byte Alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = value; }
        }
        /// <summary>
        /// OpenTK.Mathematics.Color4オブジェクトを返します
        /// </summary>
        public OpenTK.Mathematics.Color4 Color4
        {
            get { return new Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha); }
        }
        /// <summary>
        /// 表示フラグ
        /// </summary>
        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }
        /// <summary>
        /// 有効フラグ
        /// </summary>
        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }
        /// <summary>
        /// 頂点テーブル
        /// </summary>
        public Point3D[] Vertexes
        {
            get { return m_Vertexes; }
            set { m_Vertexes = value; }
        }
        /// <summary>
        /// スラブ厚さ
        /// </summary>
        public float T
        {
            get { return m_T; }
            set { m_T = value; }
        }
        /// <summary>
        /// 上面テーブル
        /// </summary>
        public Point3D[] TopFace
        {
            // Returns the stored array, not a copy.
            get { return m_Vertexes; }
        }
        /// <summary>
        /// 下面テーブル
        /// </summary>
        public Point3D[] BottomFace
        {
            get
            {
                // Keeps the top's order and shifts each point down by T: a top point at Z 3 with T
                // 0.2 gives Z 2.8.
                Point3D[] v = new Point3D[m_Vertexes.Length];
                for (int i = 0; i < m_Vertexes.Length; i++)
                {
                    v[i] = new Point3D(m_Vertexes[i].X, m_Vertexes[i].Y, m_Vertexes[i].Z - m_T, false);
                }
                return v;
            }
        }
        /// <summary>
        /// 側面テーブルの配列
        /// </summary>
        public Point3D[][] SideFace
        {
            get
            {
                // One quad per edge, including the closing edge, so n vertices give n quads.
                Point3D[][] v = new Point3D[m_Vertexes.Length][];
                for (int i = 0; i < m_Vertexes.Length; i++)
                {
                    v[i] = new Point3D[4];
                } //End for i

                for (int i = 0; i < m_Vertexes.Length; i++)
                {
                    // Winding is upper i, upper i+1, lower i+1, lower i; the last quad uses vertex
                    // 0 as its next point.
                    v[i][0] = new Point3D(m_Vertexes[i].X, m_Vertexes[i].Y, m_Vertexes[i].Z, false);
                    if (i < m_Vertexes.Length - 1)
                    {
                        v[i][1] = new Point3D(m_Vertexes[i + 1].X, m_Vertexes[i + 1].Y, m_Vertexes[i + 1].Z, false);
                        v[i][2] = new Point3D(m_Vertexes[i + 1].X, m_Vertexes[i + 1].Y, m_Vertexes[i + 1].Z - m_T, false);
                    }
                    else
                    {
                        v[i][1] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z, false);
                        v[i][2] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z - m_T, false);

                    }
                    v[i][3] = new Point3D(m_Vertexes[i].X, m_Vertexes[i].Y, m_Vertexes[i].Z - m_T, false);
                }
                return v;
            }
        }
        /// <summary>
        /// 図形の重心
        /// </summary>
        public Point3D Center
        {
            get
            {
                // Only X and Y enter the centre; its Z is taken from vertex 0.
                PointF[] p = new PointF[m_Vertexes.Length];
                for (int i = 0; i < p.Length; i++)
                {
                    p[i] = new PointF(m_Vertexes[i].X, m_Vertexes[i].Y);
                }
                float sumAreaF = 0f;
                float gravityX = 0f;
                float gravityY = 0f;
                // Fans triangles from point 0 and averages their centroids weighted by signed
                // area. Example: square (0,0),(2,0),(2,2),(0,2) gives two triangles of area 2 with
                // centroids (4/3, 2/3) and (2/3, 4/3), so the centre is (1, 1). Because numerator
                // and denominator flip sign together, a clockwise outline gives the same centre.
                for (int i = 2; i < p.Length; i++)
                {
                    float areaF = GetTriangleArea(p[0], p[i - 1], p[i]);
                    PointF pTri = GetTriangleGravityCenter(p[0], p[i - 1], p[i]);
                    gravityX += areaF * pTri.X;
                    gravityY += areaF * pTri.Y;
                    sumAreaF += areaF;
                }
                // With fewer than three points or a zero total area the division gives NaN or
                // infinity; an empty table throws at m_Vertexes[0].
                return new Point3D(gravityX / sumAreaF, gravityY / sumAreaF, m_Vertexes[0].Z, false);
            }
        }
        /// <summary>
        /// 上面の頂点文字列
        /// </summary>
        public string TopFaceString
        {
            get
            {
                // Joins each point's PointString with "|" and adds no trailing separator.
                StringBuilder sb = new StringBuilder();
                Point3D[] top = TopFace;
                for (int i = 0; i < top.Length; i++)
                {
                    sb.Append(top[i].PointString);
                    if (i < top.Length - 1) sb.Append("|");
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 下面の頂点文字列
        /// </summary>
        public string BottomFaceString
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                Point3D[] bottom = BottomFace;
                for (int i = 0; i < bottom.Length; i++)
                {
                    sb.Append(bottom[i].PointString);
                    if (i < bottom.Length - 1) sb.Append("|");
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// 側面の頂点文字列
        /// </summary>
        public string SideFaceString
        {
            get
            {
                // Writes one line per side: the index, a colon, then the four points joined by
                // "|", followed by a newline, including after the last side.
                StringBuilder sb = new StringBuilder();
                Point3D[][] sides = SideFace;
                for (int i = 0; i < sides.Length; i++)
                {
                    Point3D[] side = sides[i];
                    sb.Append(i.ToString() + ":");
                    for (int j = 0; j < side.Length; j++)
                    {
                        sb.Append(side[j].PointString);
                        if (j < side.Length - 1) sb.Append("|");
                    }
                    sb.Append("\n");
                }
                return sb.ToString();
            }
        }     
        /// <summary>
        /// 頂点配列を返します
        /// </summary>
        /// <param name="isVbo">VBO情報ならtrue、標準情報ならfalse</param>
        /// <returns></returns>
        public List<float> GetVertices(bool isVbo)
        {
            // Stride is 3 floats, or 6 with the normal when isVbo. An n-point slab yields 6n
            // vertices; a square gives 24 vertices and 144 floats with normals.
            List<float> vertexes = new List<float>();
            //上面の頂点配列
            Point3D[] top = TopFace;
            // One normal per face from OpenGLX.GetNormal, copied to each of that face's vertices.
            Vector3 topNormal = OpenGLX.GetNormal(top);
            for(int i=0;i<top.Length;i++)
            {
                vertexes.Add(top[i].X);
                vertexes.Add(top[i].Y);
                vertexes.Add(top[i].Z);
                if(isVbo)
                {
                    vertexes.Add(topNormal.X);
                    vertexes.Add(topNormal.Y);
                    vertexes.Add(topNormal.Z);
                }
            }
            //下面の頂点配列
            Point3D[] bottom = BottomFace;
            Vector3 bottomNormal = OpenGLX.GetNormal(bottom);
            for (int i = 0; i < bottom.Length; i++)
            {
                vertexes.Add(bottom[i].X);
                vertexes.Add(bottom[i].Y);
                vertexes.Add(bottom[i].Z);
                if (isVbo)
                {
                    vertexes.Add(bottomNormal.X);
                    vertexes.Add(bottomNormal.Y);
                    vertexes.Add(bottomNormal.Z);
                }
            }
            //側面の頂点配列
            Point3D[][] sides = SideFace;
             for(int i=0;i<sides.Length;i++)
            {
                Point3D[] side = sides[i];
                Vector3 sideNormal = OpenGLX.GetNormal(side);
                for (int j = 0; j < side.Length; j++)
                {
                    vertexes.Add(side[j].X);
                    vertexes.Add(side[j].Y);
                    vertexes.Add(side[j].Z);
                    if (isVbo)
                    {
                        vertexes.Add(sideNormal.X);
                        vertexes.Add(sideNormal.Y);
                        vertexes.Add(sideNormal.Z);
                    }
                }
            }
            return vertexes;
        }
        /// <summary>
        /// 三角形の重心を返します
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        private PointF GetTriangleGravityCenter(PointF p1, PointF p2, PointF p3)
        {
            // Plain average of the three corners.
            return new PointF((p1.X + p2.X + p3.X) / 3f, (p1.Y + p2.Y + p3.Y) / 3f);
        }
        /// <summary>
        /// 三角形の面積を返します
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        /// <param name="p3"></param>
        /// <returns></returns>
        private float GetTriangleArea(PointF p1, PointF p2, PointF p3)
        {
            // Half the 2D cross product of p1→p2 and p1→p3, so the sign follows winding:
            // (0,0),(2,0),(2,2) gives +2 and the reverse order gives −2.
            return ((p2.X - p1.X) * (p3.Y - p1.Y) - (p2.Y - p1.Y) * (p3.X - p1.X)) / 2f;
        }
    }
}
