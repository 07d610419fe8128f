// Stand-in for the Unity engine (host): UnityEngine.Debug

namespace UnityEngine
{
	public class Debug
	{
		public static void Log(object message) { }
	}
}
