// Stand-in for the Unity engine (host): UnityEngine.Resources

namespace UnityEngine
{
	public sealed class Resources
	{
		public static Object Load(string path) { return default; }
		public static Object Load(string path, System.Type systemTypeInstance) { return default; }
		public static T Load<T>(string path) where T : Object { return default; }
		public static AsyncOperation UnloadUnusedAssets() { return default; }
	}
}
