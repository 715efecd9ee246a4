// Stands in for OpenTK 4 (OpenTK.Mathematics): Vector3, Vector4, Matrix4, MathHelper and Color4,
// only the members the 3D view and the GLX classes call. They compute as OpenTK does: row
// vectors, Matrix4 stored by rows (Row0..Row3), angles in radians.
using System;

namespace OpenTK.Mathematics
{
	/// <summary>
	/// 3次元ベクトル (OpenTK.Mathematics.Vector3)。
	/// </summary>
	public struct Vector3
	{
		public float X;
		public float Y;
		public float Z;

		public static readonly Vector3 Zero = new Vector3(0f, 0f, 0f);
		public static readonly Vector3 UnitZ = new Vector3(0f, 0f, 1f);

		public Vector3(float x, float y, float z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		public float Length => (float)Math.Sqrt(LengthSquared);

		public float LengthSquared => X * X + Y * Y + Z * Z;

		/// <summary>
		/// 長さ 1 にします。長さ 0 のベクトルは OpenTK と同じく NaN になります。
		/// </summary>
		public void Normalize()
		{
			float scale = 1.0f / Length;
			X *= scale;
			Y *= scale;
			Z *= scale;
		}

		public static Vector3 Normalize(Vector3 vec)
		{
			vec.Normalize();
			return vec;
		}

		public static Vector3 Cross(Vector3 left, Vector3 right)
		{
			return new Vector3(left.Y * right.Z - left.Z * right.Y,
				left.Z * right.X - left.X * right.Z,
				left.X * right.Y - left.Y * right.X);
		}

		public static Vector3 operator +(Vector3 left, Vector3 right) => new Vector3(left.X + right.X, left.Y + right.Y, left.Z + right.Z);

		public static Vector3 operator -(Vector3 left, Vector3 right) => new Vector3(left.X - right.X, left.Y - right.Y, left.Z - right.Z);

		public static Vector3 operator -(Vector3 vec) => new Vector3(-vec.X, -vec.Y, -vec.Z);

		public static Vector3 operator *(Vector3 vec, float scale) => new Vector3(vec.X * scale, vec.Y * scale, vec.Z * scale);
	}

	/// <summary>
	/// 4次元ベクトル (OpenTK.Mathematics.Vector4)。Matrix4 の行です。
	/// </summary>
	public struct Vector4
	{
		public float X;
		public float Y;
		public float Z;
		public float W;

		public Vector4(float x, float y, float z, float w)
		{
			X = x;
			Y = y;
			Z = z;
			W = w;
		}
	}

	/// <summary>
	/// 4x4 行列 (OpenTK.Mathematics.Matrix4)。行ベクトル規約で、平行移動は Row3 に入ります。
	/// </summary>
	public struct Matrix4
	{
		public Vector4 Row0;
		public Vector4 Row1;
		public Vector4 Row2;
		public Vector4 Row3;

		public static readonly Matrix4 Identity = new Matrix4(
			new Vector4(1f, 0f, 0f, 0f), new Vector4(0f, 1f, 0f, 0f),
			new Vector4(0f, 0f, 1f, 0f), new Vector4(0f, 0f, 0f, 1f));

		public Matrix4(Vector4 row0, Vector4 row1, Vector4 row2, Vector4 row3)
		{
			Row0 = row0;
			Row1 = row1;
			Row2 = row2;
			Row3 = row3;
		}

		/// <summary>
		/// 視点 eye から target を見るビュー行列 (gluLookAt と同じ変換を行ベクトル規約で)。
		/// </summary>
		public static Matrix4 LookAt(Vector3 eye, Vector3 target, Vector3 up)
		{
			Vector3 z = Vector3.Normalize(eye - target);
			Vector3 x = Vector3.Normalize(Vector3.Cross(up, z));
			Vector3 y = Vector3.Normalize(Vector3.Cross(z, x));
			return new Matrix4(
				new Vector4(x.X, y.X, z.X, 0f),
				new Vector4(x.Y, y.Y, z.Y, 0f),
				new Vector4(x.Z, y.Z, z.Z, 0f),
				new Vector4(-(x.X * eye.X + x.Y * eye.Y + x.Z * eye.Z),
					-(y.X * eye.X + y.Y * eye.Y + y.Z * eye.Z),
					-(z.X * eye.X + z.Y * eye.Y + z.Z * eye.Z), 1f));
		}

		/// <summary>
		/// 透視投影行列 (gluPerspective と同じ)。fovy はラジアン。OpenTK と同じ範囲外で例外を投げます。
		/// </summary>
		public static Matrix4 CreatePerspectiveFieldOfView(float fovy, float aspect, float depthNear, float depthFar)
		{
			if (fovy <= 0 || fovy > Math.PI) throw new ArgumentOutOfRangeException(nameof(fovy));
			if (aspect <= 0) throw new ArgumentOutOfRangeException(nameof(aspect));
			if (depthNear <= 0) throw new ArgumentOutOfRangeException(nameof(depthNear));
			if (depthFar <= 0) throw new ArgumentOutOfRangeException(nameof(depthFar));
			if (depthNear >= depthFar) throw new ArgumentOutOfRangeException(nameof(depthNear));

			float maxY = depthNear * (float)Math.Tan(0.5f * fovy);
			float minY = -maxY;
			float minX = minY * aspect;
			float maxX = maxY * aspect;

			float x = 2.0f * depthNear / (maxX - minX);
			float y = 2.0f * depthNear / (maxY - minY);
			float a = (maxX + minX) / (maxX - minX);
			float b = (maxY + minY) / (maxY - minY);
			float c = -(depthFar + depthNear) / (depthFar - depthNear);
			float d = -(2.0f * depthFar * depthNear) / (depthFar - depthNear);
			return new Matrix4(
				new Vector4(x, 0f, 0f, 0f),
				new Vector4(0f, y, 0f, 0f),
				new Vector4(a, b, c, -1f),
				new Vector4(0f, 0f, d, 0f));
		}
	}

	/// <summary>
	/// 数値の補助 (OpenTK.Mathematics.MathHelper)。
	/// </summary>
	public static class MathHelper
	{
		public static float DegreesToRadians(float degrees) => degrees * (float)(Math.PI / 180.0);

		public static float Clamp(float n, float min, float max) => Math.Max(Math.Min(n, max), min);
	}

	/// <summary>
	/// RGBA 色 (OpenTK.Mathematics.Color4)。各成分 0～1。
	/// </summary>
	public struct Color4
	{
		public float R;
		public float G;
		public float B;
		public float A;

		public Color4(float r, float g, float b, float a)
		{
			R = r;
			G = g;
			B = b;
			A = a;
		}

		/// <summary>
		/// 0～255 の各成分を 0～1 にして持ちます。
		/// </summary>
		public Color4(byte r, byte g, byte b, byte a)
		{
			R = r / 255f;
			G = g / 255f;
			B = b / 255f;
			A = a / 255f;
		}
	}
}
