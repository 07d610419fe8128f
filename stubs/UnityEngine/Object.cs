// Stand-in for the Unity engine (host): UnityEngine.Object

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		public static T Instantiate<T>(T original) where T : Object { return default; }
		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object { return default; }
		public static void Destroy(Object obj) { }
		public static void Destroy(Object obj, float t) { }
		public static void DontDestroyOnLoad(Object target) { }
	}
}
