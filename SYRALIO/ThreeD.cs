using System;
using System.Drawing;

namespace SYRALIO
{
	/// <summary>
	/// 3次元座標の回転・変換。
	/// RotateX/Y/Z の角度は度で、正の角度はその軸の + 側から見て時計回り
	/// (PipeGLX: RotateY -90 で +Z 軸が +X へ、RotateX 90 で +Y へ。TaurusGLX: RotateZ -a で円弧が a 度の位置へ)。
	/// Rotate2D は平面上で反時計回りが正です。
	/// </summary>
	public static class ThreeD
	{

		/// <summary>
		/// 点を中心の周りに回転する (度、反時計回り)。
		/// </summary>
		public static PointF Rotate2D( PointF point, PointF center, float angle )
		{
			return Dxf.GetRotatedPoint(point, center, angle);
		}

		/// <summary>
		/// X軸周りに回転する。
		/// </summary>
		public static Point3D RotateX( Point3D p, double angle )
		{
			double r = angle * Math.PI / 180.0;
			double c = Math.Cos(r);
			double s = Math.Sin(r);
			return new Point3D(p.X, (float)(p.Y * c + p.Z * s), (float)(-p.Y * s + p.Z * c), false);
		}

		/// <summary>
		/// Y軸周りに回転する。
		/// </summary>
		public static Point3D RotateY( Point3D p, double angle )
		{
			double r = angle * Math.PI / 180.0;
			double c = Math.Cos(r);
			double s = Math.Sin(r);
			return new Point3D((float)(p.X * c - p.Z * s), p.Y, (float)(p.X * s + p.Z * c), false);
		}

		/// <summary>
		/// Z軸周りに回転する。
		/// </summary>
		public static Point3D RotateZ( Point3D p, double angle )
		{
			double r = angle * Math.PI / 180.0;
			double c = Math.Cos(r);
			double s = Math.Sin(r);
			return new Point3D((float)(p.X * c + p.Y * s), (float)(-p.X * s + p.Y * c), p.Z, false);
		}

		/// <summary>
		/// 点群をX軸周りに回転した新しい配列を返す。
		/// </summary>
		public static Point3D[] RotateX( Point3D[] points, double angle )
		{
			return Array.ConvertAll(points, p => RotateX(p, angle));
		}

		/// <summary>
		/// 点群をY軸周りに回転した新しい配列を返す。
		/// </summary>
		public static Point3D[] RotateY( Point3D[] points, double angle )
		{
			return Array.ConvertAll(points, p => RotateY(p, angle));
		}

		/// <summary>
		/// 点群をZ軸周りに回転した新しい配列を返す。
		/// </summary>
		public static Point3D[] RotateZ( Point3D[] points, double angle )
		{
			return Array.ConvertAll(points, p => RotateZ(p, angle));
		}

		/// <summary>
		/// 平面の点群を高さ z の3次元点群にする。
		/// </summary>
		public static Point3D[] PointFtoPoint3D( PointF[] points, float z )
		{
			return Array.ConvertAll(points, p => new Point3D(p.X, p.Y, z));
		}

	}
}
