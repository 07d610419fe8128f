// Stand-in for the Unity engine (host): UnityEngine.SceneManagement.SceneManager

namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
		public static void LoadScene(string sceneName) { }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return default; }
		public static Scene GetActiveScene() { return default; }
	}
}
