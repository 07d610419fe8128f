// Stand-in for the Unity engine (host): UnityEngine.Time

namespace UnityEngine
{
	public class Time
	{
		public static float deltaTime { get; }
		public static float timeScale { get; set; }
	}
}
