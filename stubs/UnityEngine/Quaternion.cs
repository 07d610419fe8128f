// Stand-in for the Unity engine (host): UnityEngine.Quaternion

namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion identity { get; }
		public static Quaternion Euler(Vector3 euler) { return default; }
	}
}
