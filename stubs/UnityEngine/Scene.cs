// Stand-in for the Unity engine (host): UnityEngine.SceneManagement.Scene

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }
	}
}
