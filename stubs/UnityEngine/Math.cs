// Stand-in for the Unity engine's math types (UnityEngine): vectors, rotations, colours, rays.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 down { get { return new Vector3(0, -1, 0); } }
		public static Vector3 left { get { return new Vector3(-1, 0, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 back { get { return new Vector3(0, 0, -1); } }

		/// <summary>
		/// Any index other than 0 or 1 reads z here, and there is no setter; Unity throws
		/// IndexOutOfRangeException for an index outside 0 to 2 and lets a component be set by
		/// index.
		/// </summary>
		public float this[int index] { get { return index == 0 ? x : index == 1 ? y : z; } }

		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }

		/// <summary>
		/// A zero vector gives NaN components here, since 1 / 0 is infinity and 0 times infinity is
		/// NaN; Unity returns Vector3.zero for a vector too short to normalise.
		/// </summary>
		public Vector3 normalized { get { return this * (1 / magnitude); } }

		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }

		public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
		{
			var distance = Distance(current, target);
			return distance <= maxDistanceDelta ? target : current + (target - current) * (maxDistanceDelta / distance);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		/// <summary>Equal within a hair, as Unity compares positions.</summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return Distance(a, b) < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return (x, y, z).GetHashCode(); }

		public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
	}

	/// <summary>A rotation; Euler angles apply about z, then x, then y, as in Unity.</summary>
	public struct Quaternion
	{
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion Euler(Vector3 euler)
		{
			Func<float, double> half = degrees => degrees * Math.PI / 360;
			Func<double, Vector3, Quaternion> about = (a, axis) =>
				new Quaternion((float)Math.Sin(a) * axis.x, (float)Math.Sin(a) * axis.y, (float)Math.Sin(a) * axis.z, (float)Math.Cos(a));
			return about(half(euler.y), Vector3.up) * about(half(euler.x), Vector3.right) * about(half(euler.z), Vector3.forward);
		}

		public Vector3 eulerAngles
		{
			get
			{
				var pitch = Math.Asin(Math.Clamp(2 * (w * x - y * z), -1, 1));
				var yaw = Math.Atan2(2 * (x * z + w * y), 1 - 2 * (x * x + y * y));
				var roll = Math.Atan2(2 * (x * y + w * z), 1 - 2 * (x * x + z * z));
				Func<double, float> degrees = r => (float)((r * 180 / Math.PI + 360) % 360);
				return new Vector3(degrees(pitch), degrees(yaw), degrees(roll));
			}
		}

		public static Quaternion operator *(Quaternion a, Quaternion b)
		{
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			var r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }

		public static Color grey { get { return new Color(0.5f, 0.5f, 0.5f); } }
		public static Color yellow { get { return new Color(1, 0.92f, 0.016f); } }
		public static Color red { get { return new Color(1, 0, 0); } }
		public static Color white { get { return new Color(1, 1, 1); } }

		public static Color Lerp(Color a, Color b, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
		}
	}

	public static class Mathf
	{
		public static float Clamp01(float value) { return value < 0 ? 0 : value > 1 ? 1 : value; }

		public static float Lerp(float a, float b, float t) { return a + (b - a) * Clamp01(t); }

		public static float Floor(float f) { return (float)Math.Floor(f); }

		/// <summary>Goes from 0 up to length and back, over and over, as t grows.</summary>
		public static float PingPong(float t, float length)
		{
			var r = t - Floor(t / (2 * length)) * 2 * length;
			return length - Math.Abs(r - length);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();

		public static Vector3 insideUnitSphere
		{
			get
			{
				while (true)
				{
					var p = new Vector3((float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1, (float)random.NextDouble() * 2 - 1);
					if (p.magnitude <= 1) return p;
				}
			}
		}
	}

	public struct Ray
	{
		public Vector3 origin { get; }
		public Vector3 direction { get; }

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public float distance { get; internal set; }
	}
}
