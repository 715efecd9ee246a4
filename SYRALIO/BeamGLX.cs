/*
 * Builds the corner points of a rectangular 3D beam and, if asked, of sloped strips or flat slabs
 * along its two long sides, then returns them as faces and as a flat float list for OpenGL
 * drawing. Each constructor lays out the top rectangle along +X from the start point, B wide and
 * centred on it. It then turns the rectangle about the start by the plan angle from start to end,
 * and stores the four corners at the start's Z. Every face getter rebuilds its corners from those
 * stored top points plus a depth, so plan geometry is fixed at construction while D and the side
 * heights are read on each access. GetVertices walks the face getters in a fixed order and appends
 * positions, adding a per-face normal to each vertex when asked.
 */
using OpenTK.Mathematics;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SYRALIO
{
    /// <summary>
    /// 3차원 입체 빔 클래스.
    /// </summary>
    public class BeamGLX
    {
        /// <summary>
        /// 클래스 이름.
        /// </summary>
        private string m_ClassName = "BeamGLX";
        /// <summary>
        /// 빔의 이름.
        /// </summary>
        private string m_Name = string.Empty;
        /// <summary>
        /// 빔의 유형.
        /// </summary>
        private string m_Type = string.Empty;
        /// <summary>
        /// 빔의 레이어.
        /// </summary>
        private string m_Layer = string.Empty;
        /// <summary>
        /// 빔의 꼬리표.
        /// </summary>
        private string m_Tag = string.Empty;
        /// <summary>
        /// 빔의 색상.
        /// </summary>
        private Color m_Color = Color.Black;
        /// <summary>
        /// 알파값.
        /// </summary>
        private byte m_Alpha = 255;
        /// <summary>
        /// 보이기 유무.
        /// </summary>
        private bool m_Visible = true;
        /// <summary>
        /// 사용 유무.
        /// </summary>
        private bool m_Enabled = true;

        /// <summary>
        /// 빔의 너비(B).
        /// </summary>
        private float m_B = 0;
        /// <summary>
        /// 빔의 높이(D).
        /// </summary>
        private float m_D = 0;
        /// <summary>
        /// 빔의 시점(중심선 기준).
        /// </summary>
        private Point3D m_Start = Point3D.Null;
        /// <summary>
        /// 빔의 종점(중심선 기준).
        /// </summary>
        private Point3D m_End = Point3D.Null;

        /// <summary>
        /// 좌측 헌치 사이즈(너비X,높이Y)
        /// </summary>
        private SizeF m_LeftHaunchSize = SizeF.Empty;
        /// <summary>
        /// 우측 헌치 사이즈(너비X,높이Y)
        /// </summary>
        private SizeF m_RightHaunchSize = SizeF.Empty;
        /// <summary>
        /// 좌측 헌치 레벨(Z)
        /// </summary>
        private float m_LeftHaunchLevel = 0;
        /// <summary>
        /// 우측 헌치 레벨(Z)
        /// </summary>
        private float m_RightHaunchLevel = 0;

        /// <summary>
        /// 좌측 베이스 사이즈(너비X,높이Y)
        /// </summary>
        private SizeF m_LeftBaseSize = SizeF.Empty;
        /// <summary>
        /// 우측 베이스 사이즈(너비X,높이Y)
        /// </summary>
        private SizeF m_RightBaseSize = SizeF.Empty;

        /// <summary>
        /// 빔의 꼭지점 정보.
        /// </summary>
        private Point3D[] m_Vertexes = null;
        /// <summary>
        /// 좌측 헌치 꼭지점 정보.
        /// </summary>
        private Point3D[] m_LeftHaunchVertexes = null;
        /// <summary>
        /// 우측 헌치 꼭지점 정보.
        /// </summary>
        private Point3D[] m_RightHaunchVertexes = null;

        /// <summary>
        /// 좌측 베이스의 꼭지점 정보.
        /// </summary>
        private Point3D[] m_LeftBaseVertexes = null;
        /// <summary>
        /// 우측 베이스의 꼭지점 정보.
        /// </summary>
        private Point3D[] m_RightBaseVertexes = null;

        /// <summary>
        /// 기본 생성자.
        /// </summary>
        public BeamGLX()
        {

        }

        /// <summary>
        /// 사이즈, 시점, 종점을 지정해서 3차원 입체 객체를 생성한다.
        /// </summary>
        /// <param name="size">지주의 사이트(W,H)</param>
        /// <param name="start">시점</param>
        /// <param name="end">종점</param>
        public BeamGLX(SizeF size, Point3D start, Point3D end)
        {
            m_B = size.Width;
            // D only sets the depth that the bottom and side getters subtract later; the top
            // layout below uses only B and the plan length.
            m_D = size.Height;
            m_Start = start;
            // Only these four fields are set here, so the strip and slab sizes keep SizeF.Empty
            // and GetVertices appends just the six beam faces.
            m_End = end;

            // 윗면 꼭지점 계산
            m_Vertexes = new Point3D[4];
            // Only X and Y go into the line, so the layout is done in plan: a start and end at
            // different Z still give a flat top, with all four corners taking start.Z below.
            Line2D line2D = new Line2D(new PointF(m_Start.X, m_Start.Y), new PointF(m_End.X, m_End.Y));
            // This value is the run along +X before rotation, so the rectangle reaches from the
            // start to this distance ahead of it.
            float length = line2D.GetLength();
            // The angle is handed to ThreeD.Rotate2D about the start point; a value of exactly 0
            // skips the rotation step.
            float radian = line2D.GetAngle();

            // Corners are laid out as if the beam ran along +X, B wide and centred on the start's
            // Y: with start (0,0), end (4,0) and B = 2 they are (0,1), (0,-1), (4,-1), (4,1).
            // Indexes 0 and 1 sit at the start, 2 and 3 at the far end, and 0 and 3 are on the +Y
            // side.
            PointF[] points = new PointF[4];
            points[0] = new PointF(m_Start.X, m_Start.Y + m_B / 2);
            points[1] = new PointF(m_Start.X, m_Start.Y - m_B / 2);
            points[2] = new PointF(m_Start.X + length, m_Start.Y - m_B / 2);
            points[3] = new PointF(m_Start.X + length, m_Start.Y + m_B / 2);

            // An exact zero test skips the rotation calls for a beam already laid along +X; any
            // other angle turns all four corners about the start by the same amount, so the
            // rectangle keeps its shape and its start edge stays centred on the start.
            if (radian != 0)
            {
                PointF pivot = new PointF(m_Start.X, m_Start.Y);
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = ThreeD.Rotate2D(points[i], pivot, radian);
                }
            }

            // Every stored corner takes start.Z; end.Z plays no part in the stored geometry, only
            // in Ez and Length.
            for (int i = 0; i < points.Length; i++)
            {
                m_Vertexes[i] = new Point3D(points[i].X, points[i].Y, start.Z, false);
            }
        }

        /// <summary>
        /// 사이즈, 시점, 종점, 좌측 헌치, 우측 헌치를 지정해서 3차원 입체 객체를 생성한다.
        /// </summary>
        /// <param name="size">지주의 사이트(W,H)</param>
        /// <param name="start">시점</param>
        /// <param name="end">종점</param>
        /// <param name="leftHaunchSize">좌측 헌치 사이즈(W,H)</param>
        /// <param name="rightHaunchSize">우측 헌치 사이즈(W,H)</param>
        /// <param name="leftHaunchLevel">좌측 헌치 태두리 Z 레벨</param>
        /// <param name="rightHaunchLevel">우측 헌치 태두리 Z 레벨</param>
        public BeamGLX(SizeF size, Point3D start, Point3D end, SizeF leftHaunchSize, SizeF rightHaunchSize, float leftHaunchLevel, float rightHaunchLevel)
        {
            // Apart from the side strips this repeats the plain constructor's top layout step for
            // step; the face getters assume that corner order, so the three constructors must keep
            // producing it.
            m_B = size.Width;
            m_D = size.Height;
            m_Start = start;
            m_End = end;
            m_LeftHaunchSize = leftHaunchSize;
            m_RightHaunchSize = rightHaunchSize;
            m_LeftHaunchLevel = leftHaunchLevel;
            m_RightHaunchLevel = rightHaunchLevel;

            // 윗면 꼭지점 계산
            m_Vertexes = new Point3D[4];

            // The strips are laid out in the same unrotated frame as the beam so that a single
            // rotation below moves beam and strips together.
            Line2D line2D = new Line2D(new PointF(m_Start.X, m_Start.Y), new PointF(m_End.X, m_End.Y));
            float length = line2D.GetLength();
            float radian = line2D.GetAngle();

            PointF[] points = new PointF[4];
            points[0] = new PointF(m_Start.X, m_Start.Y + m_B / 2);
            points[1] = new PointF(m_Start.X, m_Start.Y - m_B / 2);
            points[2] = new PointF(m_Start.X + length, m_Start.Y - m_B / 2);
            points[3] = new PointF(m_Start.X + length, m_Start.Y + m_B / 2);

            PointF[] leftTopPoints = null;
            // SizeF's != compares Width and Height, so a strip is built unless the size is exactly
            // (0,0); a width of 0 with a nonzero height still creates a strip of zero width.
            if (m_LeftHaunchSize != SizeF.Empty)
            {
                m_LeftHaunchVertexes = new Point3D[4];
                leftTopPoints = new PointF[4];
                // The left strip lies outside the beam on the unrotated +Y side: corners 0 and 1
                // form its inner edge along Y + B/2 from start to end, and corners 3 and 2 form
                // its outer edge a further Width out. With B = 2, length 4 and width 0.5 they are
                // (0,1), (4,1), (4,1.5), (0,1.5).
                leftTopPoints[0] = new PointF(m_Start.X, m_Start.Y + m_B / 2);
                leftTopPoints[1] = new PointF(m_Start.X + length, m_Start.Y + m_B / 2);
                leftTopPoints[2] = new PointF(m_Start.X + length, m_Start.Y + m_B / 2 + m_LeftHaunchSize.Width);
                leftTopPoints[3] = new PointF(m_Start.X, m_Start.Y + m_B / 2 + m_LeftHaunchSize.Width);
            }

            PointF[] rightTopPoints = null;
            if (m_RightHaunchSize != SizeF.Empty)
            {
                m_RightHaunchVertexes = new Point3D[4];
                rightTopPoints = new PointF[4];
                // The right strip mirrors it on the -Y side but in a different order: 0 is the
                // inner start, 1 the outer start, 2 the outer end and 3 the inner end, which is
                // why the right-strip getters pair 0 with 3 for the inner edge. With B = 2, length
                // 4 and width 0.5: (0,-1), (0,-1.5), (4,-1.5), (4,-1).
                rightTopPoints[0] = new PointF(m_Start.X, m_Start.Y - m_B / 2);
                rightTopPoints[1] = new PointF(m_Start.X, m_Start.Y - m_B / 2 - m_RightHaunchSize.Width);
                rightTopPoints[2] = new PointF(m_Start.X + length, m_Start.Y - m_B / 2 - m_RightHaunchSize.Width);
                rightTopPoints[3] = new PointF(m_Start.X + length, m_Start.Y - m_B / 2);
            }

            if (radian != 0)
            {
                PointF pivot = new PointF(m_Start.X, m_Start.Y);
                // One index walks all three arrays, which works only because each holds exactly
                // four corners; a strip that was not built is passed over by its null test.
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = ThreeD.Rotate2D(points[i], pivot, radian);
                    // Strips are turned about the beam's start point, not their own corners, so
                    // they stay attached to the beam's sides at any angle.
                    if (leftTopPoints != null) leftTopPoints[i] = ThreeD.Rotate2D(leftTopPoints[i], pivot, radian);
                    if (rightTopPoints != null) rightTopPoints[i] = ThreeD.Rotate2D(rightTopPoints[i], pivot, radian);
                }
            }

            for (int i = 0; i < points.Length; i++)
            {
                // The vertex array is tested here while the point array was tested above; both are
                // created in the same branch, so the two tests always agree.
                m_Vertexes[i] = new Point3D(points[i].X, points[i].Y, start.Z, false);
                // Strip corners take their own level instead of start.Z, so a strip's top edge can
                // sit above or below the beam top; for example a level of 9 under a beam top of
                // 10.
                if (m_LeftHaunchVertexes != null) m_LeftHaunchVertexes[i] = new Point3D(leftTopPoints[i].X, leftTopPoints[i].Y, leftHaunchLevel, false);
                if (m_RightHaunchVertexes != null) m_RightHaunchVertexes[i] = new Point3D(rightTopPoints[i].X, rightTopPoints[i].Y, rightHaunchLevel, false);
            }
        }

        /// <summary>
        /// 사이즈, 시점, 종점, 좌측 밑받침, 우측 밑받침, 밑받침 두께를 지정해서 3차원 입체 객체를 생성한다.
        /// </summary>
        /// <param name="size">지주의 사이트(W,H)</param>
        /// <param name="start">시점</param>
        /// <param name="end">종점</param>
        /// <param name="leftBaseSize">좌측 밑받침 사이즈(W,H)</param>
        /// <param name="rightBaseSize">우측 밑받침 사이즈(W,H)</param>
        /// <param name="baseThickness">밑받침 두께</param>
        public BeamGLX(SizeF size, Point3D start, Point3D end, SizeF leftBaseSize, SizeF rightBaseSize, float baseThickness)
        {
            // The layout matches the strip constructor, and the slabs sit in the same plan places
            // with the same corner orders (left outside Y + B/2, right outside Y - B/2); only
            // their Z is worked out differently.
            m_B = size.Width;
            m_D = size.Height;
            m_Start = start;
            m_End = end;
            m_LeftBaseSize = leftBaseSize;
            m_RightBaseSize = rightBaseSize;

            // 윗면 꼭지점 계산
            m_Vertexes = new Point3D[4];
            Line2D line2D = new Line2D(new PointF(m_Start.X, m_Start.Y), new PointF(m_End.X, m_End.Y));
            float length = line2D.GetLength();
            float radian = line2D.GetAngle();

            PointF[] points = new PointF[4];
            points[0] = new PointF(m_Start.X, m_Start.Y + m_B / 2);
            points[1] = new PointF(m_Start.X, m_Start.Y - m_B / 2);
            points[2] = new PointF(m_Start.X + length, m_Start.Y - m_B / 2);
            points[3] = new PointF(m_Start.X + length, m_Start.Y + m_B / 2);

            PointF[] leftTopPoints = null;
            // Same rule as the strips: only a size of exactly (0,0) leaves a slab out and its
            // vertex array null.
            if (m_LeftBaseSize != SizeF.Empty)
            {
                m_LeftBaseVertexes = new Point3D[4];
                leftTopPoints = new PointF[4];
                leftTopPoints[0] = new PointF(m_Start.X, m_Start.Y + m_B / 2);
                leftTopPoints[1] = new PointF(m_Start.X + length, m_Start.Y + m_B / 2);
                leftTopPoints[2] = new PointF(m_Start.X + length, m_Start.Y + m_B / 2 + m_LeftBaseSize.Width);
                leftTopPoints[3] = new PointF(m_Start.X, m_Start.Y + m_B / 2 + m_LeftBaseSize.Width);
            }

            PointF[] rightTopPoints = null;
            if (m_RightBaseSize != SizeF.Empty)
            {
                m_RightBaseVertexes = new Point3D[4];
                rightTopPoints = new PointF[4];
                rightTopPoints[0] = new PointF(m_Start.X, m_Start.Y - m_B / 2);
                rightTopPoints[1] = new PointF(m_Start.X, m_Start.Y - m_B / 2 - m_RightBaseSize.Width);
                rightTopPoints[2] = new PointF(m_Start.X + length, m_Start.Y - m_B / 2 - m_RightBaseSize.Width);
                rightTopPoints[3] = new PointF(m_Start.X + length, m_Start.Y - m_B / 2);
            }

            if (radian != 0)
            {
                PointF pivot = new PointF(m_Start.X, m_Start.Y);
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = ThreeD.Rotate2D(points[i], pivot, radian);
                    if (leftTopPoints != null) leftTopPoints[i] = ThreeD.Rotate2D(leftTopPoints[i], pivot, radian);
                    if (rightTopPoints != null) rightTopPoints[i] = ThreeD.Rotate2D(rightTopPoints[i], pivot, radian);
                }
            }

            // The slab top is the beam's underside, start.Z minus the depth, raised by
            // baseThickness: start.Z 10, depth 3 and thickness 0.5 give 7.5. baseThickness is used
            // only here and is not stored.
            float nextZ = m_Start.Z - size.Height + baseThickness;

            for (int i = 0; i < points.Length; i++)
            {
                m_Vertexes[i] = new Point3D(points[i].X, points[i].Y, start.Z, false);
                // Both slabs share this one Z; each slab's own Height is applied later by its
                // bottom and wall getters, so with a Height of 1 the example slab spans Z 7.5 down
                // to 6.5.
                if (m_LeftBaseVertexes != null) m_LeftBaseVertexes[i] = new Point3D(leftTopPoints[i].X, leftTopPoints[i].Y, nextZ, false);
                if (m_RightBaseVertexes != null) m_RightBaseVertexes[i] = new Point3D(rightTopPoints[i].X, rightTopPoints[i].Y, nextZ, false);
            }
        }

        /// <summary>
        /// 보의 이름을 가져오거나 설정한다.
        /// </summary>
        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        /// <summary>
        /// 보의 유형을 가져오거나 설정한다.
        /// </summary>
        public string Type
        {
            get
            {
                return m_Type;
            }
            set
            {
                m_Type = value;
            }
        }

        /// <summary>
        /// 보의 레이어을 가져오거나 설정한다.
        /// </summary>
        public string Layer
        {
            get
            {
                return m_Layer;
            }
            set
            {
                m_Layer = value;
            }
        }

        /// <summary>
        /// 보의 꼬리표를 가져오거나 설정한다.
        /// </summary>
        public string Tag
        {
            get
            {
                return m_Tag;
            }
            set
            {
                m_Tag = value;
            }
        }

        /// <summary>
        /// 보의 색상을 가져오거나 설정한다.
        /// </summary>
        public Color Color
        {
            get
            {
                return m_Color;
            }
            set
            {
                m_Color = value;
            }
        }

        /// <summary>
        /// 알파값을 가져오거나 설정한다.
        /// </summary>
        public byte Alpha
        {
            get
            {
                return m_Alpha;
            }
            set
            {
                m_Alpha = value;
            }
        }

        /// <summary>
        /// 보의 색상을 Color4 형태로 가져온다.
        /// </summary>
        public Color4 Color4
        {
            get
            {
                // OpenTK's byte overload of Color4 scales each channel by 1/255 into 0..1; alpha
                // comes from m_Alpha and the Color's own A is not read, so Color.Black with Alpha
                // 128 gives (0, 0, 0, about 0.502).
                return new Color4(m_Color.R, m_Color.G, m_Color.B, m_Alpha);
            }
        }

        /// <summary>
        /// 보의 보이기 유무를 가져오거나 설정한다.
        /// </summary>
        public bool Visible
        {
            get
            {
                return m_Visible;
            }
            set
            {
                m_Visible = value;
            }
        }

        /// <summary>
        /// 보의 사용 유무를 가져오거나 설정한다.
        /// </summary>
        public bool Enabled
        {
            get
            {
                return m_Enabled;
            }
            set
            {
                m_Enabled = value;
            }
        }

        /// <summary>
        /// 보의 사이즈(너비,높이)를 가져오거나 설정한다.
        /// </summary>
        public SizeF Size
        {
            get
            {
                return new SizeF(m_B, m_D);
            }
            set
            {
                // Only the fields change: the stored top corners keep the width given at
                // construction, while getters that subtract m_D see the new depth on their next
                // read.
                m_B = value.Width;
                m_D = value.Height;
            }
        }

        /// <summary>
        /// 보의 너브를 가져오거나 설정한다.
        /// </summary>
        public float B
        {
            get
            {
                return m_B;
            }
            set
            {
                // A new B does not move the stored corners, which were spread by the width given
                // at construction; only Size and B report it.
                m_B = value;
            }
        }

        /// <summary>
        /// 보의 높이를 가져오거나 설정한다.
        /// </summary>
        public float D
        {
            get
            {
                return m_D;
            }
            set
            {
                // BottomFace, the four named wall getters and SideFace read this on every call, so
                // a new depth moves the underside at once without rebuilding anything.
                m_D = value;
            }
        }

        /// <summary>
        /// 보의 시점(중심선 기준)를 가져오거나 설정한다.
        /// </summary>
        public Point3D Start
        {
            get
            {
                return m_Start;
            }
            set
            {
                // Only the field changes: the stored corners, and so every face and GetVertices,
                // stay where the constructor put them; Sx, Sy, Sz and Length do see the new value.
                m_Start = value;
            }
        }

        /// <summary>
        /// 보의 종점(중심선 기준)를 가져오거나 설정한다.
        /// </summary>
        public Point3D End
        {
            get
            {
                return m_End;
            }
            set
            {
                // As with Start, this moves Ex, Ey, Ez and Length but not the stored corners.
                m_End = value;
            }
        }

        /// <summary>
        /// 보의 시점X를 가져온다.
        /// </summary>
        public float Sx
        {
            get
            {
                return m_Start.X;
            }
        }

        /// <summary>
        /// 보의 시점Y를 가져온다.
        /// </summary>
        public float Sy
        {
            get
            {
                return m_Start.Y;
            }
        }

        /// <summary>
        /// 보의 시점Z를 가져온다.
        /// </summary>
        public float Sz
        {
            get
            {
                return m_Start.Z;
            }
        }

        /// <summary>
        /// 보의 종점X를 가져온다.
        /// </summary>
        public float Ex
        {
            get
            {
                return m_End.X;
            }
        }

        /// <summary>
        /// 보의 종점Y를 가져온다.
        /// </summary>
        public float Ey
        {
            get
            {
                return m_End.Y;
            }
        }

        /// <summary>
        /// 보의 종점Z를 가져온다.
        /// </summary>
        public float Ez
        {
            get
            {
                return m_End.Z;
            }
        }

        /// <summary>
        /// 보의 길이를 가져온다.
        /// </summary>
        public float Length
        {
            get
            {
                // Unlike the plan distance used to lay out the corners, this is the full 3D
                // distance: start (0,0,0) and end (3,4,12) give sqrt(9 + 16 + 144) = 13, while the
                // plan distance is 5.
                float dx = m_End.X - m_Start.X;
                float dy = m_End.Y - m_Start.Y;
                float dz = m_End.Z - m_Start.Z;
                float length = (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
                return length;
            }
        }

        /// <summary>
        /// 윗면의 꼭지점 좌표를 반환한다.
        /// <para>[0]: topBackLeft</para>
        /// <para>[1]: topBackRight</para>
        /// <para>[2]: topFrontRight</para>
        /// <para>[3]: topFrontLeft</para>
        /// </summary>
        public Point3D[] TopFace
        {
            get
            {
                // Returns the stored array itself, not a copy, so writing into it changes the beam
                // and every face derived from it; it is null after the parameterless constructor.
                return m_Vertexes;
            }
        }


        /// <summary>
        /// 아래면의 꼭지점 좌표를 반환한다.
        /// <para>[0]: bottomBackLeft</para>
        /// <para>[1]: bottomBackRight</para>
        /// <para>[2]: bottomFrontRight</para>
        /// <para>[3]: bottomFrontLeft</para>
        /// </summary>
        public Point3D[] BottomFace
        {
            get
            {
                // Lists the top corners in the order 0, 3, 2, 1, the reverse of TopFace's ring,
                // each lowered by m_D, so the underside winds the other way when viewed from
                // above. With start (0,0,10), B = 2 and D = 3 the first corner is (0, 1, 7).
                Point3D[] vertexes = new Point3D[4];
                vertexes[0] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z - m_D, false); // 0:bottomBackLeft
                vertexes[1] = new Point3D(m_Vertexes[3].X, m_Vertexes[3].Y, m_Vertexes[3].Z - m_D, false); // 3:bottomBackRight
                vertexes[2] = new Point3D(m_Vertexes[2].X, m_Vertexes[2].Y, m_Vertexes[2].Z - m_D, false); // 2:bottomFrontRight
                vertexes[3] = new Point3D(m_Vertexes[1].X, m_Vertexes[1].Y, m_Vertexes[1].Z - m_D, false); // 1:bottomFrontLeft

                return vertexes;
            }
        }

        /// <summary>
        /// 좌측의 꼭지점 좌표를 반환한다.
        /// <para>[0]: topBackLeft</para>
        /// <para>[1]: bottomBackLeft</para>
        /// <para>[2]: bottomFrontLeft</para>
        /// <para>[3]: topFrontLeft</para>
        /// </summary>
        public Point3D[] LeftFace
        {
            get
            {
                // Built from top corners 0 and 1, the two at the start point, so this quad closes
                // the beam's start end. Each of the four wall getters follows the order top i,
                // bottom i, bottom j, top j.
                Point3D[] vertexes = new Point3D[4];
                vertexes[0] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z, false); // 0:topBackLeft
                vertexes[1] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z - m_D, false); // 0:bottomBackLeft
                vertexes[2] = new Point3D(m_Vertexes[1].X, m_Vertexes[1].Y, m_Vertexes[1].Z - m_D, false); // 1:bottomFrontLeft
                vertexes[3] = new Point3D(m_Vertexes[1].X, m_Vertexes[1].Y, m_Vertexes[1].Z, false); // 1:topFrontLeft

                return vertexes;
            }
        }

        /// <summary>
        /// 정면의 꼭지점 좌표를 반환한다.
        /// <para>[0]: topFrontLeft</para>
        /// <para>[1]: bottomFrontLeft</para>
        /// <para>[2]: bottomFrontRight</para>
        /// <para>[3]: topFrontRight</para>
        /// </summary>
        public Point3D[] FrontFace
        {
            get
            {
                // Uses corners 1 and 2, the long edge on the unrotated -Y side running from start
                // to end.
                Point3D[] vertexes = new Point3D[4];
                vertexes[0] = new Point3D(m_Vertexes[1].X, m_Vertexes[1].Y, m_Vertexes[1].Z, false); // 1:topFrontLeft
                vertexes[1] = new Point3D(m_Vertexes[1].X, m_Vertexes[1].Y, m_Vertexes[1].Z - m_D, false); // 1:bottomFrontLeft
                vertexes[2] = new Point3D(m_Vertexes[2].X, m_Vertexes[2].Y, m_Vertexes[2].Z - m_D, false); // 2:bottomFrontRight
                vertexes[3] = new Point3D(m_Vertexes[2].X, m_Vertexes[2].Y, m_Vertexes[2].Z, false); // 2:topFrontRight

                return vertexes;
            }
        }

        /// <summary>
        /// 우측의 꼭지점 좌표를 반환한다.
        /// <para>[0]: topFrontRight</para>
        /// <para>[1]: bottomFrontRight</para>
        /// <para>[2]: bottomBackRight</para>
        /// <para>[3]: topBackRight</para>
        /// </summary>
        public Point3D[] RightFace
        {
            get
            {
                // Uses corners 2 and 3, both at the far end, so this quad closes the end of the
                // beam.
                Point3D[] vertexes = new Point3D[4];
                vertexes[0] = new Point3D(m_Vertexes[2].X, m_Vertexes[2].Y, m_Vertexes[2].Z, false); // 2:topFrontRight
                vertexes[1] = new Point3D(m_Vertexes[2].X, m_Vertexes[2].Y, m_Vertexes[2].Z - m_D, false); // 2:bottomFrontRight
                vertexes[2] = new Point3D(m_Vertexes[3].X, m_Vertexes[3].Y, m_Vertexes[3].Z - m_D, false); // 3:bottomBackRight
                vertexes[3] = new Point3D(m_Vertexes[3].X, m_Vertexes[3].Y, m_Vertexes[3].Z, false); // 3:topBackRight
                return vertexes;
            }
        }

        /// <summary>
        /// 후면의 꼭지점 좌표를 반환한다.
        /// <para>[0]: topBackRight</para>
        /// <para>[1]: bottomBackRight</para>
        /// <para>[2]: bottomBackLeft</para>
        /// <para>[3]: topBackLeft</para>
        /// </summary>
        public Point3D[] BackFace
        {
            get
            {
                // Uses corners 3 and 0, the long edge on the unrotated +Y side; with the three
                // getters above it goes once round the ring 0, 1, 2, 3, back to 0.
                Point3D[] vertexes = new Point3D[4];
                vertexes[0] = new Point3D(m_Vertexes[3].X, m_Vertexes[3].Y, m_Vertexes[3].Z, false); // 3:topBackRight
                vertexes[1] = new Point3D(m_Vertexes[3].X, m_Vertexes[3].Y, m_Vertexes[3].Z - m_D, false); // 3:bottomBackRight
                vertexes[2] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z - m_D, false); // 0:bottomBackLeft
                vertexes[3] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z, false); // 0:topBackLeft
                return vertexes;
            }
        }

        /// <summary>
        /// 측면의 꼭지점 좌표를 반환한다.
        /// <para>[0]: topSideLeft</para>
        /// <para>[1]: topSideRight</para>
        /// <para>[2]: bottomSideRight</para>
        /// <para>[3]: bottomSideLeft</para>
        /// </summary>
        public Point3D[][] SideFace
        {
            get
            {
                // One quad per top corner, four for the beam, each covering the wall from corner i
                // to the corner after it.
                Point3D[][] sideFaces = new Point3D[m_Vertexes.Length][];
                for (int i = 0; i < m_Vertexes.Length; i++)
                {
                    sideFaces[i] = new Point3D[4];
                }

                // 시계 방향 또는 반시계 방향 순서를 따르기 위해, 다른 점들은 다음 점과 연결
                for (int i = 0; i < m_Vertexes.Length; i++)
                {
                    // Each quad is ordered top i, top next, bottom next, bottom i, so quad 0
                    // covers the same wall as LeftFace, quad 1 FrontFace, quad 2 RightFace and
                    // quad 3 BackFace, but each quad runs round its wall in the opposite direction
                    // to the named getter.
                    sideFaces[i][0] = new Point3D(m_Vertexes[i].X, m_Vertexes[i].Y, m_Vertexes[i].Z, false);
                    // The last corner wraps to corner 0, closing the ring: with four corners, quad
                    // 3 joins corner 3 to corner 0.
                    if (i < m_Vertexes.Length - 1)
                    {
                        sideFaces[i][1] = new Point3D(m_Vertexes[i + 1].X, m_Vertexes[i + 1].Y, m_Vertexes[i + 1].Z, false);
                        sideFaces[i][2] = new Point3D(m_Vertexes[i + 1].X, m_Vertexes[i + 1].Y, m_Vertexes[i + 1].Z - m_D, false);
                    }
                    else
                    {
                        sideFaces[i][1] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z, false);
                        sideFaces[i][2] = new Point3D(m_Vertexes[0].X, m_Vertexes[0].Y, m_Vertexes[0].Z - m_D, false);
                    }
                    sideFaces[i][3] = new Point3D(m_Vertexes[i].X, m_Vertexes[i].Y, m_Vertexes[i].Z - m_D, false);
                }

                return sideFaces;
            }
        }

        /// <summary>
        /// 좌측 헌치 윗면의 꼭지점 좌표를 반환한다.
        /// <para>[0]: topBackLeft</para>
        /// <para>[1]: topBackRight</para>
        /// <para>[2]: topFrontRight</para>
        /// <para>[3]: topFrontLeft</para>
        /// </summary>
        public Point3D[] LeftHaunchTopFace
        {
            get
            {
                // Returns the stored left strip corners themselves, in the order inner start,
                // inner end, outer end, outer start; null unless the strip constructor built them.
                return m_LeftHaunchVertexes;
            }
        }

        /// <summary>
        /// 좌측 헌치 수직면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] LeftHaunchVerticalFace
        {
            get
            {
                // Null when there is no left strip, so callers must check before use; GetVertices
                // calls this only when the left strip size is not (0,0).
                if (m_LeftHaunchVertexes == null)
                    return null;

                Point3D[] vertexes = new Point3D[4];

                // Drops a wall from the inner edge, corners 0 and 1 along the beam side, down by
                // the strip Height from its level: a level of 9 and Height 1 give Z 9 at the top
                // and 8 at the bottom.
                vertexes[0] = new Point3D(m_LeftHaunchVertexes[0].X, m_LeftHaunchVertexes[0].Y, m_LeftHaunchLevel, false); // 0:topBackLeft
                vertexes[1] = new Point3D(m_LeftHaunchVertexes[0].X, m_LeftHaunchVertexes[0].Y, m_LeftHaunchLevel - m_LeftHaunchSize.Height, false); // 0:bottomBackLeft
                vertexes[2] = new Point3D(m_LeftHaunchVertexes[1].X, m_LeftHaunchVertexes[1].Y, m_LeftHaunchLevel - m_LeftHaunchSize.Height, false); // 1:bottomBackRight
                vertexes[3] = new Point3D(m_LeftHaunchVertexes[1].X, m_LeftHaunchVertexes[1].Y, m_LeftHaunchLevel, false); // 1:topBackRight

                return vertexes;
            }
        }

        /// <summary>
        /// 좌측 헌치 경사면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] LeftHaunchInclinedFace
        {
            get
            {
                if (m_LeftHaunchVertexes == null)
                    return null;

                Point3D[] vertexes = new Point3D[4];

                // Joins the bottom of the inner edge (corners 0 and 1, one Height below the level)
                // to the top of the outer edge (corners 3 and 2, at the level), giving the sloped
                // surface; with width 0.5 and Height 1 it falls 1 over 0.5 across.
                vertexes[0] = new Point3D(m_LeftHaunchVertexes[0].X, m_LeftHaunchVertexes[0].Y, m_LeftHaunchLevel - m_LeftHaunchSize.Height, false); // 0:bottomBackLeft
                vertexes[1] = new Point3D(m_LeftHaunchVertexes[3].X, m_LeftHaunchVertexes[3].Y, m_LeftHaunchLevel, false); // 3:topFrontLeft
                vertexes[2] = new Point3D(m_LeftHaunchVertexes[2].X, m_LeftHaunchVertexes[2].Y, m_LeftHaunchLevel, false); // 2:topFrontRight
                vertexes[3] = new Point3D(m_LeftHaunchVertexes[1].X, m_LeftHaunchVertexes[1].Y, m_LeftHaunchLevel - m_LeftHaunchSize.Height, false); // 1:bottomBackRight

                return vertexes;
            }
        }

        /// <summary>
        /// 좌측 헌치 시점면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] LeftHaunchStartFace
        {
            get
            {
                if (m_LeftHaunchVertexes == null)
                    return null;

                // Triangle closing the wedge at the start: inner top, outer top and inner bottom,
                // the three points the vertical and sloped faces meet at that end.
                Point3D[] vertexes = new Point3D[3];

                vertexes[0] = new Point3D(m_LeftHaunchVertexes[0].X, m_LeftHaunchVertexes[0].Y, m_LeftHaunchLevel, false); // 0:topBackLeft
                vertexes[1] = new Point3D(m_LeftHaunchVertexes[3].X, m_LeftHaunchVertexes[3].Y, m_LeftHaunchLevel, false); // 3:topFrontLeft
                vertexes[2] = new Point3D(m_LeftHaunchVertexes[0].X, m_LeftHaunchVertexes[0].Y, m_LeftHaunchLevel - m_LeftHaunchSize.Height, false); // 0:bottomBackLeft

                return vertexes;
            }
        }

        /// <summary>
        /// 좌측 헌치 종점면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] LeftHaunchEndFace
        {
            get
            {
                if (m_LeftHaunchVertexes == null)
                    return null;

                // Same triangle at the far end, from corners 1 (inner) and 2 (outer).
                Point3D[] vertexes = new Point3D[3];

                vertexes[0] = new Point3D(m_LeftHaunchVertexes[1].X, m_LeftHaunchVertexes[1].Y, m_LeftHaunchLevel, false); // 1:topBackRight
                vertexes[1] = new Point3D(m_LeftHaunchVertexes[1].X, m_LeftHaunchVertexes[1].Y, m_LeftHaunchLevel - m_LeftHaunchSize.Height, false); // 1:bottomBackRight
                vertexes[2] = new Point3D(m_LeftHaunchVertexes[2].X, m_LeftHaunchVertexes[2].Y, m_LeftHaunchLevel, false); // 2:topFrontRight

                return vertexes;
            }
        }

        /// <summary>
        /// 우측 헌치 윗면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] RightHaunchTopFace
        {
            get
            {
                // Returns the stored right strip corners themselves, in the order inner start,
                // outer start, outer end, inner end; null unless built.
                return m_RightHaunchVertexes;
            }
        }

        /// <summary>
        /// 우측 헌치 수직면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] RightHaunchVerticalFace
        {
            get
            {
                if (m_RightHaunchVertexes == null)
                    return null;

                Point3D[] vertexes = new Point3D[4];

                // With the right strip's corner order the inner edge is corners 0 and 3, so this
                // wall runs along the beam's -Y side from its level down by the strip Height.
                vertexes[0] = new Point3D(m_RightHaunchVertexes[0].X, m_RightHaunchVertexes[0].Y, m_RightHaunchLevel, false); // 0:topFrontLeft
                vertexes[1] = new Point3D(m_RightHaunchVertexes[3].X, m_RightHaunchVertexes[3].Y, m_RightHaunchLevel, false); // 3:topFrontRight
                vertexes[2] = new Point3D(m_RightHaunchVertexes[3].X, m_RightHaunchVertexes[3].Y, m_RightHaunchLevel - m_RightHaunchSize.Height, false); // 3:bottomFrontRight
                vertexes[3] = new Point3D(m_RightHaunchVertexes[0].X, m_RightHaunchVertexes[0].Y, m_RightHaunchLevel - m_RightHaunchSize.Height, false); // 0:bottomFrontLeft

                return vertexes;
            }
        }

        /// <summary>
        /// 우측 헌치 경사면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] RightHaunchInclinedFace
        {
            get
            {
                if (m_RightHaunchVertexes == null)
                    return null;

                Point3D[] vertexes = new Point3D[4];

                // Rises from the bottom of the inner edge (corners 0 and 3) to the top of the
                // outer edge (corners 2 and 1), the sloped surface of the right wedge.
                vertexes[0] = new Point3D(m_RightHaunchVertexes[0].X, m_RightHaunchVertexes[0].Y, m_RightHaunchLevel - m_RightHaunchSize.Height, false); // 0:bottomFrontLeft
                vertexes[1] = new Point3D(m_RightHaunchVertexes[3].X, m_RightHaunchVertexes[3].Y, m_RightHaunchLevel - m_RightHaunchSize.Height, false); // 3:bottomFrontRight
                vertexes[2] = new Point3D(m_RightHaunchVertexes[2].X, m_RightHaunchVertexes[2].Y, m_RightHaunchLevel, false); // 2:topFrontRight
                vertexes[3] = new Point3D(m_RightHaunchVertexes[1].X, m_RightHaunchVertexes[1].Y, m_RightHaunchLevel, false); // 1:topFrontLeft

                return vertexes;
            }
        }

        /// <summary>
        /// 우측 헌치 시점면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] RightHaunchStartFace
        {
            get
            {
                if (m_RightHaunchVertexes == null)
                    return null;

                Point3D[] vertexes = new Point3D[3];

                // Triangle at the start end from corners 0 (inner) and 1 (outer): inner top, inner
                // bottom, outer top.
                vertexes[0] = new Point3D(m_RightHaunchVertexes[0].X, m_RightHaunchVertexes[0].Y, m_RightHaunchLevel, false); // 0:topFrontLeft
                vertexes[1] = new Point3D(m_RightHaunchVertexes[0].X, m_RightHaunchVertexes[0].Y, m_RightHaunchLevel - m_RightHaunchSize.Height, false); // 0:bottomFrontLeft
                vertexes[2] = new Point3D(m_RightHaunchVertexes[1].X, m_RightHaunchVertexes[1].Y, m_RightHaunchLevel, false); // 1:topFrontRight

                return vertexes;
            }
        }

        /// <summary>
        /// 우측 헌치 종점면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] RightHaunchEndFace
        {
            get
            {
                if (m_RightHaunchVertexes == null)
                    return null;

                Point3D[] vertexes = new Point3D[3];

                // Triangle at the far end from corners 3 (inner) and 2 (outer), matching the start
                // triangle on the other side.
                vertexes[0] = new Point3D(m_RightHaunchVertexes[3].X, m_RightHaunchVertexes[3].Y, m_RightHaunchLevel, false); // 3:topBackLeft
                vertexes[1] = new Point3D(m_RightHaunchVertexes[2].X, m_RightHaunchVertexes[2].Y, m_RightHaunchLevel, false); // 2:topBackRight
                vertexes[2] = new Point3D(m_RightHaunchVertexes[3].X, m_RightHaunchVertexes[3].Y, m_RightHaunchLevel - m_RightHaunchSize.Height, false); // 3:bottomBackRight

                return vertexes;
            }
        }

        /// <summary>
        /// 좌측 밑받침 윗면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] LeftBaseTopFace
        {
            get
            {
                // Returns the stored slab top corners themselves, at the Z set in the slab
                // constructor; null unless that constructor built the left slab.
                return m_LeftBaseVertexes;
            }
        }

        /// <summary>
        /// 좌측 밑받침 아랫면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] LeftBaseBottomFace
        {
            get
            {
                // There is no null test here: with no left slab the Length read throws, so callers
                // must test the slab size first, as GetVertices does. Corners keep the top's order
                // and drop by the slab's own Height.
                Point3D[] vertexes = new Point3D[m_LeftBaseVertexes.Length];

                for (int i = 0; i < m_LeftBaseVertexes.Length; i++)
                {
                    vertexes[i] = new Point3D(m_LeftBaseVertexes[i].X, m_LeftBaseVertexes[i].Y, m_LeftBaseVertexes[i].Z - m_LeftBaseSize.Height, false);
                }

                return vertexes;
            }
        }

        /// <summary>
        /// 좌측 밑받침 측면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[][] LeftBaseSideFace
        {
            get
            {
                // Same wall build as SideFace, but over the slab corners and with the slab Height
                // as depth; this also throws when the left slab does not exist.
                Point3D[][] sideFaces = new Point3D[m_LeftBaseVertexes.Length][];
                for (int i = 0; i < m_LeftBaseVertexes.Length; i++)
                {
                    sideFaces[i] = new Point3D[4];
                }

                for (int i = 0; i < m_LeftBaseVertexes.Length; i++)
                {
                    sideFaces[i][0] = new Point3D(m_LeftBaseVertexes[i].X, m_LeftBaseVertexes[i].Y, m_LeftBaseVertexes[i].Z, false);
                    // With the left slab's corner order, quad 0 is the inner wall along the beam
                    // (0 to 1), quad 1 the far-end wall, quad 2 the outer wall and quad 3 the
                    // start wall.
                    if (i < m_LeftBaseVertexes.Length - 1)
                    {
                        sideFaces[i][1] = new Point3D(m_LeftBaseVertexes[i + 1].X, m_LeftBaseVertexes[i + 1].Y, m_LeftBaseVertexes[i + 1].Z, false);
                        sideFaces[i][2] = new Point3D(m_LeftBaseVertexes[i + 1].X, m_LeftBaseVertexes[i + 1].Y, m_LeftBaseVertexes[i + 1].Z - m_LeftBaseSize.Height, false);
                    }
                    else
                    {
                        sideFaces[i][1] = new Point3D(m_LeftBaseVertexes[0].X, m_LeftBaseVertexes[0].Y, m_LeftBaseVertexes[0].Z, false);
                        sideFaces[i][2] = new Point3D(m_LeftBaseVertexes[0].X, m_LeftBaseVertexes[0].Y, m_LeftBaseVertexes[0].Z - m_LeftBaseSize.Height, false);
                    }
                    sideFaces[i][3] = new Point3D(m_LeftBaseVertexes[i].X, m_LeftBaseVertexes[i].Y, m_LeftBaseVertexes[i].Z - m_LeftBaseSize.Height, false);
                }

                return sideFaces;
            }
        }

        /// <summary>
        /// 우측 밑받침 윗면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] RightBaseTopFace
        {
            get
            {
                // Returns the stored right slab corners themselves, in the same order as the right
                // strip; null unless built.
                return m_RightBaseVertexes;
            }
        }

        /// <summary>
        /// 우측 밑받침 아랫면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[] RightBaseBottomFace
        {
            get
            {
                // Like the left slab bottom, this needs the right slab to exist and throws
                // otherwise.
                Point3D[] vertexes = new Point3D[m_RightBaseVertexes.Length];

                for (int i = 0; i < m_RightBaseVertexes.Length; i++)
                {
                    vertexes[i] = new Point3D(m_RightBaseVertexes[i].X, m_RightBaseVertexes[i].Y, m_RightBaseVertexes[i].Z - m_RightBaseSize.Height, false);
                }

                return vertexes;
            }
        }

        /// <summary>
        /// 우측 밑받침 측면의 꼭지점 좌표를 반환한다.
        /// </summary>
        public Point3D[][] RightBaseSideFace
        {
            get
            {
                // With the right slab's corner order, quad 0 is the start wall, quad 1 the outer
                // wall, quad 2 the far-end wall and quad 3 the inner wall against the beam.
                Point3D[][] sideFaces = new Point3D[m_RightBaseVertexes.Length][];
                for (int i = 0; i < m_RightBaseVertexes.Length; i++)
                {
                    sideFaces[i] = new Point3D[4];
                }

                for (int i = 0; i < m_RightBaseVertexes.Length; i++)
                {
                    sideFaces[i][0] = new Point3D(m_RightBaseVertexes[i].X, m_RightBaseVertexes[i].Y, m_RightBaseVertexes[i].Z, false);
                    // The last quad wraps from corner 3 back to corner 0, closing the slab's ring.
                    if (i < m_RightBaseVertexes.Length - 1)
                    {
                        sideFaces[i][1] = new Point3D(m_RightBaseVertexes[i + 1].X, m_RightBaseVertexes[i + 1].Y, m_RightBaseVertexes[i + 1].Z, false);
                        sideFaces[i][2] = new Point3D(m_RightBaseVertexes[i + 1].X, m_RightBaseVertexes[i + 1].Y, m_RightBaseVertexes[i + 1].Z - m_RightBaseSize.Height, false);
                    }
                    else
                    {
                        sideFaces[i][1] = new Point3D(m_RightBaseVertexes[0].X, m_RightBaseVertexes[0].Y, m_RightBaseVertexes[0].Z, false);
                        sideFaces[i][2] = new Point3D(m_RightBaseVertexes[0].X, m_RightBaseVertexes[0].Y, m_RightBaseVertexes[0].Z - m_RightBaseSize.Height, false);
                    }
                    sideFaces[i][3] = new Point3D(m_RightBaseVertexes[i].X, m_RightBaseVertexes[i].Y, m_RightBaseVertexes[i].Z - m_RightBaseSize.Height, false);
                }

                return sideFaces;
            }
        }

        /// <summary>
        /// 3차원 입체 모양 생성을 위한 꼭지점 정보를 리스트로 반환한다.
        /// </summary>
        /// <param name="isVbo">법선 벡터 포함 여부</param>
        /// <returns>꼭지점 좌표 목록</returns>
        public List<float> GetVertices(bool isVbo)
        {
            // Without isVbo each vertex is 3 floats, x, y, z; with it each vertex also carries its
            // face normal, giving 6 floats, x, y, z, nx, ny, nz. The beam alone is six quads, 24
            // vertices: 72 floats, or 144 with normals.
            List<float> vertices = new List<float>();

            // 윗면
            Point3D[] topFace = TopFace;
            // OpenGLX.GetNormal is called once per face and the one vector is repeated for each of
            // that face's corners, so all corners of a face share one normal.
            Vector3 normalTop = OpenGLX.GetNormal(topFace);
            foreach (var v in topFace)
            {
                vertices.Add(v.X);
                vertices.Add(v.Y);
                vertices.Add(v.Z);

                if (isVbo)
                {
                    vertices.Add(normalTop.X);
                    vertices.Add(normalTop.Y);
                    vertices.Add(normalTop.Z);
                }
            }

            // 아랫면
            Point3D[] bottomFace = BottomFace;
            // Face order is top, bottom, start end, -Y side, far end, +Y side; a consumer that
            // picks faces out of the list by position depends on this order.
            Vector3 normalBottom = OpenGLX.GetNormal(bottomFace);
            foreach (var v in bottomFace)
            {
                vertices.Add(v.X);
                vertices.Add(v.Y);
                vertices.Add(v.Z);

                if (isVbo)
                {
                    vertices.Add(normalBottom.X);
                    vertices.Add(normalBottom.Y);
                    vertices.Add(normalBottom.Z);
                }
            }

            // 좌측면
            Point3D[] leftFace = LeftFace;
            // LeftFace here is the quad at the start end, per the corners it is built from.
            Vector3 normalLeft = OpenGLX.GetNormal(leftFace);
            foreach (var v in leftFace)
            {
                vertices.Add(v.X);
                vertices.Add(v.Y);
                vertices.Add(v.Z);

                if (isVbo)
                {
                    vertices.Add(normalLeft.X);
                    vertices.Add(normalLeft.Y);
                    vertices.Add(normalLeft.Z);
                }
            }

            // 정면
            Point3D[] frontFace = FrontFace;
            Vector3 normalFront = OpenGLX.GetNormal(frontFace);
            foreach (var v in frontFace)
            {
                vertices.Add(v.X);
                vertices.Add(v.Y);
                vertices.Add(v.Z);

                if (isVbo)
                {
                    vertices.Add(normalFront.X);
                    vertices.Add(normalFront.Y);
                    vertices.Add(normalFront.Z);
                }
            }

            // 우측면
            Point3D[] rightFace = RightFace;
            Vector3 normalRight = OpenGLX.GetNormal(rightFace);
            foreach (var v in rightFace)
            {
                vertices.Add(v.X);
                vertices.Add(v.Y);
                vertices.Add(v.Z);

                if (isVbo)
                {
                    vertices.Add(normalRight.X);
                    vertices.Add(normalRight.Y);
                    vertices.Add(normalRight.Z);
                }
            }

            // 후면
            Point3D[] backFace = BackFace;
            Vector3 normalBack = OpenGLX.GetNormal(backFace);
            foreach (var v in backFace)
            {
                vertices.Add(v.X);
                vertices.Add(v.Y);
                vertices.Add(v.Z);

                if (isVbo)
                {
                    vertices.Add(normalBack.X);
                    vertices.Add(normalBack.Y);
                    vertices.Add(normalBack.Z);
                }
            }

            // 좌측 헌치 윗면
            if (m_LeftHaunchSize != SizeF.Empty)
            {
                // Strip faces are added only when the size is not (0,0), the same test the strip
                // constructor used, so the getters here never return null. Only the three
                // four-corner faces are added, so every face in the list has four vertices and can
                // be read in groups of four.
                Point3D[] crossFace = LeftHaunchTopFace;
                Vector3 normalCross = OpenGLX.GetNormal(crossFace);
                foreach (var v in crossFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalCross.X);
                        vertices.Add(normalCross.Y);
                        vertices.Add(normalCross.Z);
                    }
                }

                // 좌측 헌치 수직면
                Point3D[] leftHaunchVerticalFace = LeftHaunchVerticalFace;
                Vector3 normalLeftHaunchVertical = OpenGLX.GetNormal(leftHaunchVerticalFace);
                foreach (var v in leftHaunchVerticalFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalLeftHaunchVertical.X);
                        vertices.Add(normalLeftHaunchVertical.Y);
                        vertices.Add(normalLeftHaunchVertical.Z);
                    }
                }

                // 좌측 헌치 경사면
                Point3D[] leftHaunchInclinedFace = LeftHaunchInclinedFace;
                Vector3 normalLeftHaunchInclined = OpenGLX.GetNormal(leftHaunchInclinedFace);
                foreach (var v in leftHaunchInclinedFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalLeftHaunchInclined.X);
                        vertices.Add(normalLeftHaunchInclined.Y);
                        vertices.Add(normalLeftHaunchInclined.Z);
                    }
                }
            }

            // 우측 헌치 윗면
            if (m_RightHaunchSize != SizeF.Empty)
            {
                // The right strip follows the left, adding another 3 quads, 12 vertices, 36 floats
                // or 72 with normals.
                Point3D[] crossFace = RightHaunchTopFace;
                Vector3 normalCross = OpenGLX.GetNormal(crossFace);
                foreach (var v in crossFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalCross.X);
                        vertices.Add(normalCross.Y);
                        vertices.Add(normalCross.Z);
                    }
                }

                // 우측 헌치 수직면
                Point3D[] rightHaunchVerticalFace = RightHaunchVerticalFace;
                Vector3 normalRightHaunchVertical = OpenGLX.GetNormal(rightHaunchVerticalFace);
                foreach (var v in rightHaunchVerticalFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalRightHaunchVertical.X);
                        vertices.Add(normalRightHaunchVertical.Y);
                        vertices.Add(normalRightHaunchVertical.Z);
                    }
                }

                // 우측 헌치 경사면
                Point3D[] rightHaunchInclinedFace = RightHaunchInclinedFace;
                Vector3 normalRightHaunchInclined = OpenGLX.GetNormal(rightHaunchInclinedFace);
                foreach (var v in rightHaunchInclinedFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalRightHaunchInclined.X);
                        vertices.Add(normalRightHaunchInclined.Y);
                        vertices.Add(normalRightHaunchInclined.Z);
                    }
                }
            }

            // 좌측 밑받침 윗면
            if (m_LeftBaseSize != SizeF.Empty)
            {
                // Slab faces follow the strips: top, bottom, then the four walls, six quads or 24
                // vertices per slab. This size test is what keeps LeftBaseBottomFace and
                // LeftBaseSideFace from being reached with no slab.
                Point3D[] leftBaseTopFace = LeftBaseTopFace;
                Vector3 normalLeftBaseTop = OpenGLX.GetNormal(leftBaseTopFace);
                foreach (var v in leftBaseTopFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalLeftBaseTop.X);
                        vertices.Add(normalLeftBaseTop.Y);
                        vertices.Add(normalLeftBaseTop.Z);
                    }
                }

                // 좌측 밑받침 아랫면
                Point3D[] leftBaseBottomFace = LeftBaseBottomFace;
                Vector3 normalLeftBaseBottom = OpenGLX.GetNormal(leftBaseBottomFace);
                foreach (var v in leftBaseBottomFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalLeftBaseBottom.X);
                        vertices.Add(normalLeftBaseBottom.Y);
                        vertices.Add(normalLeftBaseBottom.Z);
                    }
                }

                // 좌측 밑받침 사이드 면들
                Point3D[][] leftBaseSideFace = LeftBaseSideFace;
                for (int i = 0; i < leftBaseSideFace.Length; i++)
                {
                    Point3D[] sideFace = leftBaseSideFace[i];
                    Vector3 normalSide = OpenGLX.GetNormal(sideFace);
                    // The inner bound is the bottom face's length, four, which equals the size of
                    // each wall quad.
                    for (int j = 0; j < leftBaseBottomFace.Length; j++)
                    {
                        vertices.Add(sideFace[j].X);
                        vertices.Add(sideFace[j].Y);
                        vertices.Add(sideFace[j].Z);

                        if (isVbo)
                        {
                            vertices.Add(normalSide.X);
                            vertices.Add(normalSide.Y);
                            vertices.Add(normalSide.Z);
                        }
                    }
                }
            }

            // 우측 밑받침 윗면
            if (m_RightBaseSize != SizeF.Empty)
            {
                // The right slab follows the left in the same top, bottom, walls order.
                Point3D[] rightBaseTopFace = RightBaseTopFace;
                Vector3 normalRightBaseTop = OpenGLX.GetNormal(rightBaseTopFace);
                foreach (var v in rightBaseTopFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalRightBaseTop.X);
                        vertices.Add(normalRightBaseTop.Y);
                        vertices.Add(normalRightBaseTop.Z);
                    }
                }

                // 우측 밑받침 아랫면
                Point3D[] rightBaseBottomFace = RightBaseBottomFace;
                Vector3 normalRightBaseBottom = OpenGLX.GetNormal(rightBaseBottomFace);
                foreach (var v in rightBaseBottomFace)
                {
                    vertices.Add(v.X);
                    vertices.Add(v.Y);
                    vertices.Add(v.Z);

                    if (isVbo)
                    {
                        vertices.Add(normalRightBaseBottom.X);
                        vertices.Add(normalRightBaseBottom.Y);
                        vertices.Add(normalRightBaseBottom.Z);
                    }
                }

                // 우측 밑받침 사이드 면들
                Point3D[][] rightBaseSideFace = RightBaseSideFace;
                for (int i = 0; i < rightBaseSideFace.Length; i++)
                {
                    Point3D[] sideFace = rightBaseSideFace[i];
                    Vector3 normalSide = OpenGLX.GetNormal(sideFace);
                    // As on the left, the bottom face's four corners bound the walk over each
                    // four-corner wall quad.
                    for (int j = 0; j < rightBaseBottomFace.Length; j++)
                    {
                        vertices.Add(sideFace[j].X);
                        vertices.Add(sideFace[j].Y);
                        vertices.Add(sideFace[j].Z);

                        if (isVbo)
                        {
                            vertices.Add(normalSide.X);
                            vertices.Add(normalSide.Y);
                            vertices.Add(normalSide.Z);
                        }
                    }
                }
            }

            // A beam with both strips gives 24 + 12 + 12 = 48 vertices, 288 floats with normals;
            // with both slabs instead it gives 24 + 24 + 24 = 72 vertices, 432 floats with
            // normals.
            return vertices;
        }
    }
}
