// Stand-in for the Unity engine, not the engine: the vectors, rotations and maths that the game uses.
using System;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public float magnitude { get { return MathF.Sqrt(x * x + y * y + z * z); } }

		public void Normalize() {
			float length = magnitude;
			// Unity also gives zero for lengths up to 1e-5; this stub only for exactly zero.
			this = length > 0 ? this / length : zero;
		}

		public void Set(float x, float y, float z) {
			this = new Vector3(x, y, z);
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return a * d; }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		/// <summary>
		/// Exact per-component comparison in this stub, whereas Unity's == treats vectors within
		/// about 1e-5 as equal.
		/// </summary>
		public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object other) { return other is Vector3 v && this == v; }
		public override int GetHashCode() { return HashCode.Combine(x, y, z); }
	}

	public struct Quaternion {
		internal float x, y, z, w;

		public static Quaternion identity { get { return new Quaternion { w = 1 }; } }

		// A zero axis gives the identity.
		public static Quaternion AngleAxis(float angle, Vector3 axis) {
			if (axis.magnitude == 0) { return identity; }
			axis.Normalize();
			float half = angle / Mathf.Rad2Deg / 2, sin = MathF.Sin(half);
			return new Quaternion { x = axis.x * sin, y = axis.y * sin, z = axis.z * sin, w = MathF.Cos(half) };
		}
	}

	public struct Bounds {
		public Vector3 min, max;
	}

	public static class Mathf {
		public const float PI = MathF.PI;
		public const float Rad2Deg = 180 / MathF.PI;

		public static float Sin(float f) { return MathF.Sin(f); }
		public static float Atan2(float y, float x) { return MathF.Atan2(y, x); }
		public static float Abs(float f) { return MathF.Abs(f); }
	}
}
