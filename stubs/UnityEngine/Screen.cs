// Stand-in for the Unity engine (host): UnityEngine.Screen

namespace UnityEngine
{
	public sealed class Screen
	{
		public static int width { get; }
		public static int height { get; }
		public static int sleepTimeout { get; set; }
	}
}
