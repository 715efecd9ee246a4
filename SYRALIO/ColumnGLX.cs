/*
 * Models a rectangular column as a box of width B along X and depth D along Y. Point is the centre
 * of its bottom face, and the box rises by Length along +Z. The corners of the top and bottom
 * faces are rebuilt from Point, B, D and Length on every property read. The side faces are made by
 * dropping the top corners by Length, so changing any of those fields shows up on the next read.
 * GetVertices walks the six faces in a fixed order and flattens them into one float list of quads,
 * with an optional per-face normal interleaved for a vertex buffer. TopPoint is stored and
 * exposed, but none of the face geometry reads it.
 */
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Mathematics;

namespace SYRALIO
{
    public class ColumnGLX
    {
        private string m_ClassName = "ColumnGLX";
        private string m_Name = string.Empty;
        private string m_Type = string.Empty;
        private string m_Layer = string.Empty;
        private string m_Tag = string.Empty;
        private Color m_Color = Color.Black;
        /// <summary>
        /// Opacity byte, 255 by default. It is kept apart from m_Color and only joined to it in
        /// Color4.
        /// </summary>
        private byte m_Alpha = 255;
        private bool m_Visible = true;
        private bool m_Enabled = true;

        /// <summary>
        /// Extent along X; m_D is the extent along Y. The faces sit symmetric about Point, so each
        /// side lies half of these from it.
        /// </summary>
        private float m_B = 0.0f;
        private float m_D = 0.0f;
        /// <summary>
        /// Centre of the bottom face. Every corner of every face is offset from this point.
        /// </summary>
        private Point3D m_Point = Point3D.Null;
        /// <summary>
        /// Set only by the constructors or the TopPoint setter. It is not recomputed when Point or
        /// Length change.
        /// </summary>
        private Point3D m_TopPoint = Point3D.Null;
        private float m_Length = 0.0f;

        private string m_Member = string.Empty;
        private string m_BasePlate = string.Empty;

        public ColumnGLX()
        {
        }

        /// <summary>
        /// Length becomes the straight-line distance between the two points, e.g. start (0,0,0) and
        /// end (0,4,3) give Length 5. The faces still rise vertically by 5 above start, because
        /// they read only Point and Length.
        /// </summary>
        public ColumnGLX(SizeF size, Point3D start, Point3D end)
        {
            m_B = size.Width;
            m_D = size.Height;
            m_Point = start;
            m_TopPoint = end;
            m_Length = Point3D.GetDistance3D(start, end);
        }

