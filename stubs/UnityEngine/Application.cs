// Stand-in for the Unity engine (host): UnityEngine.Application

namespace UnityEngine
{
	public class Application
	{
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; }
		public static string version { get; }
		public static NetworkReachability internetReachability { get; }
		public static void OpenURL(string url) { }
		public static void Quit() { }
		public static AsyncOperation LoadLevelAsync(string levelName) { return default; }
	}
}
