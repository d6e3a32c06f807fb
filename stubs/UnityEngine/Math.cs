// Stand-in for the Unity engine: vectors, rotations, colours and rectangles.
using System;
using System.Globalization;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static readonly Vector3 zero = new Vector3(0, 0, 0), one = new Vector3(1, 1, 1);
		public static readonly Vector3 right = new Vector3(1, 0, 0), up = new Vector3(0, 1, 0), forward = new Vector3(0, 0, 1);

		public float sqrMagnitude { get { return x * x + y * y + z * z; } }
		public static float SqrMagnitude(Vector3 v) { return v.sqrMagnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * Mathf.Clamp(t, 0, 1); }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		public override string ToString() { return "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ", " + Mathf.Text(z) + ")"; }
	}

	public struct Vector4
	{
		public float x, y, z, w;

		public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public override string ToString() { return "(" + Mathf.Text(x) + ", " + Mathf.Text(y) + ", " + Mathf.Text(z) + ", " + Mathf.Text(w) + ")"; }
	}

	// Holds Euler angles in degrees, turned in the engine's order: z, then x, then y.
	public struct Quaternion
	{
		/// <summary>
		/// Unity's Quaternion keeps the four components x, y, z and w, but this stub keeps only
		/// Euler angles and turns products and inverses back into angles through FromAxes.
		/// </summary>
		Vector3 angles;

		/// <summary>
		/// A default Quaternion here has zero angles and so is the identity. In Unity, new
		/// Quaternion() has all four components zero and is not.
		/// </summary>
		public static readonly Quaternion identity = new Quaternion();

		public Vector3 eulerAngles
		{
			get { return new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)); }
			set { angles = value; }
		}

		static float Wrap(float angle) { angle %= 360; return angle < 0 ? angle + 360 : angle; }

		public static Quaternion Euler(float x, float y, float z) { return new Quaternion { angles = new Vector3(x, y, z) }; }

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Turn(ref v.x, ref v.y, q.angles.z);
			Turn(ref v.y, ref v.z, q.angles.x);
			Turn(ref v.z, ref v.x, q.angles.y);
			return v;
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) { return FromAxes(v => a * (b * v)); }

		public static Quaternion Inverse(Quaternion q)
		{
			return FromAxes(v =>
			{
				Turn(ref v.z, ref v.x, -q.angles.y);
				Turn(ref v.y, ref v.z, -q.angles.x);
				Turn(ref v.x, ref v.y, -q.angles.z);
				return v;
			});
		}

		public static Quaternion LookRotation(Vector3 forward)
		{
			float flat = (float)Math.Sqrt(forward.x * forward.x + forward.z * forward.z);
			return Euler((float)Math.Atan2(-forward.y, flat) * Mathf.Rad2Deg, (float)Math.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
		}

		static void Turn(ref float a, ref float b, float degrees)
		{
			double r = degrees * Mathf.Deg2Rad, c = Math.Cos(r), s = Math.Sin(r);
			float turned = (float)(a * c - b * s);
			b = (float)(a * s + b * c);
			a = turned;
		}

		// The Euler angles of the rotation that turns the three axes as the given turn does.
		static Quaternion FromAxes(Func<Vector3, Vector3> turn)
		{
			Vector3 r = turn(Vector3.right), u = turn(Vector3.up), f = turn(Vector3.forward);
			double x = Math.Asin(Math.Clamp(-f.y, -1, 1)), y, z = 0;
			if (Math.Cos(x) > 1e-4)
			{
				y = Math.Atan2(f.x, f.z);
				z = Math.Atan2(r.y, u.y);
			}
			else y = Math.Atan2(-r.z, r.x);
			return Euler((float)(x * Mathf.Rad2Deg), (float)(y * Mathf.Rad2Deg), (float)(z * Mathf.Rad2Deg));
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static readonly Color grey = new Color(0.5f, 0.5f, 0.5f, 1), white = new Color(1, 1, 1, 1);

		public override string ToString() { return "RGBA(" + Mathf.Text(r) + ", " + Mathf.Text(g) + ", " + Mathf.Text(b) + ", " + Mathf.Text(a) + ")"; }
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(Math.PI / 180), Rad2Deg = (float)(180 / Math.PI);

		public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }
		public static float Abs(float f) { return Math.Abs(f); }

		internal static string Text(float f) { return (Math.Round(f, 4) + 0).ToString(CultureInfo.InvariantCulture); }
	}
}
