/*
 * Builds the side wall of a round pipe between Start and End as a ring of quads, plus optional
 * flat caps at either end. CalcRotateAngle turns the Start-to-End direction into three rotation
 * angles in degrees. GetVertices and GetVbo build a cylinder of radius Diameter/2 along +Z from 0
 * to the pipe length, rotate each quad about X, then Y, then Z, and shift it to the lower end. The
 * constructors compute the angles once, and the Start and End setters raise flags that make the
 * wall methods recompute them. The cap methods read the angles as they stand and hand them to
 * CircleGLX, with each cap placed just inside its end by OffsetAlongAxis.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Mathematics;

namespace SYRALIO
{
    public class PipeGLX
    {
        private Point3D m_Start = Point3D.Null;
        private Point3D m_End = Point3D.Null;
        private float m_Diameter = 0.0f;
        private Color m_Color = Color.Black;
        private bool m_CloseStart = false;
        private bool m_CloseEnd = false;
        /// <summary>
        /// Rotation angles in degrees written by CalcRotateAngle. They are shared by the wall
        /// methods and by the CircleGLX caps.
        /// </summary>
        private double m_RotateX = 0;
        private double m_RotateY = 0;
        private double m_RotateZ = 0;

        /// <summary>
        /// Raised by the Start and End setters and never cleared in this class. After the first
        /// change, every GetVertices or GetVbo call recomputes the angles.
        /// </summary>
        private bool m_StartChanged = false;
        private bool m_EndChanged = false;

        /// <summary>
        /// Number of segments around the circumference; each segment becomes one quad of the wall.
        /// </summary>
        private int m_N = 24;

        /// <summary>
        /// Leaves all angles at 0 without calling CalcRotateAngle. Setting Start or End afterwards
        /// raises the flags that make the wall methods compute them.
        /// </summary>
        public PipeGLX()
        {
        }

        /// <summary>
        /// The rotation angles are computed here from start and end; n sets the segment count.
        /// </summary>
        public PipeGLX(Point3D start, Point3D end, float diameter, bool closeStart = false, bool closeEnd = false, 
            int n = 24)
        {
            m_Start = start;
            m_End = end;
            m_Diameter = diameter;
            m_CloseStart = closeStart;
            m_CloseEnd = closeEnd;
            m_N = n;

            CalcRotateAngle();
        }

        /// <summary>
        /// Same as the other constructor but also sets the colour, which only the end caps use.
        /// </summary>
        public PipeGLX(Point3D start, Point3D end, float diameter, Color color, bool closeStart = false, bool closeEnd = false,
            int segments = 24)
        {
            m_Start = start;
            m_End = end;
            m_Diameter = diameter;
            m_Color = color;
            m_CloseStart = closeStart;
            m_CloseEnd = closeEnd;
            m_N = segments;

            CalcRotateAngle();
        }

        public Point3D Start
        {
            get { return m_Start; }
            set { m_Start = value; m_StartChanged = true; }
        }

        public Point3D End
        {
            get { return m_End; }
            set { m_End = value; m_EndChanged = true; }
        }

        public float Sx
        {
            get { return m_Start.X; }
        }

        public float Sy
        {
            get { return m_Start.Y; }
        }

        public float Sz
        {
            get { return m_Start.Z; }
        }

        public float Ex
        {
            get { return m_End.X; }
        }

        public float Ey
        {
            get { return m_End.Y; }
        }

        public float Ez
        {
            get { return m_End.Z; }
        }

        public float Diameter
        {
            get { return m_Diameter; }
            set { m_Diameter = value; }
        }

        public float R
        {
            get { return m_Diameter/2; }
        }

        public Color Color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }

        public bool CloseStart
        {
            get { return m_CloseStart; }
            set { m_CloseStart = value; }
        }

        public bool CloseEnd
        {
            get { return m_CloseEnd; }
            set { m_CloseEnd = value; }
        }

        /// <summary>
        /// Derives the angles from dir = End − Start. A pipe that is not horizontal is tilted about
        /// X when dirX is 0 and about Y otherwise, by atan(√(dirX²+dirY²)/dirZ) with the sign
        /// chosen from dirY or dirX. A horizontal pipe gets a fixed 90 or −90. RotateZ is then
        /// −atan(dirY/dirX), or 0 when dirX is 0. Every branch assigns all three angles, so no
        /// value from an earlier call survives.
        /// </summary>
        private void CalcRotateAngle()
        {
            float dirX = m_End.X - m_Start.X;
            float dirY = m_End.Y - m_Start.Y;
            float dirZ = m_End.Z - m_Start.Z;

            if (dirZ != 0)
            {
                if (dirX == 0)
                {
                    // Example: dir (0, 3, 4) gives atan(3/4) ≈ 36.87, so RotateX = 36.87 and
                    // RotateY = 0, and a negative dirY flips the sign. A vertical dir (0, 0, 5)
                    // gives atan(0), so both angles stay 0.
                    if (dirY > 0)
                        m_RotateX = 180*Math.Atan(Math.Sqrt(dirX*dirX + dirY*dirY)/dirZ)/Math.PI;
                    else
                        m_RotateX = -180*Math.Atan(Math.Sqrt(dirX*dirX + dirY*dirY)/dirZ)/Math.PI;

                    m_RotateY = 0;
                }
                else
                {
                    m_RotateX = 0;

                    // Example: dir (3, 0, 4) gives RotateY = −36.87, and below, RotateZ =
                    // −atan(0/3) = 0.
                    if (dirX > 0)
                        m_RotateY = -180*Math.Atan(Math.Sqrt(dirX*dirX + dirY*dirY)/dirZ)/Math.PI;
                    else
                        m_RotateY = 180*Math.Atan(Math.Sqrt(dirX*dirX + dirY*dirY)/dirZ)/Math.PI;
                }
            }
            else
            {
                // Horizontal pipe: a direction with both X and Y nonzero, or along X only, gets
                // RotateY −90, while one along Y only gets RotateX 90. A zero direction also takes
                // the dirX == 0 branch.
                if (dirX != 0 && dirY != 0)
                {
                    m_RotateX = 0;
                    m_RotateY = -90;
                }
                else
                {
                    if (dirX == 0)
                    {
                        m_RotateX = 90;
                        m_RotateY = 0;
                    }
                    else if (dirY == 0)
                    {
                        m_RotateX = 0;
                        m_RotateY = -90;
                    }
                }
            }

            // Example: horizontal dir (3, 4, 0) gets RotateY −90 above and RotateZ = −atan(4/3) ≈
            // −53.13 here.
            if (dirX != 0)
            {
                m_RotateZ = -180*Math.Atan(dirY/dirX)/Math.PI;
            }
            else
            {
                m_RotateZ = 0;
            }
        }

        /// <summary>
        /// Returns X, Y, Z for four vertices per wall quad, with no normals. The loop runs m_N + 1
        /// times, and the last quad starts at 360 degrees, so it covers the same arc as the first.
        /// For m_N = 24 that gives 25 quads, 100 vertices and 300 floats.
        /// </summary>
        public List<float> GetVertices()
        {
            List<float> vertices = new List<float>();

            if (m_StartChanged || m_EndChanged)
                CalcRotateAngle();

            double r = m_Diameter / 2;
            Line3D line = new Line3D(m_Start, m_End);
            float length = line.GetLength();
            Point3D center;
            // The local cylinder starts at Z = 0, so it is anchored at the lower of the two ends.
            // When both ends share a Z, the anchor is Line3D's Left2D point instead.
            if (m_Start.Z == m_End.Z)
                center = line.Left2D;
            else if (m_Start.Z < m_End.Z)
                center = m_Start;
            else
                center = m_End;

            Point3D[] pts = new Point3D[4];

            for (int i = 0; i <= m_N; i++)
            {
                // Start and end degrees of segment i; with m_N = 24 each segment spans 15, so i =
                // 2 covers 30 to 45.
                double ang1 = (360.0 / m_N) * i;
                double rad1 = (Math.PI * ang1) / 180.0;
                double sinA1 = Math.Sin(rad1);
                double cosA1 = Math.Cos(rad1);
                
                double ang2 = (360.0 / m_N) * (i + 1);
                double rad2 = (Math.PI * ang2) / 180.0;
                double sinA2 = Math.Sin(rad2);
                double cosA2 = Math.Cos(rad2);

                // Local corners: top at angle 1, bottom at angle 1, bottom at angle 2, top at
                // angle 2, with the top at Z = length.
                pts[0] = new Point3D((float)(r * cosA1), (float)(r * sinA1), length, false);
                pts[1] = new Point3D((float)(r * cosA1), (float)(r * sinA1), 0.0f, false);
                pts[2] = new Point3D((float)(r * cosA2), (float)(r * sinA2), 0.0f, false);
                pts[3] = new Point3D((float)(r * cosA2), (float)(r * sinA2), length, false);

                // Rotations are applied about X, then Y, then Z, and the order matters because
                // rotations do not commute. A zero angle is skipped.
                if (m_RotateX != 0)
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = ThreeD.RotateX(pts[j], m_RotateX);
                    }
                }

                if (m_RotateY != 0)
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = ThreeD.RotateY(pts[j], m_RotateY);
                    }
                }

                if (m_RotateZ != 0)
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = ThreeD.RotateZ(pts[j], m_RotateZ);
                    }
                }

                // The shift to the anchor point is skipped when the anchor equals Point3D.Empty.
                if (!center.Equals(Point3D.Empty))
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = new Point3D(center.X + pts[j].X, center.Y + pts[j].Y, center.Z + pts[j].Z, false);
                    }
                }

                for (int j = 0; j < pts.Length; j++)
                {
                    vertices.Add(pts[j].X);
                    vertices.Add(pts[j].Y);
                    vertices.Add(pts[j].Z);
                }

            }

            return vertices;
        }

        /// <summary>
        /// Each cap is a CircleGLX disc with the pipe's diameter and colour, the current angles and
        /// a fixed 24 segments regardless of m_N. The angles are not recomputed here, so after
        /// changing Start or End, call GetVertices or GetVbo first or the caps keep the old
        /// orientation.
        /// </summary>
        public List<float> GetEndVertices()
        {
            List<float> vertices = new List<float>();

            if (m_CloseStart)
            {
                // A distance of −0.05 moves the cap toward the other end. For example, Start
                // (0,0,0) and End (0,0,10) put the start cap at (0,0,0.05) and the end cap at
                // (0,0,9.95).
                Point3D offsetStart = OffsetAlongAxis(m_Start, m_End, -0.05f);
                CircleGLX circleStart = new CircleGLX(offsetStart, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ,
                    false, 24);
                vertices.AddRange(circleStart.GetVertices());
            }

            if (m_CloseEnd)
            {
                Point3D offsetEnd = OffsetAlongAxis(m_End, m_Start, -0.05f);
                CircleGLX circleEnd = new CircleGLX(offsetEnd, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, 
                    true, 24);
                vertices.AddRange(circleEnd.GetVertices());
            }

            return vertices;
        }

        /// <summary>
        /// Builds the same wall as GetVertices but with exactly m_N quads and six floats per
        /// vertex, position then normal. For m_N = 24 that gives 96 vertices and 576 floats.
        /// </summary>
        public List<float> GetVbo()
        {
            List<float> vertices = new List<float>();

            if (m_StartChanged || m_EndChanged)
                CalcRotateAngle();

            double r = m_Diameter / 2;
            Line3D line = new Line3D(m_Start, m_End);
            float length = line.GetLength();
            Point3D center;
            if (m_Start.Z == m_End.Z)
                center = line.Left2D;
            else if (m_Start.Z < m_End.Z)
                center = m_Start;
            else
                center = m_End;

            Point3D[] pts = new Point3D[4];

            for (int i = 0; i < m_N; i++)
            {
                double ang1 = (360.0 / m_N) * i;
                double rad1 = (Math.PI * ang1) / 180.0;
                double sinA1 = Math.Sin(rad1);
                double cosA1 = Math.Cos(rad1);

                double ang2 = (360.0 / m_N) * (i + 1);
                double rad2 = (Math.PI * ang2) / 180.0;
                double sinA2 = Math.Sin(rad2);
                double cosA2 = Math.Cos(rad2);

                pts[0] = new Point3D((float)(r * cosA1), (float)(r * sinA1), length, false);
                pts[1] = new Point3D((float)(r * cosA1), (float)(r * sinA1), 0.0f, false);
                pts[2] = new Point3D((float)(r * cosA2), (float)(r * sinA2), 0.0f, false);
                pts[3] = new Point3D((float)(r * cosA2), (float)(r * sinA2), length, false);

                if (m_RotateX != 0)
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = ThreeD.RotateX(pts[j], m_RotateX);
                    }
                }

                if (m_RotateY != 0)
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = ThreeD.RotateY(pts[j], m_RotateY);
                    }
                }

                if (m_RotateZ != 0)
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = ThreeD.RotateZ(pts[j], m_RotateZ);
                    }
                }

                if (!center.Equals(Point3D.Empty))
                {
                    for (int j = 0; j < pts.Length; j++)
                    {
                        pts[j] = new Point3D(center.X + pts[j].X, center.Y + pts[j].Y, center.Z + pts[j].Z, false);
                    }
                }

                // The normal is taken after rotation and translation and is shared by all four
                // corners, so each segment is shaded flat.
                var n = OpenGLX.GetNormal(pts);

                for (int j = 0; j < pts.Length; j++)
                {
                    vertices.Add(pts[j].X);
                    vertices.Add(pts[j].Y);
                    vertices.Add(pts[j].Z);
                    vertices.Add(n.X);
                    vertices.Add(n.Y);
                    vertices.Add(n.Z);
                }
            }

            return vertices;
        }

        /// <summary>
        /// Builds the same caps as GetEndVertices, taking each CircleGLX's GetVbo output instead of
        /// GetVertices.
        /// </summary>
        public List<float> GetEndVbo()
        {
            List<float> vertices = new List<float>();

            if (m_CloseStart)
            {
                Point3D offsetStart = OffsetAlongAxis(m_Start, m_End, -0.05f);
                CircleGLX circleStart = new CircleGLX(offsetStart, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ,
                    false, 24);
                vertices.AddRange(circleStart.GetVbo());
            }

            if (m_CloseEnd)
            {
                Point3D offsetEnd = OffsetAlongAxis(m_End, m_Start, -0.05f);
                CircleGLX circleEnd = new CircleGLX(offsetEnd, m_Diameter, m_Color, m_RotateX, m_RotateY, m_RotateZ, 
                    true, 24);
                vertices.AddRange(circleEnd.GetVbo());
            }

            return vertices;
        }

        /// <summary>
        /// Moves point by distance along the unit vector that runs from 'from' toward point, so a
        /// negative distance moves it toward from.
        /// </summary>
        private Point3D OffsetAlongAxis(Point3D point, Point3D from, float distance)
        {
            float dx = point.X - from.X;
            float dy = point.Y - from.Y;
            float dz = point.Z - from.Z;

            float len = (float)Math.Sqrt(dx*dx + dy*dy + dz*dz);
            // Points closer than 1e-6 give no usable direction, so point is returned unchanged
            // instead of dividing by a near-zero length.
            if (len < 1e-6f) return point;

            float nx = dx/len;
            float ny = dy/len;
            float nz = dz/len;

            return new Point3D(
                point.X + nx*distance,
                point.Y + ny*distance,
                point.Z + nz*distance,
                false);
        }
    }
}
