// Stand-in for the Unity engine (host): UnityEngine.PlayerPrefs

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		public static void SetString(string key, string value) { }
		public static void SetInt(string key, int value) { }
		public static int GetInt(string key, int defaultValue) { return defaultValue; }
		public static void Save() { }
	}
}
