/*
 * Holds an arc as a centre, a radius and start and end angles in degrees, on top of the
 * drawing-object base that carries the name and style. Clone rebuilds an arc from the same
 * geometry and name, then copies the remaining base properties with CopyBase. CloneObject returns
 * the same copy through the base type. Move shifts only the centre, since radius and angles do not
 * depend on position.
 */
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 円弧オブジェクト。角度は度で、X軸から反時計回りに開始角から終了角まで描きます。
	/// </summary>
	public class ArcObject : DrawingObject
	{
		private PointF m_Center;
		private float m_Radius;
		private float m_StartAngle;
		private float m_EndAngle;

		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="center">中心</param>
		/// <param name="radius">半径</param>
		/// <param name="startAngle">開始角(度)</param>
		/// <param name="endAngle">終了角(度)</param>
		/// <param name="name">名前</param>
		public ArcObject( PointF center, float radius, float startAngle, float endAngle, string name )
		{
			m_Center = center;
			m_Radius = radius;
			m_StartAngle = startAngle;
			m_EndAngle = endAngle;
			Name = name;
		}

		/// <summary>中心</summary>
		public PointF Center { get { return m_Center; } set { m_Center = value; } }

		/// <summary>中心X</summary>
		public float Cx { get { return m_Center.X; } }

		/// <summary>中心Y</summary>
		public float Cy { get { return m_Center.Y; } }

		/// <summary>半径</summary>
		public float Radius { get { return m_Radius; } set { m_Radius = value; } }

		/// <summary>開始角(度)</summary>
		public float StartAngle { get { return m_StartAngle; } set { m_StartAngle = value; } }

		/// <summary>終了角(度)</summary>
		public float EndAngle { get { return m_EndAngle; } set { m_EndAngle = value; } }

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public ArcObject Clone()
		{
			ArcObject a = new ArcObject( m_Center, m_Radius, m_StartAngle, m_EndAngle, Name );
			a.CopyBase( this );
			return a;
		}

		/// <summary>
		/// 複製を返します。
		/// </summary>
		public override DrawingObject CloneObject()
		{
			return Clone();
		}

		/// <summary>
		/// 指定量だけ移動します。
		/// </summary>
		public override void Move( float dx, float dy )
		{
			// A centre at (10, 20) moved by (5, -3) ends at (15, 17); radius and angles stay the
			// same.
			m_Center = new PointF( m_Center.X + dx, m_Center.Y + dy );
		}
	}
}
