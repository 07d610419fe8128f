// Stand-in for the Unity engine (host): UnityEngine.Vector2

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public Vector2(float x, float y) { }
	}
}
