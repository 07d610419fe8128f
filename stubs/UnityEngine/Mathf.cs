// Stand-in for the Unity engine (host): UnityEngine.Mathf

namespace UnityEngine
{
	public struct Mathf
	{
		public const float PI = 3.1415927f;
		public static float Abs(float f) { return default; }
		public static float Sign(float f) { return default; }
	}
}
