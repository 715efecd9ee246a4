/*
 * Builds OpenGL vertex data for circles and holds plain parameter sets for lines and circles.
 * CircleGLX splits a circle into m_N fan triangles around the origin and orders each triangle's
 * corners by the front flag. It rotates them through ThreeD.RotateX, RotateY and RotateZ in that
 * order, translates them by the center and flattens them into a float list. GetVbo follows the
 * same path and also writes, after each vertex, a flat normal that OpenGLX.GetNormal computes from
 * that triangle. BaseLineGLX only stores values through its constructors and properties.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using OpenTK.Graphics.OpenGL;
using OpenTK.Mathematics;

namespace SYRALIO
{
	/// <summary>
	/// OpenGLX 共通ｸﾗｽ。
	/// </summary>
	public class OpenGLX
	{

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public OpenGLX()
		{
		}

		/// <summary>
		/// 法線ﾍﾞｸﾄﾙを取得します。
		/// </summary>
		/// <param name="points"></param>
		/// <returns></returns>
		public static OpenTK.Mathematics.Vector3 GetNormal(Point3D[] points)
		{

			// Takes the cross product of the edges p1-p0 and p2-p0, so the direction follows the
			// right-hand rule and the winding order of the first three points decides which way
			// the normal faces. For example, (0,0,0), (1,0,0), (0,1,0) gives edges (1,0,0) and
			// (0,1,0) and the normal (0,0,1). Points after the third are ignored.
			try
			{

				// With fewer than three points there is no plane, so the zero vector is returned
				// instead of a normal.
				if (points.Length < 3) return Vector3.Zero;



				var p0 = new Vector3(points[1].X - points[0].X, points[1].Y - points[0].Y, points[1].Z - points[0].Z);
				var p1 = new Vector3(points[2].X - points[0].X, points[2].Y - points[0].Y, points[2].Z - points[0].Z);
				var normalVector3 = OpenTK.Mathematics.Vector3.Cross(p0, p1);


				normalVector3.Normalize();

				return normalVector3;

			}
			catch (Exception ex)
			{

				// Rewrapping keeps only the message, so callers see an ApplicationException
				// without the original exception type or stack trace.
				throw new ApplicationException(ex.Message);

			}

		}

	}

	/// <summary>
	/// OpenGL用の1本のﾗｲﾝを表すｸﾗｽ。
	/// </summary>
	public class BaseLineGLX
	{

		/// <summary>
		/// Start, end and both centers default to Point3D.Null. The five-argument constructor sets
		/// only Center1, so Center2 stays at that default.
		/// </summary>
		private Point3D				m_Start = Point3D.Null;
		private Point3D				m_End = Point3D.Null;
		private Point3D				m_Center1 = Point3D.Null;
		private Point3D				m_Center2 = Point3D.Null;
		private float				m_Radius = 0;
		private string				m_Text = string.Empty;
		private Color				m_Color = Color.Black;
		/// <summary>
		/// Segment count, with the same default of 24 that CircleGLX uses.
		/// </summary>
		private int					m_N = 24;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public BaseLineGLX()
		{
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		/// <param name="center">中心</param>
		/// <param name="radius">半径</param>
		/// <param name="text">文字列</param>
		public BaseLineGLX( Point3D start, Point3D end, Point3D center, float radius, string text )
		{

			m_Start = start;
			m_End = end;
			m_Center1 = center;
			m_Radius = radius;
			m_Text = text;

		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		/// <param name="center1">中心1</param>
		/// <param name="center2">中心2</param>
		/// <param name="radius">半径</param>
		/// <param name="text">文字列</param>
		public BaseLineGLX( Point3D start, Point3D end, Point3D center1, Point3D center2, float radius, string text )
		{

			m_Start = start;
			m_End = end;
			m_Center1 = center1;
			m_Center2 = center2;
			m_Radius = radius;
			m_Text = text;

		}

		/// <summary>
		/// 始点を取得、設定する。
		/// </summary>
		public Point3D Start
		{

			get
			{

				return m_Start;

			}
			set
			{

				m_Start = value;

			}

		}

		/// <summary>
		/// 終点を取得、設定する。
		/// </summary>
		public Point3D End
		{

			get
			{

				return m_End;

			}
			set
			{

				m_End = value;

			}

		}

		/// <summary>
		/// 中心１を取得、設定する。
		/// </summary>
		public Point3D Center1
		{

			get
			{

				return m_Center1;

			}
			set
			{

				m_Center1 = value;

			}

		}

		/// <summary>
		/// 中心２を取得、設定する。
		/// </summary>
		public Point3D Center2
		{

			get
			{

				return m_Center2;

			}
			set
			{

				m_Center2 = value;

			}

		}

		/// <summary>
		/// 中心１の Ｘ座標を取得する。
		/// </summary>
		public float Cx1
		{

			get
			{

				return m_Center1.X;

			}

		}

		/// <summary>
		/// 中心１の Ｙ座標を取得する。
		/// </summary>
		public float Cy1
		{

			get
			{

				return m_Center1.Y;

			}

		}

		/// <summary>
		/// 中心１の Ｚ座標を取得する。
		/// </summary>
		public float Cz1
		{

			get
			{

				return m_Center1.Z;

			}

		}

		/// <summary>
		/// 中心２の Ｘ座標を取得する。
		/// </summary>
		public float Cx2
		{

			get
			{

				return m_Center2.X;

			}

		}

		/// <summary>
		/// 中心２の Ｙ座標を取得する。
		/// </summary>
		public float Cy2
		{

			get
			{

				return m_Center2.Y;

			}

		}

		/// <summary>
		/// 中心２の Ｚ座標を取得する。
		/// </summary>
		public float Cz2
		{

			get
			{

				return m_Center2.Z;

			}

		}

		/// <summary>
		/// 半径を取得、設定する。
		/// </summary>
		public float Radius
		{

			get
			{

				return m_Radius;

			}
			set
			{

				m_Radius = value;

			}

		}

		/// <summary>
		/// 文字列を取得、設定する。
		/// </summary>
		public string Text
		{

			get
			{

				return m_Text;

			}
			set
			{

				m_Text = value;

			}

		}

		/// <summary>
		/// ラインの色を取得、設定する。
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
		/// 分割数を取得、設定する。
		/// </summary>
		public int N
		{

			get
			{

				return m_N;

			}
			set
			{

				m_N = value;

			}

		}

	}

	/// <summary>
	/// OpenGL用の円を表すｸﾗｽ。
	/// </summary>
	public class CircleGLX
	{

		/// <summary>
		/// The circle is stored by diameter; R and both vertex builders halve it to get the radius.
		/// </summary>
		private Point3D				m_Center = Point3D.Null;
		private float				m_Diameter = 0;
		private Color				m_Color = Color.Black;
		/// <summary>
		/// Rotation angles passed to ThreeD.RotateX, RotateY and RotateZ. A value of zero skips
		/// that rotation entirely.
		/// </summary>
		private double				m_RotateX = 0;
		private double				m_RotateY = 0;
		private double				m_RotateZ = 0;
		/// <summary>
		/// Chooses the winding order of every generated triangle, and with it the direction of the
		/// normal in GetVbo.
		/// </summary>
		private bool				m_IsFront = true;
		private int					m_N = 24;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		public CircleGLX()
		{
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="center"></param>
		/// <param name="diameter"></param>
		/// <param name="color"></param>
		/// <param name="rotateX"></param>
		/// <param name="rotateY"></param>
		/// <param name="rotateZ"></param>
		/// <param name="isFront"></param>
		/// <param name="n"></param>
		public CircleGLX(Point3D center, float diameter, Color color, double rotateX, double rotateY, double rotateZ, bool isFront, int n = 24)
		{

			m_Center = center;
			m_Diameter = diameter;
			m_Color = color;
			m_RotateX = rotateX;
			m_RotateY = rotateY;
			m_RotateZ = rotateZ;
			m_IsFront = isFront;
			m_N = n;

		}

		/// <summary>
		/// 中心座標を取得、設定する。
		/// </summary>
		public Point3D Center
		{

			get
			{

				return m_Center;

			}
			set
			{

				m_Center = value;

			}

		}

		/// <summary>
		/// 中心座標の Ｘ座標を取得する。
		/// </summary>
		public float Cx
		{

			get
			{

				return m_Center.X;

			}

		}

		/// <summary>
		/// 中心座標の Ｙ座標を取得する。
		/// </summary>
		public float Cy
		{

			get
			{

				return m_Center.Y;

			}

		}

		/// <summary>
		/// 直径を取得、設定する。
		/// </summary>
		public float Diameter
		{

			get
			{

				return m_Diameter;

			}
			set
			{

				m_Diameter = value;

			}

		}

		/// <summary>
		/// 半径を取得する。
		/// </summary>
		public float R
		{

			get
			{

				// Half the stored diameter; a diameter of 10 gives 5.
				return m_Diameter / (float)2;

			}

		}

		/// <summary>
		/// 色を取得、設定する。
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
		/// 分割数を取得、設定する。
		/// </summary>
		public int N
		{

			get
			{

				return m_N;

			}
			set
			{

				m_N = value;

			}

		}

		/// <summary>
		/// 絵を回転させるｱﾝｸﾞﾙを取得、設定する。
		/// </summary>
		public double RotateX
		{

			get
			{

				return m_RotateX;

			}
			set
			{

				m_RotateX = value;

			}

		}

		/// <summary>
		/// 絵を回転させるｱﾝｸﾞﾙを取得、設定する。
		/// </summary>
		public double RotateY
		{

			get
			{

				return m_RotateY;

			}
			set
			{

				m_RotateY = value;

			}

		}

		/// <summary>
		/// 絵を回転させるｱﾝｸﾞﾙを取得、設定する。
		/// </summary>
		public double RotateZ
		{

			get
			{

				return m_RotateZ;

			}
			set
			{

				m_RotateZ = value;

			}

		}

		/// <summary>
		/// 円を描く点群の座標を取得します。
		/// </summary>
		/// <returns>点群の座標</returns>
		public List<float> GetVertices()
		{

			// Returns 9 floats per segment: the center, rim point i and rim point i+1, each as x,
			// y, z. With the default 24 segments that is 216 floats. If m_N is zero or negative
			// the loop never runs and the list is empty.
			List<float> ret = new List<float>();
			// One three-element array is reused on every iteration and may be replaced by the
			// rotation calls; every element is overwritten before it is read again.
			Point3D[] points = new Point3D[3];
			double r = m_Diameter / (double)2;
			double theta = (2d * Math.PI) / (double)m_N;

			for (int i = 0; i < m_N; i++)
			{


				// The angle step is 2π / m_N. The last segment, i = m_N - 1, ends at angle 2π,
				// which closes the circle back at its first rim point up to rounding.
				double x1 = r * Math.Cos(theta * i);
				double y1 = r * Math.Sin(theta * i);

				double x2 = r * Math.Cos(theta * (i + 1));
				double y2 = r * Math.Sin(theta * (i + 1));

				// When true, the rim points go counter-clockwise as seen from +Z. When false they
				// are swapped. For r = 1 and m_N = 4, segment 0 is (0,0), (1,0), (0,1) with normal
				// (0,0,1); swapped, its normal is (0,0,-1).
				if (m_IsFront)
				{

					points[0] = new Point3D(0f, 0f, (float)0, false);
					points[1] = new Point3D((float)x1, (float)y1, (float)0, false);
					points[2] = new Point3D((float)x2, (float)y2, (float)0, false);

				}
				else
				{

					points[0] = new Point3D(0f, 0f, (float)0, false);
					points[1] = new Point3D((float)x2, (float)y2, (float)0, false);
					points[2] = new Point3D((float)x1, (float)y1, (float)0, false);

				}

				// Rotation is applied about the origin, before translation, so the circle turns
				// about its own center. X, then Y, then Z is the fixed order, and changing it
				// changes the result.
				if (m_RotateX != 0d) points = ThreeD.RotateX(points, m_RotateX);
				if (m_RotateY != 0d) points = ThreeD.RotateY(points, m_RotateY);
				if (m_RotateZ != 0d) points = ThreeD.RotateZ(points, m_RotateZ);

				for (int j = 0; j < points.Length; j++)
				{

					// Translation uses all three center coordinates, even though only Cx and Cy
					// are exposed as properties.
					points[j] = new Point3D(points[j].X + m_Center.X, points[j].Y + m_Center.Y, points[j].Z + m_Center.Z, false);
					ret.Add(points[j].X);
					ret.Add(points[j].Y);
					ret.Add(points[j].Z);

				}

			}

			return ret;

		}

        /// <summary>
        /// 円を形成する頂点 と頂点法線で構成したﾘｽﾄを取得します。
        /// </summary>
        /// <returns>点群の座標</returns>
        public List<float> GetVbo()
		{

			// Interleaves each vertex's position with its normal: 6 floats per vertex and 18 per
			// segment, so the default 24 segments give 432 floats.
			List<float> ret = new List<float>();
			Point3D[] points = new Point3D[3];
			double r = m_Diameter / (double)2;
			double theta = (2d * Math.PI) / (double)m_N;

			for (int i = 0; i < m_N; i++)
			{


				double x1 = r * Math.Cos(theta * i);
				double y1 = r * Math.Sin(theta * i);

				double x2 = r * Math.Cos(theta * (i + 1));
				double y2 = r * Math.Sin(theta * (i + 1));

				if (m_IsFront)
				{

					points[0] = new Point3D(0f, 0f, (float)0, false);
					points[1] = new Point3D((float)x1, (float)y1, (float)0, false);
					points[2] = new Point3D((float)x2, (float)y2, (float)0, false);

				}
				else
				{

					points[0] = new Point3D(0f, 0f, (float)0, false);
					points[1] = new Point3D((float)x2, (float)y2, (float)0, false);
					points[2] = new Point3D((float)x1, (float)y1, (float)0, false);

				}

                // The rotations are the same as in GetVertices, so the positions here match
                // GetVertices for the same settings.
                if (m_RotateX != 0d) points = ThreeD.RotateX(points, m_RotateX);
				if (m_RotateY != 0d) points = ThreeD.RotateY(points, m_RotateY);
				if (m_RotateZ != 0d) points = ThreeD.RotateZ(points, m_RotateZ);

				// 法線ﾍﾞｸﾄﾙを取得
				var normalVector = OpenGLX.GetNormal(points);

				// The normal was taken before translation. Translation does not change the edge
				// vectors, so the normal is the same either way, and all three vertices of a
				// triangle share this one flat normal.
				for (int j = 0; j < points.Length; j++)
				{

					points[j] = new Point3D(points[j].X + m_Center.X, points[j].Y + m_Center.Y, points[j].Z + m_Center.Z, false);
					ret.Add(points[j].X);
					ret.Add(points[j].Y);
					ret.Add(points[j].Z);

					// 法線を追加
					ret.Add(normalVector.X);
					ret.Add(normalVector.Y);
					ret.Add(normalVector.Z);

				}

			}

			return ret;

		}

	}

}
