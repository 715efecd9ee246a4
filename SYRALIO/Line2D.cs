using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 平面上の線分を表すｸﾗｽ。角度は度、+X から反時計回り。
	/// </summary>
	public class Line2D
	{

		private PointF				m_Start = PointF.Empty;
		private PointF				m_End = PointF.Empty;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		public Line2D( PointF start, PointF end )
		{

			m_Start = start;
			m_End = end;

		}

		/// <summary>
		/// 水平線か (両端の Y が同じ)。
		/// </summary>
		public bool IsHorizontal => m_Start.Y == m_End.Y;

		/// <summary>
		/// 斜線か (水平でも鉛直でもない)。
		/// </summary>
		public bool IsInclined => m_Start.X != m_End.X && m_Start.Y != m_End.Y;

		/// <summary>
		/// 下端を取得する。Y の小さい端、水平線では X の小さい端。
		/// </summary>
		public PointF Bottom
		{

			get
			{

				if (IsHorizontal) return m_Start.X <= m_End.X ? m_Start : m_End;
				return m_Start.Y <= m_End.Y ? m_Start : m_End;

			}

		}

		/// <summary>
		/// 長さを返す。
		/// </summary>
		public float GetLength()
		{
			return Point3D.GetDistance2D(m_Start, m_End);
		}

		/// <summary>
		/// 始点から終点への角度 (度) を返す。
		/// </summary>
		public float GetAngle()
		{
			return GetAngle(m_Start);
		}

		/// <summary>
		/// 指定した端からもう一方の端への角度 (度、-180～180) を返す。
		/// </summary>
		/// <param name="basePoint">基準とする端</param>
		public float GetAngle( PointF basePoint )
		{

			PointF other = basePoint == m_End ? m_Start : m_End;
			return (float)(Math.Atan2(other.Y - basePoint.Y, other.X - basePoint.X) * 180.0 / Math.PI);

		}

	}
}
