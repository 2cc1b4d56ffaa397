// Stand-in for Unity's math types (Vector2, Vector3, Quaternion, Mathf, Random, Color), in Unity's
// left-handed, y-up convention; System.Numerics does the vector and rotation work.
using Num = System.Numerics;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }

		public static float Distance (Vector2 a, Vector2 b) { return (a - b).magnitude; }
		public float magnitude { get { return (float)System.Math.Sqrt (x * x + y * y); } }
		/// <summary>
		/// As with normalized, only an exact zero length gives the zero vector here, where Unity
		/// uses a small threshold.
		/// </summary>
		public void Normalize ()
		{
			float m = magnitude;
			this = m > 0f ? this * (1f / m) : new Vector2 ();
		}

		public static Vector2 operator + (Vector2 a, Vector2 b) { return new Vector2 (a.x + b.x, a.y + b.y); }
		public static Vector2 operator - (Vector2 a, Vector2 b) { return new Vector2 (a.x - b.x, a.y - b.y); }
		public static Vector2 operator * (Vector2 a, float d) { return new Vector2 (a.x * d, a.y * d); }
		public static implicit operator Vector3 (Vector2 v) { return new Vector3 (v.x, v.y, 0f); }
		public static implicit operator Vector2 (Vector3 v) { return new Vector2 (v.x, v.y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		Vector3 (Num.Vector3 v) : this (v.X, v.Y, v.Z) { }
		internal Num.Vector3 Sys { get { return new Num.Vector3 (x, y, z); } }

		public static Vector3 zero { get { return new Vector3 (); } }
		public static Vector3 one { get { return new Vector3 (1f, 1f, 1f); } }
		public static Vector3 up { get { return new Vector3 (0f, 1f, 0f); } }
		public static Vector3 down { get { return new Vector3 (0f, -1f, 0f); } }
		public static Vector3 forward { get { return new Vector3 (0f, 0f, 1f); } }

		public float magnitude { get { return Sys.Length (); } }
		/// <summary>
		/// Unity gives zero for any vector shorter than about 1e-5; here only an exact zero does,
		/// so a tiny vector is scaled up to length 1.
		/// </summary>
		public Vector3 normalized { get { return magnitude > 0f ? new Vector3 (Num.Vector3.Normalize (Sys)) : zero; } }
		public static float Distance (Vector3 a, Vector3 b) { return Num.Vector3.Distance (a.Sys, b.Sys); }
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) { return new Vector3 (Num.Vector3.Lerp (a.Sys, b.Sys, Mathf.Clamp01 (t))); }
		public static Vector3 MoveTowards (Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			Vector3 to = target - current;
			return to.magnitude <= maxDistanceDelta ? target : current + to.normalized * maxDistanceDelta;
		}
		internal static Vector3 Cross (Vector3 a, Vector3 b) { return new Vector3 (Num.Vector3.Cross (a.Sys, b.Sys)); }

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.Sys + b.Sys); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.Sys - b.Sys); }
		public static Vector3 operator * (Vector3 a, float d) { return new Vector3 (a.Sys * d); }
		public static Vector3 operator * (Quaternion q, Vector3 v) { return new Vector3 (Num.Vector3.Transform (v.Sys, q.q)); }
	}

	public struct Quaternion
	{
		internal Num.Quaternion q;
		Quaternion (Num.Quaternion q) { this.q = q; }

		public static Quaternion identity { get { return new Quaternion (Num.Quaternion.Identity); } }

		/// <summary>Rotates z degrees about z, then x about x, then y about y, as Unity does.</summary>
		public static Quaternion Euler (float x, float y, float z) { return new Quaternion (Num.Quaternion.CreateFromYawPitchRoll (y * Mathf.Deg2Rad, x * Mathf.Deg2Rad, z * Mathf.Deg2Rad)); }

		public Vector3 eulerAngles {
			get {
				float sinX = Mathf.Clamp (2f * (q.W * q.X - q.Y * q.Z), -1f, 1f);
				float x = (float)System.Math.Asin (sinX);
				float y = (float)System.Math.Atan2 (2f * (q.W * q.Y + q.X * q.Z), 1f - 2f * (q.X * q.X + q.Y * q.Y));
				float z = (float)System.Math.Atan2 (2f * (q.W * q.Z + q.X * q.Y), 1f - 2f * (q.X * q.X + q.Z * q.Z));
				return new Vector3 (Degrees (x), Degrees (y), Degrees (z));
			}
		}
		static float Degrees (float radians) { return (radians / Mathf.Deg2Rad % 360f + 360f) % 360f; }

		public static Quaternion LookRotation (Vector3 forward) { return LookRotation (forward, Vector3.up); }
		public static Quaternion LookRotation (Vector3 forward, Vector3 upwards)
		{
			Vector3 z = forward.normalized, x = Vector3.Cross (upwards, z).normalized, y = Vector3.Cross (z, x);
			return new Quaternion (Num.Quaternion.CreateFromRotationMatrix (new Num.Matrix4x4 (x.x, x.y, x.z, 0f, y.x, y.y, y.z, 0f, z.x, z.y, z.z, 0f, 0f, 0f, 0f, 1f)));
		}
		public static Quaternion Lerp (Quaternion a, Quaternion b, float t) { return new Quaternion (Num.Quaternion.Lerp (a.q, b.q, Mathf.Clamp01 (t))); }
		public static Quaternion Slerp (Quaternion a, Quaternion b, float t) { return new Quaternion (Num.Quaternion.Slerp (a.q, b.q, Mathf.Clamp01 (t))); }
	}

	public static class Mathf
	{
		public const float Deg2Rad = (float)(System.Math.PI / 180.0);
		public static float Lerp (float a, float b, float t) { return a + (b - a) * Clamp01 (t); }
		public static float Clamp (float value, float min, float max) { return System.Math.Min (System.Math.Max (value, min), max); }
		public static float Clamp01 (float value) { return Clamp (value, 0f, 1f); }
		public static int FloorToInt (float f) { return (int)System.Math.Floor (f); }
		public static int RoundToInt (float f) { return (int)System.Math.Round (f); }
		public static float Min (float a, float b) { return System.Math.Min (a, b); }
		public static int Min (int a, int b) { return System.Math.Min (a, b); }
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();
		/// <summary>The maximum is excluded.</summary>
		public static int Range (int min, int max) { return max <= min ? min : random.Next (min, max); }
		/// <summary>The maximum is included.</summary>
		public static float Range (float min, float max) { return min + (float)random.NextDouble () * (max - min); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white { get { return new Color (1f, 1f, 1f); } }
		public static Color black { get { return new Color (0f, 0f, 0f); } }
		public static Color clear { get { return new Color (0f, 0f, 0f, 0f); } }
		public static Color Lerp (Color x, Color y, float t)
		{
			t = Mathf.Clamp01 (t);
			return new Color (x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
	}
}
