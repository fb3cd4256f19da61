// Stand-in for the Unity engine (a host that is not rebuilt): values, input, the device and the
// application, with only the members the game's scripts call. What a phone would do (vibrate,
// load a level, quit) is kept in Host's record.
using System;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }

		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }

		internal static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
		internal static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
		internal Vector3 normalized { get { float m = (float)Math.Sqrt(Dot(this, this)); return m > 0 ? this * (1 / m) : this; } }

		public override string ToString() { return string.Format("({0:F1}, {1:F1}, {2:F1})", x, y, z); }
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		internal static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

		/// The shortest rotation that turns fromDirection into toDirection.
		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
		{
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			float d = Vector3.Dot(a, b);
			Vector3 axis = Vector3.Cross(a, b);
			if (d < -0.999999f)
			{
				// Opposite directions: half a turn about any axis square to them.
				axis = Vector3.Cross(Math.Abs(a.x) < 0.9f ? new Vector3(1, 0, 0) : new Vector3(0, 1, 0), a).normalized;
				return new Quaternion(axis.x, axis.y, axis.z, 0);
			}
			float n = (float)Math.Sqrt(Vector3.Dot(axis, axis) + (1 + d) * (1 + d));
			return new Quaternion(axis.x / n, axis.y / n, axis.z / n, (1 + d) / n);
		}

		internal static Vector3 Rotate(Quaternion q, Vector3 v)
		{
			var u = new Vector3(q.x, q.y, q.z);
			Vector3 t = Vector3.Cross(u, v) * 2;
			Vector3 c = Vector3.Cross(u, t);
			return new Vector3(v.x + q.w * t.x + c.x, v.y + q.w * t.y + c.y, v.z + q.w * t.z + c.z);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }

		internal bool Contains(float px, float py) { return px >= x && px < x + width && py >= y && py < y + height; }
	}

	public struct ContactPoint
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public ContactPoint[] contacts { get; internal set; }
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		public RequireComponent(Type requiredComponent) { }
	}

	public static class Random
	{
		static readonly System.Random generator = new System.Random();

		/// A whole number from min up to but not including max; min when both are equal.
		public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }
	}

	/// The host sets the screen's size; 1920 by 1080 unless it says otherwise.
	public static class Screen
	{
		public static int width { get; set; } = 1920;
		public static int height { get; set; } = 1080;
	}

	public static class Handheld
	{
		public static void Vibrate() { Host.Vibrations++; }
	}

	public enum KeyCode { Escape = 27 }

	public static class Input
	{
		/// True during the frame after the host pressed that key.
		public static bool GetKeyDown(KeyCode key) { return Host.keyDown == key; }
	}

	public static class Application
	{
		/// The level is loaded at the end of the frame.
		public static void LoadLevel(string name) { Host.pendingLevel = name; }
		public static void LoadLevel(int index) { LoadLevel(index.ToString()); }
		public static void Quit() { Host.Quit = true; }
	}
}
