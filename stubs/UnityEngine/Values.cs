// Plain stand-in for the Unity engine (not the engine): vectors, rays, time, chance, input and saved ints.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		// Equal when nearly the same point.
		public static bool operator ==(Vector3 a, Vector3 b) { Vector3 d = a - b; return d.x * d.x + d.y * d.y + d.z * d.z < 1e-10f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 && this == (Vector3)o; }
		public override int GetHashCode() { return 0; }

		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = System.Math.Clamp(t, 0f, 1f);
			return a + (b - a) * t;
		}
	}

	public struct Quaternion {
		public float x, y, z, w;

		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		internal static Quaternion AngleAxis(float degrees, Vector3 axis) {
			double half = degrees * System.Math.PI / 360, length = System.Math.Sqrt(axis.x * axis.x + axis.y * axis.y + axis.z * axis.z);
			float s = (float)(System.Math.Sin(half) / length);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)System.Math.Cos(half));
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
				a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		public static Vector3 operator *(Quaternion q, Vector3 v) {
			Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
			return new Vector3(r.x, r.y, r.z);
		}
	}

	public struct Ray {
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit {
		public Transform transform;
	}

	public static class Physics {
		// The ray runs along +z: of the enabled colliders whose box holds its point, the nearest.
		public static bool Raycast(Ray ray, out RaycastHit hit) {
			hit = new RaycastHit();
			foreach (GameObject g in Engine.scene.Where(g => g.activeInHierarchy && g.collider && g.collider.enabled).OrderBy(g => g.transform.position.z)) {
				Vector3 p = g.transform.position, size = g.collider.size;
				if (p.z >= ray.origin.z && System.Math.Abs(p.x - ray.origin.x) <= size.x / 2 && System.Math.Abs(p.y - ray.origin.y) <= size.y / 2) {
					hit.transform = g.transform;
					return true;
				}
			}
			return false;
		}
	}

	public static class Time {
		// The frame's step times timeScale.
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1;
		internal static float time;
	}

	public static class Random {
		internal static System.Random generator = new System.Random();

		// max is left out.
		public static int Range(int min, int max) { return generator.Next(min, max); }
	}

	// Kept in memory for the run; a missing key reads 0.
	public static class PlayerPrefs {
		internal static readonly Dictionary<string, int> values = new Dictionary<string, int>();
		public static int GetInt(string key) { int v; return values.TryGetValue(key, out v) ? v : 0; }
		public static void SetInt(string key, int value) { values[key] = value; }
	}

	public static class Debug {
		public static void Log(object message) { System.Console.WriteLine(message); }
	}

	public static class Screen {
		/// <summary>
		/// The screen size is fixed at 1280 by 720 in this stub. Unity reports the real window or
		/// display size.
		/// </summary>
		public static int width { get { return 1280; } }
		public static int height { get { return 720; } }
	}

	/// <summary>
	/// Only three keys exist in this stub, unlike Unity's full KeyCode list.
	/// </summary>
	public enum KeyCode { Mouse0, Escape, U }

	// Set by the host for one frame.
	public static class Input {
		internal static KeyCode? down;
		public static Vector3 mousePosition { get; internal set; }
		/// <summary>
		/// At most one key counts as pressed in a frame in this stub, while Unity can report
		/// several at once.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return down == key; }
	}
}
