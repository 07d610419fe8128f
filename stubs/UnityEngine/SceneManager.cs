// Stand-in for the Unity engine (host): UnityEngine.SceneManagement.SceneManager
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	public class SceneManager
	{
		public static void LoadScene(string sceneName) { }
		public static AsyncOperation LoadSceneAsync(string sceneName) { return default; }
		public static Scene GetActiveScene() { return default; }
	}
}
