namespace SYRALIO
{
	/// <summary>
	/// 空間上の線分を表すｸﾗｽ。
	/// </summary>
	public class Line3D
	{

		private Point3D				m_Start = Point3D.Null;
		private Point3D				m_End = Point3D.Null;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="start">始点</param>
		/// <param name="end">終点</param>
		public Line3D( Point3D start, Point3D end )
		{

			m_Start = start;
			m_End = end;

		}

		/// <summary>
		/// 平面上で左の端を取得する。X の小さい端、X が同じなら Y の小さい端。
		/// </summary>
		public Point3D Left2D
		{

			get
			{

				if (m_Start.X != m_End.X) return m_Start.X < m_End.X ? m_Start : m_End;
				return m_Start.Y <= m_End.Y ? m_Start : m_End;

			}

		}

		/// <summary>
		/// 長さを返す。
		/// </summary>
		public float GetLength()
		{
			return Point3D.GetDistance3D(m_Start, m_End);
		}

	}
}
