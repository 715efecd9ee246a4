/*
 * Builds a straight wall's surface once, in the constructor, as a list of four-point faces that
 * GetVertices later flattens into an OpenGL float list. The constructor lays the wall out along +Y
 * from the start point with its thickness split across X. When openings are given it cuts the wall
 * into a grid of cells, and it rotates each set of corners into place. Faces are fixed at
 * construction, so setting Vertexes or T later does not change what GetVertices returns; the
 * parameterless constructor leaves the face list empty.
 */
using OpenTK.Graphics.OpenGL;
using OpenTK.Mathematics;

using System;
using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 壁を表すクラスです
    /// </summary>
    public class WallGLX
    {
        /// <summary>
        /// クラス名
        /// </summary>
        private string m_ClassName = "WallGLX";
        /// <summary>
        /// 頂点一覧
        /// </summary>
        private Point3D[] m_Vertexes = null;
        /// <summary>
        /// 厚さ
        /// </summary>
        private float m_T = 0.0f;

        /// <summary>
        /// 配列の開口（左端、右端、下端、上端をメンバとする配列の配列）
        /// </summary>
        private List<Point3D[]> m_Opens = new List<Point3D[]>();

        /// <summary>
        /// 色
        /// </summary>
        private Color m_Color = Color.Black;
        /// <summary>
        /// 透明度
        /// </summary>
        private byte m_Alpha = 255;

        /// <summary>
        /// 面一覧
        /// </summary>
        private List<Point3D[]> m_Faces = new List<Point3D[]>();

        /// <summary>
        /// 左面
        /// </summary>
        private Point3D[] m_LeftFace = new Point3D[4];
        /// <summary>
        /// 右面
        /// </summary>
        private Point3D[] m_RightFace = new Point3D[4];
        /// <summary>
        /// 正面
        /// </summary>
        private Point3D[] m_FrontFace = new Point3D[4];
        /// <summary>
        /// 背面
        /// </summary>
        private Point3D[] m_BackFace = new Point3D[4];
        /// <summary>
        /// 下面
        /// </summary>
        private Point3D[] m_BottomFace = new Point3D[4];
        /// <summary>
        /// 上面
        /// </summary>
        private Point3D[] m_TopFace = new Point3D[4];

        /// <summary>
        /// WallGLXクラスのコンストラクタ
        /// </summary>
        public WallGLX()
        {

        }
        /// <summary>
        /// WallGLXクラスのコンストラクタ
        /// </summary>
        /// <param name="vertexes">頂点配列</param>
        /// <param name="t">厚さ</param>
        /// <param name="opens">開口矩形の一覧</param>
        public WallGLX(Point3D[] vertexes, float t, List<RectangleF> opens = null)
        {
            // Reads indices 0 to 3 of the table, so it needs at least four points. Points 0 and 1
            // give the start and end in plan; points 0 and 3 give heights at the start, and points
            // 1 and 2 give heights at the end.
            m_Vertexes = vertexes;
            m_T = t;
            //壁の幅
            float width = Point3D.GetDistance2D(new PointF(m_Vertexes[0].X, m_Vertexes[0].Y), new PointF(m_Vertexes[1].X, m_Vertexes[1].Y));
            // The wall is first built along +Y from the start point with thickness split across X,
            // then rotated into place about the start point.
            PointF p1 = new PointF( m_Vertexes[0].X, m_Vertexes[0].Y);//始点
            PointF p2 = new PointF(m_Vertexes[1].X, m_Vertexes[1].Y);//終点
            // Line2D decides which rotation case applies below; the width above is the plan
            // distance between points 0 and 1 and ignores Z.
            Line2D line = new Line2D(p1, p2);
            // Angle stays 0 for a vertical line running up from its start, so the +Y layout is
            // used unrotated.
            float angle = 0;
            if(line.IsHorizontal)
            {
                // A horizontal wall turns the +Y layout by -90 degrees (+90 when it runs to -X) so
                // it lies along X.
                angle = p1.X < p2.X ? -90 : 90;
            }
            else if(line.IsInclined)
            {
                // The line's angle from its start point is reduced by 90 because the unrotated
                // layout already points along +Y (90 degrees).
                angle=line.GetAngle(p1);
                // For example a GetAngle result of 30 becomes −60.
                angle -= 90;
            }
            else if(p2.Y < p1.Y)
            {
                // A vertical wall running down turns the +Y layout half round.
                angle = 180;
            }
            // A null or empty opening list produces a plain box of six faces: the two long sides,
            // the two ends, then the bottom and the top.
            if (opens == null||opens.Count==0)
            {                
                // Before rotation the left side sits at X − T/2 and the right at X + T/2, each
                // running from the start Y to start Y plus width; X 5, T 0.2 and width 4 put the
                // sides at X 4.9 and 5.1.
                PointF p3 = new PointF(m_Vertexes[0].X - m_T / 2, m_Vertexes[0].Y);//壁の左辺開始点
                PointF p4 = new PointF(m_Vertexes[0].X - m_T / 2, m_Vertexes[0].Y + width);//壁の左辺終端点
                PointF p5 = new PointF(m_Vertexes[0].X + m_T / 2, m_Vertexes[0].Y);//壁の右辺開始点
                PointF p6 = new PointF(m_Vertexes[0].X + m_T / 2, m_Vertexes[0].Y + width);//壁の右辺終端点

                // Rotation is about the start point p1 and changes only X and Y; Z comes straight
                // from the table.
                if (angle != 0)
                {
                    p3 = ThreeD.Rotate2D(p3, p1, angle);
                    p4 = ThreeD.Rotate2D(p4, p1, angle);
                    p5 = ThreeD.Rotate2D(p5, p1, angle);
                    p6 = ThreeD.Rotate2D(p6,p1,angle);
                }

                Point3D[] v0 = new Point3D[4];
                // Each long side takes its heights from the Z at each end, so the top and bottom
                // may slope from start to end.
                v0[0] = new Point3D(p4.X, p4.Y, m_Vertexes[1].Z,false);
                v0[1] = new Point3D(p3.X, p3.Y, m_Vertexes[0].Z, false);
                v0[2] = new Point3D(p3.X, p3.Y, m_Vertexes[3].Z, false);
                v0[3] = new Point3D(p4.X, p4.Y, m_Vertexes[2].Z, false);
                m_Faces.Add(v0);


                Point3D[] v1 = new Point3D[4];
                v1[0] = new Point3D(p5.X, p5.Y, m_Vertexes[0].Z, false);
                v1[1] = new Point3D(p6.X, p6.Y, m_Vertexes[1].Z, false);
                v1[2] = new Point3D(p6.X, p6.Y, m_Vertexes[2].Z, false);
                v1[3] = new Point3D(p5.X, p5.Y, m_Vertexes[3].Z, false);
                m_Faces.Add(v1);

                Point3D[] v2 = new Point3D[4];
                // End caps: v2 spans the thickness at the start using the Z of points 0 and 3, and
                // v3 does the same at the end using points 1 and 2.
                v2[0] = new Point3D(p3.X, p3.Y, m_Vertexes[0].Z, false);
                v2[1] = new Point3D(p5.X, p5.Y, m_Vertexes[0].Z, false);
                v2[2]= new Point3D(p5.X, p5.Y, m_Vertexes[3].Z, false);
                v2[3] = new Point3D(p3.X, p3.Y, m_Vertexes[3].Z, false);
                m_Faces.Add(v2);

                Point3D[] v3 = new Point3D[4];
                v3[0] = new Point3D(p6.X, p6.Y, m_Vertexes[1].Z, false);
                v3[1] = new Point3D(p4.X, p4.Y, m_Vertexes[1].Z, false);
                v3[2] = new Point3D(p4.X, p4.Y, m_Vertexes[2].Z, false);
                v3[3] = new Point3D(p6.X, p6.Y, m_Vertexes[2].Z, false);
                m_Faces.Add(v3);

                Point3D[] v4 = new Point3D[4];
                // v4 joins the four corners at the Z of points 0 and 1, and v5 at the Z of points
                // 3 and 2.
                v4[0] = new Point3D(p3.X, p3.Y, m_Vertexes[0].Z, false);
                v4[1] = new Point3D(p4.X, p4.Y, m_Vertexes[1].Z, false);
                v4[2] = new Point3D(p6.X, p6.Y, m_Vertexes[1].Z, false);
                v4[3] = new Point3D(p5.X, p5.Y, m_Vertexes[0].Z, false);
                m_Faces.Add(v4);

                Point3D[] v5 = new Point3D[4];
                v5[0] = new Point3D(p5.X, p5.Y, m_Vertexes[3].Z, false);
                v5[1] = new Point3D(p6.X, p6.Y, m_Vertexes[2].Z, false);
                v5[2] = new Point3D(p4.X, p4.Y, m_Vertexes[2].Z, false);
                v5[3] = new Point3D(p3.X, p3.Y, m_Vertexes[3].Z, false);
                m_Faces.Add(v5);
            }
            else
            {
                // xList gathers positions along the wall's length (unrotated Y) and yList gathers
                // heights: both wall ends and, for each opening, its Left and Right offsets from
                // the start and its Top − Height to Top range above point 0's Z.
                List<float> xList = new List<float>();
                List<float> yList = new List<float>();
                xList.Add(m_Vertexes[0].Y);
                xList.Add(m_Vertexes[0].Y + width);
                // In this branch the heights come only from points 0 and 3, so the bottom and top
                // are flat; the Z of points 1 and 2 is not read.
                yList.Add(m_Vertexes[0].Z);
                yList.Add(m_Vertexes[3].Z);
                for (int i = 0; i < opens.Count; i++) {
                    RectangleF o = opens[i];
                    xList.Add(m_Vertexes[0].Y + o.Left);
                    xList.Add(m_Vertexes[0].Y+o.Right);
                    // Top − Height is taken as the lower edge, so an opening's Top is read as its
                    // upper edge measured up from point 0's Z.
                    yList.Add(m_Vertexes[0].Z+o.Top-o.Height);
                    yList.Add(m_Vertexes[0].Z+o.Top);
                }
                // Sorting turns the lists into grid lines. Duplicates are kept, so an opening that
                // touches a wall end or shares an edge with another opening yields a cell of zero
                // width or height.
                xList.Sort();
                yList.Sort();
                // Each pair of adjacent grid lines bounds one cell. Example: with start Y and Z at
                // 0, width 10, wall height 3 and one opening Left 4, Right 6, Top 2, Height 1.5,
                // xList is 0, 4, 6, 10 and yList is 0, 0.5, 2, 3, giving 9 cells with the middle
                // one a hole.
                for(int i=0;i<xList.Count-1;i++)
                {
                    float currentY= xList[i];
                    float nextY = xList[i+1];
                    for (int j=0;j<yList.Count-1;j++)
                    {
                        float currentZ = yList[j];
                        float nextZ= yList[j + 1];
                        // Cell corners are laid out in the unrotated frame exactly as for the
                        // plain box, then rotated below.
                        PointF p3 = new PointF(m_Vertexes[0].X - m_T / 2, currentY);//壁の左辺開始点
                        PointF p4 = new PointF(m_Vertexes[0].X - m_T / 2, nextY);//壁の左辺終端点
                        PointF p5 = new PointF(m_Vertexes[0].X + m_T / 2, currentY);//壁の右辺開始点
                        PointF p6 = new PointF(m_Vertexes[0].X + m_T / 2, nextY);//壁の右辺終端点

                        // A cell counts as a hole when it lies inside an opening, so an opening
                        // that spans several cells because another opening splits it makes all
                        // of those cells holes.
                        RectangleF opening = opens.Find(o => m_Vertexes[0].Y + o.Left <= currentY && nextY <= m_Vertexes[0].Y + o.Right && m_Vertexes[0].Z + o.Top - o.Height <= currentZ && nextZ <= m_Vertexes[0].Z + o.Top);

                        if (angle != 0)
                        {
                            p3 = ThreeD.Rotate2D(p3, p1, angle);
                            p4 = ThreeD.Rotate2D(p4, p1, angle);
                            p5 = ThreeD.Rotate2D(p5, p1, angle);
                            p6 = ThreeD.Rotate2D(p6, p1, angle);
                        }
                        // Find returns default(RectangleF), equal to RectangleF.Empty, when no
                        // opening covers the cell, which marks the cell as solid.
                        if (opening==RectangleF.Empty)
                        {
                            // A solid cell always gets both long-side faces; the ends, bottom and
                            // top are added only on the grid's outer columns and rows, so no faces
                            // are emitted between neighbouring solid cells.
                            Point3D[] v0 = new Point3D[4];
                            v0[0] = new Point3D(p4.X, p4.Y, currentZ, false);
                            v0[1] = new Point3D(p3.X, p3.Y, currentZ, false);
                            v0[2] = new Point3D(p3.X, p3.Y, nextZ, false);
                            v0[3] = new Point3D(p4.X, p4.Y, nextZ, false);
                            m_Faces.Add(v0);


                            Point3D[] v1 = new Point3D[4];
                            v1[0] = new Point3D(p5.X, p5.Y, currentZ, false);
                            v1[1] = new Point3D(p6.X, p6.Y, currentZ, false);
                            v1[2] = new Point3D(p6.X, p6.Y, nextZ, false);
                            v1[3] = new Point3D(p5.X, p5.Y, nextZ, false);
                            m_Faces.Add(v1);

                            // First column: end cap at the wall's start.
                            if (i == 0)
                            {
                                Point3D[] v2 = new Point3D[4];
                                v2[0] = new Point3D(p3.X, p3.Y, currentZ, false);
                                v2[1] = new Point3D(p5.X, p5.Y, currentZ, false);
                                v2[2] = new Point3D(p5.X, p5.Y, nextZ, false);
                                v2[3] = new Point3D(p3.X, p3.Y, nextZ, false);
                                m_Faces.Add(v2);
                            }
                            // The last column, index xList.Count − 2, closes the far end; a grid
                            // only one column wide gets both caps.
                            if(i==xList.Count-2)
                            {
                                Point3D[] v3 = new Point3D[4];
                                v3[0] = new Point3D(p6.X, p6.Y, currentZ, false);
                                v3[1] = new Point3D(p4.X, p4.Y, currentZ, false);
                                v3[2] = new Point3D(p4.X, p4.Y, nextZ, false);
                                v3[3] = new Point3D(p6.X, p6.Y, nextZ, false);
                                m_Faces.Add(v3);
                            }
                            // The bottom row gets the bottom face and the last row gets the top
                            // face, in each case only for solid cells.
                            if (j == 0)
                            {
                                Point3D[] v4 = new Point3D[4];
                                v4[0] = new Point3D(p3.X, p3.Y, currentZ, false);
                                v4[1] = new Point3D(p4.X, p4.Y, currentZ, false);
                                v4[2] = new Point3D(p6.X, p6.Y, currentZ, false);
                                v4[3] = new Point3D(p5.X, p5.Y, currentZ, false);
                                m_Faces.Add(v4);
                            }
                            if (j == yList.Count - 2)
                            {
                                Point3D[] v5 = new Point3D[4];
                                v5[0] = new Point3D(p5.X, p5.Y,nextZ, false);
                                v5[1] = new Point3D(p6.X, p6.Y, nextZ, false);
                                v5[2] = new Point3D(p4.X, p4.Y, nextZ, false);
                                v5[3] = new Point3D(p3.X, p3.Y, nextZ, false);
                                m_Faces.Add(v5);
                            }
                        }
                        else
                        {
                            // A hole cell emits no long-side faces but lines the opening through
                            // the thickness: v0 and v1 span it at the cell's start and end along
                            // the length, and v2 and v3 close it at its lower and upper heights.
                            Point3D[] v0 = new Point3D[4];
                            v0[0] = new Point3D(p5.X, p5.Y, currentZ, false);
                            v0[1] = new Point3D(p3.X, p3.Y, currentZ, false);
                            v0[2] = new Point3D(p3.X, p3.Y, nextZ, false);
                            v0[3] = new Point3D(p5.X, p5.Y, nextZ, false);
                            m_Faces.Add(v0);

                            Point3D[] v1 = new Point3D[4];
                            v1[0] = new Point3D(p4.X, p4.Y, currentZ, false);
                            v1[1] = new Point3D(p6.X, p6.Y, currentZ, false);
                            v1[2] = new Point3D(p6.X, p6.Y, nextZ, false);
                            v1[3] = new Point3D(p4.X, p4.Y, nextZ, false);
                            m_Faces.Add(v1);

                            Point3D[] v2= new Point3D[4];
                            v2[0] = new Point3D(p3.X, p3.Y, currentZ, false);
                            v2[1] = new Point3D(p5.X, p5.Y, currentZ, false);
                            v2[2] = new Point3D(p6.X, p6.Y, currentZ, false);
                            v2[3] = new Point3D(p4.X, p4.Y, currentZ, false);
                            m_Faces.Add(v2);

                            Point3D[] v3 = new Point3D[4];
                            v3[0] = new Point3D(p5.X, p5.Y,nextZ, false);
                            v3[1] = new Point3D(p3.X, p3.Y, nextZ, false);
                            v3[2] = new Point3D(p4.X, p4.Y, nextZ, false);
                            v3[3] = new Point3D(p6.X, p6.Y, nextZ, false);
                            m_Faces.Add(v3);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// 頂点一覧
        /// </summary>
        public Point3D[] Vertexes
        {
            get { return m_Vertexes; }
            set { m_Vertexes = value; }
        }
        /// <summary>
        /// 厚さ
        /// </summary>
        public float T
        {
            get { return m_T; }
            set { m_T = value; }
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
            // Takes Color's RGB with the separate Alpha field, ignoring Color's own alpha.
            get { return new Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha); }
        }
        /// <summary>
        /// 上面
        /// </summary>
        public Point3D[] TopFace
        {
            get { return m_TopFace; }
        }

        /// <summary>
        /// 描画用頂点配列を返します
        /// </summary>
        /// <param name="isVbo">VBO情報ならtrue、標準情報ならfalse</param>
        /// <returns></returns>
        public List<float> GetVertices(bool isVbo)
        {
            // Every face is a quad, so each adds 4 vertices of 3 floats, or 6 with the normal when
            // isVbo. The plain box gives 24 vertices and 144 floats with normals; the one-opening
            // example above gives 32 faces.
            List<float> vertexes = new List<float>();
            for (int i = 0; i < m_Faces.Count; i++) {
                Point3D[] fv = m_Faces[i];
                // One normal per face from OpenGLX.GetNormal, repeated on all four of its
                // vertices.
                Vector3 normal= OpenGLX.GetNormal(fv);
                for (int j = 0; j < fv.Length; j++) {                    
                    vertexes.Add(fv[j].X);
                    vertexes.Add(fv[j].Y);
                    vertexes.Add(fv[j].Z);
                    if(isVbo)
                    {
                        vertexes.Add(normal.X);
                        vertexes.Add(normal.Y);
                        vertexes.Add(normal.Z);
                    }
                }
            }
            return vertexes;
        }     
    }
}
