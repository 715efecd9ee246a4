/*
 * Holds a footing as an outline of vertices plus thickness values and turns it into face polygons
 * and flat float lists for OpenGL drawing. Face properties are rebuilt from the current fields on
 * every read, so setters take effect at once and each read allocates new arrays, apart from
 * TopFace and TaperTopFace, which return stored arrays. Shape picks the path: a Shape containing
 * "ﾃｰﾊﾟｰ" drops the sides by H1 and adds four faces joining the outline to the second vertex
 * table; "八角形" leaves the top to a separate fan-triangle list; other shapes drop by H under a flat
 * top.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK.Mathematics;

using System;
using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// フーチングクラス
    /// </summary>
    public class FootingGLX
    {
        /// <summary>
        /// クラス名
        /// </summary>
        private string m_ClassName = "FootingGLX";
        /// <summary>
        /// 名称
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// 形状
        /// </summary>
        private string m_Shape = string.Empty;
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
        private Point3D[] m_Vertices = null;
        /// <summary>
        /// 天端の頂点テーブル
        /// </summary>
        private Point3D[] m_TopVertices = null;
        /// <summary>
        /// 厚さ
        /// </summary>
        private float m_H = 0f;
        /// <summary>
        /// 下端天端間厚さ
        /// </summary>
        private float m_H1 = 0f;
        /// <summary>
        /// 上端天端間厚さ
        /// </summary>
        private float m_H2 = 0f;

        /// <summary>
        /// FootingGLXクラスのコンストラクタ
        /// </summary>
        public FootingGLX()
        {

        }
        /// <summary>
        /// FootingGLXクラスのコンストラクタ
        /// </summary>
        /// <param name="shape">形状</param>
        /// <param name="vertices">頂点テーブル</param>
        /// <param name="h">厚さ</param>
        public FootingGLX(string shape, Point3D[] vertices,float h)
        {
            // Stores the caller's array by reference, so later edits to its points change every
            // face built from it; the top table stays null and H1 and H2 stay 0.
            m_Shape=shape;
            m_Vertices = vertices;
            m_H = h;            
        }
        /// <summary>
        /// FootingGLXクラスのコンストラクタ
        /// </summary>
        /// <param name="shape">形状</param>
        /// <param name="vertices">頂点テーブル</param>
        /// <param name="topVertices">テーパー天端テーブル</param>
        /// <param name="h1">下端天端間厚さ</param>
        /// <param name="h2">上端天端間厚さ</param>
        public FootingGLX(string shape,Point3D[] vertices, Point3D[] topVertices, float h1, float h2)
        {
            // Keeps both tables by reference; H stays 0, and the face builders read H1 instead
            // whenever Shape contains ﾃｰﾊﾟｰ. The four TaperFace properties read indices 0 to 3 of
            // both tables, so each table needs at least four points.
            m_Shape = shape;
            m_Vertices = vertices;
            m_TopVertices = topVertices;
            m_H1 = h1;
            m_H2 = h2;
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
        public string Shape
        {
            get { return m_Shape; }
            set { m_Shape = value; }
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
            // Takes the RGB of Color but the separate Alpha field, ignoring Color's own alpha; the
            // byte components go to OpenTK's byte overload, which scales 0–255 to 0–1.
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
        public Point3D[] Vertices
        {
            get { return m_Vertices; }
            set { m_Vertices = value; }
        }
        /// <summary>
        /// 厚さ
        /// </summary>
        public float H
        {
            get { return m_H; }
            set { m_H = value; }
        }
        /// <summary>
        /// 下端天端間厚さ
        /// </summary>
        public float H1
        {
            get { return m_H1; }
            set { m_H1 = value; }
        }
        /// <summary>
        /// 上端天端間厚さ
        /// </summary>
        public float H2
        {
            get { return m_H2; }
            set { m_H2 = value; }
        }
        /// <summary>
        /// 上面テーブルを返します
        /// </summary>
        public Point3D[] TopFace
        {
            get
            {
                // Without ﾃｰﾊﾟｰ the top is the outline itself at its stored Z; with it the
                // separate top table is returned, which is null if the three-argument constructor
                // was used. A null Shape makes IndexOf throw.
                if (m_Shape.IndexOf("ﾃｰﾊﾟｰ")==-1) return m_Vertices;
                else return m_TopVertices;
            }
        }
        /// <summary>
        ///八角形の時の上面の三角形分割
        /// </summary>
        public Point3D[][] TopFaceOfOctagon
        {
            get
            {
                // Fan triangulation from vertex 0: an n-vertex outline gives n−2 triangles,
                // triangle i being (v0, v[i+1], v[i+2]); 8 vertices give 6 triangles ending with
                // (v0, v6, v7). Two vertices give an empty array, and fewer make the length
                // negative so the allocation throws OverflowException.
                Point3D[][] trigons = new Point3D[m_Vertices.Length-2][];
                for (int i = 0; i < trigons.Length; i++) {
                    trigons[i]=new Point3D[3];
                }
                for(int i=0;i<trigons.Length;i++){
                    for(int j=0;j<3;j++)
                    {
                        // Slot 0 of every triangle is the shared vertex 0 and slots 1 and 2 are
                        // consecutive outline vertices, so each triangle's winding follows the
                        // outline's order.
                        if (j == 0) trigons[i][j] = m_Vertices[0];
                        else trigons[i][j] =m_Vertices[i + j];
                    }
                }
                return trigons;
            }
        }
        /// <summary>
        /// 下面テーブルを返します
        /// </summary>
        public Point3D[] BottomFace
        {
            get
            {
                Point3D[] faceVertices = new Point3D[m_Vertices.Length];
                float h = m_H;
                // Taper shapes drop the base by H1 instead of H; for example a vertex at Z 0 with
                // H1 0.5 lands at Z −0.5.
                if (m_Shape.IndexOf("ﾃｰﾊﾟｰ") != -1) h = m_H1;
                // Walks the outline backward so the bottom lists the same points in reverse: for 4
                // vertices slot 0 holds vertex 3 and slot 3 holds vertex 0, giving the bottom a
                // winding opposite to the top's.
                for (int i = m_Vertices.Length - 1; i >= 0; i--)
                {
                    faceVertices[m_Vertices.Length - i - 1] = new Point3D(m_Vertices[i].X, m_Vertices[i].Y, m_Vertices[i].Z - h, false);
                }
                return faceVertices;
            }
        }
        /// <summary>
        /// 側面テーブルの配列を返します
        /// </summary>
        public Point3D[][] SideFaces
        {
            get
            {
                // One quad per outline edge, including the closing edge from the last vertex back
                // to vertex 0, so n vertices give n side faces.
                Point3D[][] faceVertices = new Point3D[m_Vertices.Length][];
                for(int i=0; i < m_Vertices.Length; i++)
                {
                    faceVertices[i] = new Point3D[4];
                }
                float h = m_H;
                if (m_Shape.IndexOf("ﾃｰﾊﾟｰ") != -1) h = m_H1;
                for (int i = 0; i < m_Vertices.Length; i++)
                {
                    // Each quad runs lower i, lower i+1, upper i+1, upper i, where upper is the
                    // stored Z and lower is Z minus h; with 4 vertices, quad 3 joins vertices 3
                    // and 0.
                    faceVertices[i][0]= new Point3D(m_Vertices[i].X,m_Vertices[i].Y,m_Vertices[i].Z-h,false);
                    if (i < m_Vertices.Length - 1)
                    {
                        faceVertices[i][1] = new Point3D(m_Vertices[i + 1].X, m_Vertices[i + 1].Y, m_Vertices[i + 1].Z - h, false);
                        faceVertices[i][2] = new Point3D(m_Vertices[i + 1].X, m_Vertices[i + 1].Y, m_Vertices[i + 1].Z, false);
                    }
                    else
                    {
                        // The last edge wraps to vertex 0 to close the ring.
                        faceVertices[i][1] = new Point3D(m_Vertices[0].X, m_Vertices[0].Y, m_Vertices[0].Z-h, false);
                        faceVertices[i][2] = new Point3D(m_Vertices[0].X, m_Vertices[0].Y, m_Vertices[0].Z, false);
                    }
                    faceVertices[i][3] = new Point3D(m_Vertices[i].X, m_Vertices[i].Y, m_Vertices[i].Z, false);
                }
                return faceVertices;
            }
        }
        /// <summary>
        /// テーパー時の上面ダミー
        /// </summary>
        public Point3D[] TaperTopFace
        {
            get
            {
                // Returns the stored top table itself, not a copy; GetVertices emits it as one
                // polygon of however many points it holds.
                return m_TopVertices;
            }
        }
        /// <summary>
        /// テーパー時の南面テーブル
        /// </summary>
        public Point3D[] TaperFaceSouth
        {
            get
            {
                // Joins outline edge 0–1 to top edge 1–0; East, North and West repeat this with
                // edges 1–2, 2–3 and 3–0, so only the first four points of each table are used and
                // both tables must share that index order.
                Point3D[] faceVertices = new Point3D[4];
                faceVertices[0] = m_Vertices[0];
                faceVertices[1] = m_Vertices[1];
                faceVertices[2] = m_TopVertices[1];
                faceVertices[3] = m_TopVertices[0];
                return faceVertices;
            }
        }
        /// <summary>
        /// テーパー時の東面テーブル
        /// </summary>
        public Point3D[] TaperFaceEast
        {
            get
            {
                Point3D[] faceVertices=new Point3D[4];
                faceVertices[0] = m_Vertices[1];
                faceVertices[1] = m_Vertices[2];
                faceVertices[2] = m_TopVertices[2];
                faceVertices[3] = m_TopVertices[1];
                return faceVertices;
            }
        }
        /// <summary>
        /// テーパー時の北面テーブル
        /// </summary>
        public Point3D[] TaperFaceNorth
        {
            get
            {
                Point3D[] faceVertices = new Point3D[4];
                faceVertices[0] = m_Vertices[2];
                faceVertices[1] = m_Vertices[3];
                faceVertices[2] = m_TopVertices[3];
                faceVertices[3] = m_TopVertices[2];
                return faceVertices;
            }
        }
        /// <summary>
        /// テーパー時の西面テーブル
        /// </summary>
        public Point3D[] TaperFaceWest
        {
            get
            {
                Point3D[] faceVertices = new Point3D[4];
                // Edge 3–0 closes the ring of four taper faces.
                faceVertices[0] = m_Vertices[3];
                faceVertices[1] = m_Vertices[0];
                faceVertices[2] = m_TopVertices[0];
                faceVertices[3] = m_TopVertices[3];
                return faceVertices;
            }
        }

        /// <summary>
        /// 頂点配列を返します
        /// </summary>
        /// <param name="isVbo">VBO情報ならtrue、標準情報ならfalse</param>
        /// <returns></returns>
        public List<float> GetVertices(bool isVbo)
        {
            // Each vertex adds X, Y, Z and, with isVbo, the face normal, giving a stride of 3 or 6
            // floats. Faces follow a fixed order (top, sides, then taper top and its four faces),
            // and a reader must use that order to split the list, since the top holds n points
            // while the other faces hold 4.
            List<float> vertexes = new List<float>();
            //天面
            if (m_Shape.IndexOf("ﾃｰﾊﾟｰ")==-1&&m_Shape!="八角形")
            {
                Point3D[] top = TopFace;
                // One normal per face, repeated for each of its vertices, so each face is shaded
                // flat.
                Vector3 topNormal = OpenGLX.GetNormal(top);
                for (int i = 0; i < top.Length; i++)
                {
                    vertexes.Add(top[i].X);
                    vertexes.Add(top[i].Y);
                    vertexes.Add(top[i].Z);
                    if (isVbo)
                    {
                        vertexes.Add(topNormal.X);
                        vertexes.Add(topNormal.Y);
                        vertexes.Add(topNormal.Z);
                    }
                }
            }
            //側面
            Point3D[][] sides = SideFaces;
            // Sides are emitted for every shape. Example: a plain 4-point footing gives 4 top plus
            // 16 side vertices, which is 60 floats without normals or 120 with them.
            for (int i = 0; i < sides.Length; i++)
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
            //テーパー
            if (m_Shape.IndexOf("ﾃｰﾊﾟｰ")!=-1)
            {
                Point3D[] taperTop = TaperTopFace;
                Vector3 taperTopNormal = OpenGLX.GetNormal(taperTop);
                for (int i = 0; i < taperTop.Length; i++)
                {
                    vertexes.Add(taperTop[i].X);
                    vertexes.Add(taperTop[i].Y);
                    vertexes.Add(taperTop[i].Z);
                    if (isVbo)
                    {
                        vertexes.Add(taperTopNormal.X);
                        vertexes.Add(taperTopNormal.Y);
                        vertexes.Add(taperTopNormal.Z);
                    }
                }
                //南面
                Point3D[] taperSouth = TaperFaceSouth;
                Vector3 taperSouthNormal = OpenGLX.GetNormal(taperSouth);
                for (int i = 0; i < taperSouth.Length; i++)
                {
                    vertexes.Add(taperSouth[i].X);
                    vertexes.Add(taperSouth[i].Y);
                    vertexes.Add(taperSouth[i].Z);
                    if (isVbo)
                    {
                        vertexes.Add(taperSouthNormal.X);
                        vertexes.Add(taperSouthNormal.Y);
                        vertexes.Add(taperSouthNormal.Z);
                    }
                }
                //東面
                Point3D[] taperEast = TaperFaceEast;
                Vector3 taperEastNormal = OpenGLX.GetNormal(taperEast);
                for (int i = 0; i < taperEast.Length; i++)
                {
                    vertexes.Add(taperEast[i].X);
                    vertexes.Add(taperEast[i].Y);
                    vertexes.Add(taperEast[i].Z);
                    if (isVbo)
                    {
                        vertexes.Add(taperEastNormal.X);
                        vertexes.Add(taperEastNormal.Y);
                        vertexes.Add(taperEastNormal.Z);
                    }
                }
                //北面
                Point3D[] taperNorth = TaperFaceNorth;
                Vector3 taperNorthNormal = OpenGLX.GetNormal(taperNorth);
                for (int i = 0; i < taperNorth.Length; i++)
                {
                    vertexes.Add(taperNorth[i].X);
                    vertexes.Add(taperNorth[i].Y);
                    vertexes.Add(taperNorth[i].Z);
                    if (isVbo)
                    {
                        vertexes.Add(taperNorthNormal.X);
                        vertexes.Add(taperNorthNormal.Y);
                        vertexes.Add(taperNorthNormal.Z);
                    }
                }
                //西面
                Point3D[] taperWest = TaperFaceWest;
                Vector3 taperWestNormal = OpenGLX.GetNormal(taperWest);
                for (int i = 0; i < taperWest.Length; i++)
                {
                    vertexes.Add(taperWest[i].X);
                    vertexes.Add(taperWest[i].Y);
                    vertexes.Add(taperWest[i].Z);
                    if (isVbo)
                    {
                        vertexes.Add(taperWestNormal.X);
                        vertexes.Add(taperWestNormal.Y);
                        vertexes.Add(taperWestNormal.Z);
                    }
                }
            }

            return vertexes;
        }  
        /// <summary>
        /// 八角形専用の頂点配列を返します
        /// </summary>
        /// <param name="isVbo">VBO情報ならtrue、標準情報ならfalse</param>
        /// <returns></returns>
        public List<float> GetOctagonTopVertices(bool isVbo)
        {
            // Same layout as GetVertices, but every face is a triangle from TopFaceOfOctagon, so
            // each face takes a fixed 9 floats, or 18 with normals; 8 vertices give 6 triangles
            // and 108 floats with normals.
            List<float> vertexes = new List<float>();
            Point3D[][] trigons = TopFaceOfOctagon;
            for (int i = 0; i < trigons.Length; i++)
            {
                Point3D[] side = trigons[i];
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

    }
}
