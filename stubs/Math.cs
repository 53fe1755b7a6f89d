// Stand-in for the game engine's value types (namespace UnityEngine): vectors, rotations, colours,
// rectangles, and the one Mathf call the game makes.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public float magnitude => (float)Math.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2 (float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion (float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		public static Quaternion identity => new Quaternion (0, 0, 0, 1);

		public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion (
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion (v.x, v.y, v.z, 0) * new Quaternion (-q.x, -q.y, -q.z, q.w);
			return new Vector3 (r.x, r.y, r.z);
		}

		static Quaternion AngleAxis (float degrees, float x, float y, float z)
		{
			var sin = (float)Math.Sin (degrees * Math.PI / 360);
			return new Quaternion (x * sin, y * sin, z * sin, (float)Math.Cos (degrees * Math.PI / 360));
		}

		/// <summary>
		/// Turns z degrees around z, then x around x, then y around y, as the engine does.
		/// </summary>
		public static Quaternion Euler (float x, float y, float z) => AngleAxis (y, 0, 1, 0) * AngleAxis (x, 1, 0, 0) * AngleAxis (z, 0, 0, 1);

		public static Quaternion LookRotation (Vector3 forward) => Euler (
			Degrees (-Math.Atan2 (forward.y, Math.Sqrt (forward.x * forward.x + forward.z * forward.z))),
			Degrees (Math.Atan2 (forward.x, forward.z)), 0);

		public Vector3 eulerAngles => new Vector3 (
			Degrees (Math.Asin (Math.Clamp (2 * (w * x - y * z), -1, 1))),
			Degrees (Math.Atan2 (2 * (x * z + w * y), 1 - 2 * (x * x + y * y))),
			Degrees (Math.Atan2 (2 * (x * y + w * z), 1 - 2 * (x * x + z * z))));

		static float Degrees (double radians) => (float)((radians * 180 / Math.PI + 360) % 360);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color (float r, float g, float b, float a = 1)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		public static Color black => new Color (0, 0, 0);
		public static Color green => new Color (0, 1, 0);
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class Mathf
	{
		/// <summary>
		/// With a NaN argument this gives NaN, because Math.Min returns NaN when either argument is
		/// NaN, while Unity's Mathf.Min returns b whenever a &lt; b is false; only this two-float
		/// overload exists here.
		/// </summary>
		public static float Min (float a, float b) => Math.Min (a, b);
	}
}
