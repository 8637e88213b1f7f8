// A stand-in for the Unity engine, not the engine: the vectors, rotations and random numbers that
// the scripts in src/ use. The space is left-handed: forward is +z, right +x, up +y.
using System;
using System.Globalization;

namespace UnityEngine {

	public struct Vector2 {
		public float x, y;

		public Vector2 (float x, float y){
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y, 0);
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z){
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3 (0, 0, 0);
		public static Vector3 up => new Vector3 (0, 1, 0);
		public static Vector3 down => new Vector3 (0, -1, 0);
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);

		public static float Distance (Vector3 a, Vector3 b){
			return (a - b).magnitude;
		}

		// The direction turns by angle and the length changes linearly; t is clamped to 0..1.
		public static Vector3 Slerp (Vector3 a, Vector3 b, float t){
			t = Math.Clamp (t, 0f, 1f);
			float ma = a.magnitude, mb = b.magnitude;
			float angle = ma * mb == 0 ? 0 : MathF.Acos (Math.Clamp ((a.x * b.x + a.y * b.y + a.z * b.z) / (ma * mb), -1f, 1f));
			if (MathF.Sin (angle) < 1e-5f) {
				return a + (b - a) * t;
			}
			var direction = a * (MathF.Sin ((1 - t) * angle) / ma) + b * (MathF.Sin (t * angle) / mb);
			return direction * ((ma + (mb - ma) * t) / MathF.Sin (angle));
		}

		public override string ToString (){
			return string.Format (CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		// Degrees, turning about z, then x, then y; built from the half angles.
		public static Quaternion Euler (Vector3 angles){
			float cx = MathF.Cos (radians (angles.x / 2)), sx = MathF.Sin (radians (angles.x / 2));
			float cy = MathF.Cos (radians (angles.y / 2)), sy = MathF.Sin (radians (angles.y / 2));
			float cz = MathF.Cos (radians (angles.z / 2)), sz = MathF.Sin (radians (angles.z / 2));
			return new Quaternion {
				x = sx * cy * cz + cx * sy * sz,
				y = cx * sy * cz - sx * cy * sz,
				z = cx * cy * sz - sx * sy * cz,
				w = cx * cy * cz + sx * sy * sz
			};
		}

		public static Vector3 operator * (Quaternion q, Vector3 v){
			var u = new Vector3 (q.x, q.y, q.z);
			var t = cross (u, v) * 2;
			return v + t * q.w + cross (u, t);
		}

		// Each angle in 0..360. Looking straight up or down, the roll is folded into the turn about y.
		public Vector3 eulerAngles {
			get {
				Vector3 forward = this * new Vector3 (0, 0, 1), right = this * new Vector3 (1, 0, 0), up = this * Vector3.up;
				float pitch = MathF.Asin (Math.Clamp (-forward.y, -1f, 1f)), yaw, roll = 0;
				if (MathF.Abs (forward.y) < 0.9999f) {
					yaw = MathF.Atan2 (forward.x, forward.z);
					roll = MathF.Atan2 (right.y, up.y);
				} else {
					yaw = MathF.Atan2 (-right.z, right.x);
				}
				return new Vector3 (degrees (pitch), degrees (yaw), degrees (roll));
			}
		}

		static float radians (float degrees) => degrees * MathF.PI / 180;

		static float degrees (float radians){
			float d = MathF.Round (radians * 180 / MathF.PI, 4);
			return (d % 360 + 360) % 360;
		}

		static Vector3 cross (Vector3 a, Vector3 b) => new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
	}

	public static class Random {
		static readonly System.Random random = new System.Random ();

		// min inclusive, max exclusive; min where max is not above min.
		public static int Range (int min, int max){
			return max > min ? random.Next (min, max) : min;
		}
	}
}
