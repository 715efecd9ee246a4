using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 3次元の点を表す構造体。
	/// </summary>
	public struct Point3D
	{

		private float				m_X;
		private float				m_Y;
		private float				m_Z;
		private bool				m_IsNull;

		/// <summary>
		/// 未設定の点。座標は原点ですが、Equals で Empty とは区別されます。
		/// </summary>
		public static readonly Point3D Null = new Point3D(0f, 0f, 0f, true);

		/// <summary>
		/// 原点 (0, 0, 0)。
		/// </summary>
		public static readonly Point3D Empty = new Point3D(0f, 0f, 0f, false);

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		/// <param name="z">Z座標</param>
		public Point3D( float x, float y, float z ) : this(x, y, z, false)
		{
		}

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="x">X座標</param>
		/// <param name="y">Y座標</param>
		/// <param name="z">Z座標</param>
		/// <param name="isNull">未設定の点とするか</param>
		public Point3D( float x, float y, float z, bool isNull )
		{

			m_X = x;
			m_Y = y;
			m_Z = z;
			m_IsNull = isNull;

		}

		/// <summary>
		/// X座標を取得する。
		/// </summary>
		public float X => m_X;

		/// <summary>
		/// Y座標を取得する。
		/// </summary>
		public float Y => m_Y;

		/// <summary>
		/// Z座標を取得する。
		/// </summary>
		public float Z => m_Z;

		/// <summary>
		/// 座標を "X,Y,Z" の文字列で取得する。
		/// </summary>
		public string PointString => m_X.ToString() + "," + m_Y.ToString() + "," + m_Z.ToString();

		/// <summary>
		/// 座標と未設定の別が同じかを返す。
		/// </summary>
		public bool Equals( Point3D p )
		{
			return m_X == p.m_X && m_Y == p.m_Y && m_Z == p.m_Z && m_IsNull == p.m_IsNull;
		}

		public override bool Equals( object obj )
		{
			return obj is Point3D && Equals((Point3D)obj);
		}

		public override int GetHashCode()
		{
			return m_X.GetHashCode() ^ (m_Y.GetHashCode() << 7) ^ (m_Z.GetHashCode() << 14) ^ m_IsNull.GetHashCode();
		}

		/// <summary>
		/// 2点間の平面距離を返す。
		/// </summary>
		public static float GetDistance2D( PointF p1, PointF p2 )
		{
			float dx = p2.X - p1.X;
			float dy = p2.Y - p1.Y;
			return (float)Math.Sqrt(dx * dx + dy * dy);
		}

		/// <summary>
		/// 2点間の空間距離を返す。
		/// </summary>
		public static float GetDistance3D( Point3D p1, Point3D p2 )
		{
			float dx = p2.X - p1.X;
			float dy = p2.Y - p1.Y;
			float dz = p2.Z - p1.Z;
			return (float)Math.Sqrt(dx * dx + dy * dy + dz * dz);
		}

		/// <summary>
		/// 2点の中点を返す。
		/// </summary>
		public static Point3D GetMidPoint( Point3D p1, Point3D p2 )
		{
			return new Point3D((p1.X + p2.X) / 2f, (p1.Y + p2.Y) / 2f, (p1.Z + p2.Z) / 2f);
		}

	}
}
