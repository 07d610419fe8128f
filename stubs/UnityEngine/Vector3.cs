// Stand-in for the Unity engine (host): UnityEngine.Vector3

namespace UnityEngine
{
	public struct Vector3
	{
		public float x;
		public float y;
		public float z;
		public Vector3(float x, float y, float z) { }
		public static Vector3 zero { get; }
		public static Vector3 one { get; }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return default; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return default; }
		public static Vector3 operator *(Vector3 a, float d) { return default; }
		public static bool operator ==(Vector3 lhs, Vector3 rhs) { return default; }
		public static bool operator !=(Vector3 lhs, Vector3 rhs) { return default; }
		public override bool Equals(object other) { return default; }
		public override int GetHashCode() { return default; }
	}
}
