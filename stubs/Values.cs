// Stand-in for Unity's value types (Vector3, Quaternion, Color, Rect): only what the game's scripts call.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		public static float Distance(Vector3 a, Vector3 b)
		{
			return (a - b).magnitude;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		// turns the z axis onto forward, the y axis kept up: a turn about y, then a tilt about x
		public static Quaternion LookRotation(Vector3 forward)
		{
			float m = forward.magnitude;
			if(m == 0) return new Quaternion(0, 0, 0, 1);
			double yaw = Math.Atan2(forward.x, forward.z) / 2;
			double pitch = -Math.Asin(Math.Max(-1, Math.Min(1, forward.y / m))) / 2;
			double sy = Math.Sin(yaw), cy = Math.Cos(yaw), sx = Math.Sin(pitch), cx = Math.Cos(pitch);
			return new Quaternion((float)(cy * sx), (float)(sy * cx), (float)(-sy * sx), (float)(cy * cx));
		}

		public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
		{
			a = Unit(a);
			b = Unit(b);
			t = Math.Max(0, Math.Min(1, t));
			double dot = a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
			if(dot < 0)
			{
				b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
				dot = -dot;
			}
			double ka = 1 - t, kb = t;
			if(dot < 0.9995)
			{
				double angle = Math.Acos(dot);
				ka = Math.Sin((1 - t) * angle) / Math.Sin(angle);
				kb = Math.Sin(t * angle) / Math.Sin(angle);
			}
			return Unit(new Quaternion((float)(ka * a.x + kb * b.x), (float)(ka * a.y + kb * b.y), (float)(ka * a.z + kb * b.z), (float)(ka * a.w + kb * b.w)));
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			// The quaternion is normalized before it turns v, and one near zero turns nothing.
			// Unity uses the quaternion as given, so there a quaternion that is not of unit length
			// also scales the vector.
			q = Unit(q);
			Vector3 u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Cross(u, v) * 2;
			return v + t * q.w + Cross(u, t);
		}

		static Vector3 Cross(Vector3 a, Vector3 b)
		{
			return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}

		// the zero quaternion counts as no turn
		static Quaternion Unit(Quaternion q)
		{
			double m = Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			if(m < 1e-6) return new Quaternion(0, 0, 0, 1);
			return new Quaternion((float)(q.x / m), (float)(q.y / m), (float)(q.z / m), (float)(q.w / m));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b) : this(r, g, b, 1)
		{
		}

		public Color(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector3 point)
		{
			return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
		}
	}
}
