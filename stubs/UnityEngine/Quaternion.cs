// Stand-in for UnityEngine.Quaternion (Unity 5.x rotation value type; Euler order Z, X, Y).
using System;

namespace UnityEngine
{
	public struct Quaternion
	{
		public float x;
		public float y;
		public float z;
		public float w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		public static Quaternion AngleAxis(float angle, Vector3 axis)
		{
			Vector3 n = axis.normalized;
			double h = angle * Math.PI / 360.0;
			float s = (float)Math.Sin(h);
			return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(h));
		}

		// Unity applies z first, then x, then y (all about world axes).
		public static Quaternion Euler(float x, float y, float z)
		{
			return AngleAxis(y, Vector3.up) * AngleAxis(x, Vector3.right) * AngleAxis(z, Vector3.forward);
		}

		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		// Angles in degrees, each normalised to [0, 360).
		public Vector3 eulerAngles
		{
			get
			{
				double qx = x, qy = y, qz = z, qw = w;
				double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
				if (n > 0) { qx /= n; qy /= n; qz /= n; qw /= n; }
				double m02 = 2 * (qx * qz + qw * qy);
				double m12 = 2 * (qy * qz - qw * qx);
				double m22 = 1 - 2 * (qx * qx + qy * qy);
				double m10 = 2 * (qx * qy + qw * qz);
				double m11 = 1 - 2 * (qx * qx + qz * qz);
				double m00 = 1 - 2 * (qy * qy + qz * qz);
				double m20 = 2 * (qx * qz - qw * qy);
				double sx = Math.Max(-1.0, Math.Min(1.0, -m12));
				double ax = Math.Asin(sx), ay, az;
				if (Math.Abs(sx) < 0.9999999)
				{
					ay = Math.Atan2(m02, m22);
					az = Math.Atan2(m10, m11);
				}
				else
				{
					ay = Math.Atan2(-m20, m00);
					az = 0;
				}
				return new Vector3(Norm360(ax), Norm360(ay), Norm360(az));
			}
			set { this = Euler(value); }
		}

		private static float Norm360(double rad)
		{
			double d = rad * 180.0 / Math.PI;
			d %= 360.0;
			if (d < 0) d += 360.0;
			if (d >= 360.0 - 1e-4) d = 0;
			d += 0.0; // turns -0 into 0
			return (float)d;
		}

		public static Quaternion Inverse(Quaternion q)
		{
			float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
			if (n <= 0f) return identity;
			return new Quaternion(-q.x / n, -q.y / n, -q.z / n, q.w / n);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Rotates the vector.
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2f;
			return v + t * q.w + Vector3.Cross(u, t);
		}
	}
}
