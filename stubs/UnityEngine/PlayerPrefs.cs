// Stand-in for the Unity engine (host): UnityEngine.PlayerPrefs

namespace UnityEngine
{
	public sealed class PlayerPrefs
	{
		public static void SetString(string key, string value) { }
	}
}