        /// <summary>
        /// TopPoint is placed straight above point, e.g. point (100,200,0) with length 3000 gives
        /// TopPoint (100,200,3000).
        /// </summary>
        public ColumnGLX(SizeF size, Point3D point, float length)
        {
            m_B = size.Width;
            m_D = size.Height;
            m_Point = point;
            m_Length = length;
            m_TopPoint = new Point3D(m_Point.X, m_Point.Y, m_Point.Z + m_Length, false);
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Type
        {
            get { return m_Type; }
            set { m_Type = value; }
        }

        public string Layer
        {
            get { return m_Layer; }
            set { m_Layer = value; }
        }

        public string Tag
        {
            get { return m_Tag; }
            set { m_Tag = value; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public byte Alpha
        {
            get { return m_Alpha; }
            set { m_Alpha = value; }
        }

        public Color4 Color4
        {
            // Only the RGB of m_Color is used here; its own alpha channel is replaced by the
            // separate Alpha byte.
            get { return new Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha); }
        }

        public bool Visible
        {
            get { return m_Visible; }
            set { m_Visible = value; }
        }

        public bool Enabled
        {
            get { return m_Enabled; }
            set { m_Enabled = value; }
        }

        /// <summary>
        /// Width maps to B and Height to D, the same way the constructors read their SizeF.
        /// </summary>
        public SizeF Size
        {
            get { return new SizeF(m_B, m_D); }
            set { m_B = value.Width; m_D = value.Height; }
        }

        public float B
        {
            get { return m_B; }
            set { m_B = value; }
        }

        public float D
        {
            get { return m_D; }
            set { m_D = value; }
        }

        public Point3D Point
        {
            get { return m_Point; }
            set { m_Point = value; }
        }

        public Point3D TopPoint
        {
            get { return m_TopPoint; }
            set { m_TopPoint = value; }
        }

        /// <summary>
        /// A new Length moves the top and side faces on their next read, but TopPoint keeps its old
        /// value.
        /// </summary>
        public float Length
        {
            get { return m_Length; }
            set { m_Length = value; }
        }

        public string Member
        {
            get { return m_Member; }
            set { m_Member = value; }
        }

        public string BasePlate
        {
            get { return m_BasePlate; }
            set { m_BasePlate = value; }
        }

        /// <summary>
        /// Top corners at Z = Point.Z + Length, relative to Point in the order (−B/2,+D/2),
        /// (−B/2,−D/2), (+B/2,−D/2), (+B/2,+D/2). This runs counterclockwise seen from above. A new
        /// array is built on each read; with B 400, D 600 and Point at the origin, corner 0 is
        /// (−200, 300, Length).
        /// </summary>
        public Point3D[] TopFace
        {
            get
            {
                Point3D[] pts = new Point3D[4];

                pts[0] = new Point3D(m_Point.X - m_B / 2, m_Point.Y + m_D / 2, m_Point.Z + m_Length, false);
                pts[1] = new Point3D(m_Point.X - m_B / 2, m_Point.Y - m_D / 2, m_Point.Z + m_Length, false);
                pts[2] = new Point3D(m_Point.X + m_B / 2, m_Point.Y - m_D / 2, m_Point.Z + m_Length, false);
                pts[3] = new Point3D(m_Point.X + m_B / 2, m_Point.Y + m_D / 2, m_Point.Z + m_Length, false);

                return pts;
            }
        }

        /// <summary>
        /// The same four corners at Z = Point.Z, listed (−,+), (+,+), (+,−), (−,−), which runs
        /// clockwise seen from above. Any normal computed from corner order therefore points the
        /// opposite way to the top's.
        /// </summary>
        public Point3D[] BottomFace
        {
            get
            {
                Point3D[] pts = new Point3D[4];

                pts[0] = new Point3D(m_Point.X - m_B / 2, m_Point.Y + m_D / 2, m_Point.Z, false);
                pts[1] = new Point3D(m_Point.X + m_B / 2, m_Point.Y + m_D / 2, m_Point.Z, false);
                pts[2] = new Point3D(m_Point.X + m_B / 2, m_Point.Y - m_D / 2, m_Point.Z, false);
                pts[3] = new Point3D(m_Point.X - m_B / 2, m_Point.Y - m_D / 2, m_Point.Z, false);

                return pts;
            }
        }

        /// <summary>
        /// The −X side, built from TopFace corners 0 and 1: corner 0 at the top, corner 0 dropped
        /// by Length, corner 1 dropped, then corner 1 at the top.
        /// </summary>
        private Point3D[] LeftFace
        {
            get
            {
                Point3D[] tps = TopFace;
                Point3D[] points = new Point3D[4];
                points[0] = new Point3D(tps[0].X, tps[0].Y, tps[0].Z, false);
                points[1] = new Point3D(tps[0].X, tps[0].Y, tps[0].Z - m_Length, false);
                points[2] = new Point3D(tps[1].X, tps[1].Y, tps[1].Z - m_Length, false);
                points[3] = new Point3D(tps[1].X, tps[1].Y, tps[1].Z, false);
                return points;
            }
        }

        /// <summary>
        /// The −Y side, from TopFace corners 1 and 2, in the same top, down, across, up order as
        /// LeftFace.
        /// </summary>
        private Point3D[] FrontFace
        {
            get
            {
                Point3D[] tps = TopFace;
                Point3D[] points = new Point3D[4];
                points[0] = new Point3D(tps[1].X, tps[1].Y, tps[1].Z, false);
                points[1] = new Point3D(tps[1].X, tps[1].Y, tps[1].Z - m_Length, false);
                points[2] = new Point3D(tps[2].X, tps[2].Y, tps[2].Z - m_Length, false);
                points[3] = new Point3D(tps[2].X, tps[2].Y, tps[2].Z, false);
                return points;
            }
        }

        /// <summary>
        /// The +X side, from TopFace corners 2 and 3, in the same order as the other side faces.
        /// </summary>
        private Point3D[] RightFace
        {
            get
            {
                Point3D[] tps = TopFace;
                Point3D[] points = new Point3D[4];
                points[0] = new Point3D(tps[2].X, tps[2].Y, tps[2].Z, false);
                points[1] = new Point3D(tps[2].X, tps[2].Y, tps[2].Z - m_Length, false);
                points[2] = new Point3D(tps[3].X, tps[3].Y, tps[3].Z - m_Length, false);
                points[3] = new Point3D(tps[3].X, tps[3].Y, tps[3].Z, false);
                return points;
            }
        }

        /// <summary>
        /// The +Y side, from TopFace corner 3 back to corner 0, closing the loop around the column.
        /// </summary>
        private Point3D[] BackFace
        {
            get
            {
                Point3D[] tps = TopFace;
                Point3D[] points = new Point3D[4];
                points[0] = new Point3D(tps[3].X, tps[3].Y, tps[3].Z, false);
                points[1] = new Point3D(tps[3].X, tps[3].Y, tps[3].Z - m_Length, false);
                points[2] = new Point3D(tps[0].X, tps[0].Y, tps[0].Z - m_Length, false);
                points[3] = new Point3D(tps[0].X, tps[0].Y, tps[0].Z, false);
                return points;
            }
        }

        /// <summary>
        /// Public form of the four side faces, indexed by TopFace corner: face i joins corner i to
        /// corner i+1, so 0 is −X, 1 is −Y, 2 is +X and 3 is +Y. Each quad is listed top i, top
        /// i+1, bottom i+1, bottom i. That is the reverse turning direction of the private faces
        /// that GetVertices uses.
        /// </summary>
        public Point3D[][] SideFace
        {
            get
            {
                Point3D[] tps = TopFace;

                Point3D[][] pts = new Point3D[tps.Length][];
                for (int i = 0; i < tps.Length; i++)
                {
                    pts[i] = new Point3D[4];
                }

                for (int i = 0; i < tps.Length; i++)
                {
                    pts[i][0] = new Point3D(tps[i].X, tps[i].Y, tps[i].Z, false);
                    // For the last corner the next corner wraps to 0, so face 3 joins corner 3
                    // back to corner 0.
                    if (i < tps.Length - 1)
                    {
                        pts[i][1] = new Point3D(tps[i + 1].X, tps[i + 1].Y, tps[i + 1].Z, false);
                        pts[i][2] = new Point3D(tps[i + 1].X, tps[i + 1].Y, tps[i + 1].Z - m_Length, false);
                    }
                    else
                    {
                        pts[i][1] = new Point3D(tps[0].X, tps[0].Y, tps[0].Z, false);
                        pts[i][2] = new Point3D(tps[0].X, tps[0].Y, tps[0].Z - m_Length, false);
                    }
                    pts[i][3] = new Point3D(tps[i].X, tps[i].Y, tps[i].Z - m_Length, false);
                }
                return pts;
            }
        }

        /// <summary>
        /// Emits six quads of four vertices each, in the order top, bottom, −X, −Y, +X, +Y. Without
        /// isVbo each vertex is X, Y, Z, giving 24 × 3 = 72 floats. With isVbo each vertex is
        /// followed by its face's normal, giving 24 × 6 = 144 floats. The list holds quads, not
        /// triangles.
        /// </summary>
        public List<float> GetVertices(bool isVbo)
        {
            List<float> vertices = new List<float>();

            Point3D[] pts1 = TopFace;
            // One normal per face, taken by OpenGLX.GetNormal from the corner order and repeated
            // on all four corners, so each face is shaded flat.
            Vector3 n1 = OpenGLX.GetNormal(pts1);
            for (int i = 0; i < pts1.Length; i++)
            {
                vertices.Add(pts1[i].X);
                vertices.Add(pts1[i].Y);
                vertices.Add(pts1[i].Z);
                if (isVbo)
                {
                    vertices.Add(n1.X);
                    vertices.Add(n1.Y);
                    vertices.Add(n1.Z);
                }
            }

            Point3D[] pts2 = BottomFace;
            Vector3 n2 = OpenGLX.GetNormal(pts2);
            for (int i = 0; i < pts2.Length; i++)
            {
                vertices.Add(pts2[i].X);
                vertices.Add(pts2[i].Y);
                vertices.Add(pts2[i].Z);
                if (isVbo)
                {
                    vertices.Add(n2.X);
                    vertices.Add(n2.Y);
                    vertices.Add(n2.Z);
                }
            }
            
            Point3D[] pts3 = LeftFace;
            Vector3 n3 = OpenGLX.GetNormal(pts3);

            for (int i = 0; i < pts3.Length; i++)
            {
                vertices.Add(pts3[i].X);
                vertices.Add(pts3[i].Y);
                vertices.Add(pts3[i].Z);
                if (isVbo)
                {
                    vertices.Add(n3.X);
                    vertices.Add(n3.Y);
                    vertices.Add(n3.Z);
                }
            }
            
            Point3D[] pts4 = FrontFace;
            Vector3 n4 = OpenGLX.GetNormal(pts4);
            for (int i = 0; i < pts4.Length; i++)
            {
                vertices.Add(pts4[i].X);
                vertices.Add(pts4[i].Y);
                vertices.Add(pts4[i].Z);
                if (isVbo)
                {
                    vertices.Add(n4.X);
                    vertices.Add(n4.Y);
                    vertices.Add(n4.Z);
                }
            }

            Point3D[] pts5 = RightFace;
            Vector3 n5 = OpenGLX.GetNormal(pts5);
            for (int i = 0; i < pts5.Length; i++)
            {
                vertices.Add(pts5[i].X);
                vertices.Add(pts5[i].Y);
                vertices.Add(pts5[i].Z);
                if (isVbo)
                {
                    vertices.Add(n5.X);
                    vertices.Add(n5.Y);
                    vertices.Add(n5.Z);
                }
            }
            
            Point3D[] pts6 = BackFace;
            Vector3 n6 = OpenGLX.GetNormal(pts6);
            for (int i = 0; i < pts6.Length; i++)
            {
                vertices.Add(pts6[i].X);
                vertices.Add(pts6[i].Y);
                vertices.Add(pts6[i].Z);
                if (isVbo)
                {
                    vertices.Add(n6.X);
                    vertices.Add(n6.Y);
                    vertices.Add(n6.Z);
                }
            }

            return vertices;
        }

    }
}
