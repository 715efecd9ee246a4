/*
 * Generates a bent tube: part of a torus whose centreline lies Radius from Center and whose tube
 * radius is Diameter/2, covering the arc from StartAngle to EndAngle in degrees. GetVertices and
 * GetVbo follow the same steps. They normalise the angles, split the arc into equal segments of
 * about 360/Nt degrees, and build each quad around the local Z axis from sweep angle 0. Each quad
 * is then turned to StartAngle, tilted by the rotation angles and shifted to Center. When only
 * RotateZ is nonzero, both methods add it to StartAngle and EndAngle and store the result, so
 * every call moves the stored angles again, and calling both methods shifts them twice.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using OpenTK.Mathematics;

namespace SYRALIO
{
    public class TaurusGLX
    {
        private Point3D m_Center = Point3D.Null;
        /// <summary>
        /// Distance from Center to the centreline of the tube, the R of the torus formula.
        /// </summary>
        private float m_Radius = 0.0f;
        /// <summary>
        /// Tube diameter; half of it is the r of the torus formula.
        /// </summary>
        private float m_Diameter = 0.0f;
        private float m_RotateX = 0;
        private float m_RotateY = 0;
        private float m_RotateZ = 0;
        private float m_StartAngle = 0;
        private float m_EndAngle = 0;
        private Color m_Color = Color.Black;
        private bool m_CloseStart = false;
        private bool m_CloseEnd = false;

        /// <summary>
        /// Nt sets the segment size along the sweep at 360/Nt degrees, and Np sets the number of
        /// segments around the tube.
        /// </summary>
        private int m_Nt = 24;
        private int m_Np = 24;

        public TaurusGLX()
        {
        }

        public TaurusGLX(Point3D center, float radius, float diameter, Color color, float rotateX, float rotateY, 
            float rotateZ, float startAngle, float endAngle, bool closeStart = false, bool closeEnd = false,
            int nt = 24, int np = 24)
        {
            m_Center = center;
            m_Radius = radius;
            m_Diameter = diameter;
            m_Color = color;
            m_RotateX = rotateX;
            m_RotateY = rotateY;
            m_RotateZ = rotateZ;
            m_StartAngle = startAngle;
            m_EndAngle = endAngle;
            m_CloseStart = closeStart;
            m_CloseEnd = closeEnd;

            m_Nt = nt;
            m_Np = np;
        }

        public Point3D Center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public float Cx
        {
            get { return m_Center.X; }
        }

        public float Cy
        {
            get { return m_Center.Y; }
        }

        public float Cz
        {
            get { return m_Center.Z; }
        }

        public float Radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        public float Diameter
        {
            get { return m_Diameter; }
            set { m_Diameter = value; }
        }

        public float R
        {
            get { return m_Diameter / 2; }
        }

        public float RotateX
        {
            get { return m_RotateX; }
            set { m_RotateX = value; }
        }

        public float RotateY
        {
            get { return m_RotateY; }
            set { m_RotateY = value; }
        }

        public float RotateZ
        {
            get { return m_RotateZ; }
            set { m_RotateZ = value; }
        }

        public float StartAngle
        {
            get { return m_StartAngle; }
            set { m_StartAngle = value; }
        }

        public float EndAngle
        {
            get { return m_EndAngle; }
            set { m_EndAngle = value; }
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

        public int Nt
        {
            get { return m_Nt; }
            set { m_Nt = value; }
        }

        public int Np
        {
            get { return m_Np; }
            set { m_Np = value; }
        }

        /// <summary>
        /// Returns X, Y, Z for four vertices per quad, nNum × Np quads in all. A 90 degree arc with
        /// Nt and Np of 24 gives 144 quads and 1728 floats.
        /// </summary>
        public List<float> GetVertices()
        {
            List<float> vertices = new List<float>();

            // A lone Z rotation is folded into the arc angles, because the quads are later turned
            // by −StartAngle, which then carries the shift. Example: start 0, end 90 and RotateZ
            // −90 give start 270 and end 0.
            if (m_RotateX == 0 && m_RotateY == 0 && m_RotateZ != 0)
            {
                m_StartAngle += m_RotateZ;
                m_EndAngle += m_RotateZ;
                if (m_StartAngle < 0)
                    m_StartAngle += 360;
                if (m_EndAngle < 0)
                    m_EndAngle += 360;
            }

            // A sweep starting at 0 and spanning more than 180 degrees but less than a full turn
            // is treated as starting at 360, so that the wrap below yields the span measured the other way.
            if (m_StartAngle == 0)
            {
                // Example: start 0 and end 270 set start to 360; below, dAngle = 270 − 360 = −90,
                // and adding 360 gives 270.
                if (Math.Abs(m_EndAngle - m_StartAngle) > 180 && m_EndAngle < 360)
                    m_StartAngle = 360;
            }
            else if (m_EndAngle == 0)
            {
                // Example: start 270 and end 0 set end to 360, so dAngle is 90 without wrapping.
                if (Math.Abs(m_EndAngle - m_StartAngle) > 180)
                    m_EndAngle = 360;
            }

            // The arc is cut into nNum equal segments, the largest count whose size is still at
            // least 360/Nt. For example, Nt 24 and a 100 degree arc give 6 segments of 16.67
            // degrees. A zero arc still gets one segment, of size 0.
            float step = 360.0f / m_Nt;
            float dAngle = m_EndAngle - m_StartAngle;
            // A negative span wraps, e.g. start 300 and end 30 give −270 + 360 = 90.
            if (dAngle < 0) dAngle += 360;
            int nNum = (int)(dAngle / step);
            if (nNum == 0) nNum = 1;
            step = dAngle / nNum;

            float thetaStep = (float)(Math.PI * step / 180.0);
            float alphaStep = 360.0f / m_Np;
            float alphaStepRad = (float)(Math.PI * alphaStep / 180.0);

            float R = m_Radius;
            float r = m_Diameter / 2;

            Point3D[] pts = new Point3D[4];

            for (int i = 0; i < nNum; i++)
            {
                // Sweep angles are measured from 0 in the local frame; the arc is moved to
                // StartAngle afterwards by rotation.
                float theta = i * thetaStep;
                float sinT = (float)(Math.Sin(theta));
                float cosT = (float)(Math.Cos(theta));
                float theta1 = (i + 1) * thetaStep;
                float sinT1 = (float)(Math.Sin(theta1));
                float cosT1 = (float)(Math.Cos(theta1));

                for (int j = 0; j < m_Np; j++)
                {
                    float alpha = j * alphaStepRad;
                    float sinA = (float)(Math.Sin(alpha));
                    float cosA = (float)(Math.Cos(alpha));
                    float alpha1 = (j + 1) * alphaStepRad;
                    float sinA1 = (float)(Math.Sin(alpha1));
                    float cosA1 = (float)(Math.Cos(alpha1));
                    
                    // Torus point ((R + r·cos α)·cos θ, (R + r·cos α)·sin θ, r·sin α), with the
                    // quad listed as (α1, θ), (α, θ), (α, θ1), (α1, θ1).
                    pts[0] = new Point3D((R + r * cosA1) * cosT, (R + r * cosA1) * sinT, r * sinA1, false);
                    pts[1] = new Point3D((R + r * cosA) * cosT, (R + r * cosA) * sinT, r * sinA, false);
                    pts[2] = new Point3D((R + r * cosA) * cosT1, (R + r * cosA) * sinT1, r * sinA, false);
                    pts[3] = new Point3D((R + r * cosA1) * cosT1, (R + r * cosA1) * sinT1, r * sinA1, false);

                    // The arc is turned about Z by −StartAngle, the same negative sign used for
                    // RotateZ below, and then tilted by RotateX and RotateY.
                    if (m_StartAngle != 0)
                        pts = ThreeD.RotateZ(pts, -m_StartAngle);
                    if (m_RotateX != 0)
                        pts = ThreeD.RotateX(pts, m_RotateX);
                    if (m_RotateY != 0)
                        pts = ThreeD.RotateY(pts, m_RotateY);
                    // A lone RotateZ was already folded into StartAngle, so here it is applied
                    // only alongside an X or Y rotation, and after them.
                    if (m_RotateZ != 0)
                    {
                        if (m_RotateX != 0 || m_RotateY != 0) 
                            pts = ThreeD.RotateZ(pts, -m_RotateZ);
                    }

                    // The shift to Center comes after every rotation, so all rotations act about
                    // Center.
                    for (int k = 0; k < pts.Length; k++)
                    {
                        pts[k] = new Point3D(pts[k].X + m_Center.X, pts[k].Y + m_Center.Y, pts[k].Z + m_Center.Z, false);

                        vertices.Add(pts[k].X);
                        vertices.Add(pts[k].Y);
                        vertices.Add(pts[k].Z);
                    }
                }
            }

            return vertices;
        }

        /// <summary>
        /// Builds the same quads as GetVertices, with each vertex followed by its quad's normal. Nt
        /// 24, Np 24 and a 90 degree arc give 144 quads, 576 vertices and 3456 floats.
        /// </summary>
        public List<float> GetVbo()
        {
            List<float> vertices = new List<float>();

            if (m_RotateX == 0 && m_RotateY == 0 && m_RotateZ != 0)
            {
                m_StartAngle += m_RotateZ;
                m_EndAngle += m_RotateZ;
                if (m_StartAngle < 0)
                    m_StartAngle += 360;
                if (m_EndAngle < 0)
                    m_EndAngle += 360;
            }

            if (m_StartAngle == 0)
            {
                if (Math.Abs(m_EndAngle - m_StartAngle) > 180 && m_EndAngle < 360)
                    m_StartAngle = 360;
            }
            else if (m_EndAngle == 0)
            {
                if (Math.Abs(m_EndAngle - m_StartAngle) > 180)
                    m_EndAngle = 360;
            }

            float step = 360.0f / m_Nt;
            float dAngle = m_EndAngle - m_StartAngle;
            if (dAngle < 0) dAngle += 360;
            int nNum = (int)(dAngle / step);
            if (nNum == 0) nNum = 1;
            step = dAngle / nNum;

            float thetaStep = (float)(Math.PI * step / 180.0);
            float alphaStep = 360.0f / m_Np;
            float alphaStepRad = (float)(Math.PI * alphaStep / 180.0);

            float R = m_Radius;
            float r = m_Diameter / 2;

            Point3D[] pts = new Point3D[4];

            for (int i = 0; i < nNum; i++)
            {
                float theta = i * thetaStep;
                float sinT = (float)(Math.Sin(theta));
                float cosT = (float)(Math.Cos(theta));
                float theta1 = (i + 1) * thetaStep;
                float sinT1 = (float)(Math.Sin(theta1));
                float cosT1 = (float)(Math.Cos(theta1));

                for (int j = 0; j < m_Np; j++)
                {
                    float alpha = j * alphaStepRad;
                    float sinA = (float)(Math.Sin(alpha));
                    float cosA = (float)(Math.Cos(alpha));
                    float alpha1 = (j + 1) * alphaStepRad;
                    float sinA1 = (float)(Math.Sin(alpha1));
                    float cosA1 = (float)(Math.Cos(alpha1));
                    
                    pts[0] = new Point3D((R + r * cosA1) * cosT, (R + r * cosA1) * sinT, r * sinA1, false);
                    pts[1] = new Point3D((R + r * cosA) * cosT, (R + r * cosA) * sinT, r * sinA, false);
                    pts[2] = new Point3D((R + r * cosA) * cosT1, (R + r * cosA) * sinT1, r * sinA, false);
                    pts[3] = new Point3D((R + r * cosA1) * cosT1, (R + r * cosA1) * sinT1, r * sinA1, false);

                    if (m_StartAngle != 0)
                        pts = ThreeD.RotateZ(pts, -m_StartAngle);
                    if (m_RotateX != 0)
                        pts = ThreeD.RotateX(pts, m_RotateX);
                    if (m_RotateY != 0)
                        pts = ThreeD.RotateY(pts, m_RotateY);
                    if (m_RotateZ != 0)
                    {
                        if (m_RotateX != 0 || m_RotateY != 0) 
                            pts = ThreeD.RotateZ(pts, -m_RotateZ);
                    }
                    
                    // The normal is taken from the rotated quad before the shift to Center, which
                    // does not change the face's direction. All four corners share it.
                    var n = OpenGLX.GetNormal(pts);
                    
                    for (int k = 0; k < pts.Length; k++)
                    {
                        pts[k] = new Point3D(pts[k].X + m_Center.X, pts[k].Y + m_Center.Y, pts[k].Z + m_Center.Z, false);

                        vertices.Add(pts[k].X);
                        vertices.Add(pts[k].Y);
                        vertices.Add(pts[k].Z);
                        vertices.Add(n.X);
                        vertices.Add(n.Y);
                        vertices.Add(n.Z);
                    }
                }
            }
            
            return vertices;
        }

    }
}
