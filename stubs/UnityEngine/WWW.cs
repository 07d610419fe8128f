// Stand-in for the Unity engine (host): UnityEngine.WWW
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class WWW
	{
		public WWW(string url) { }
		public bool isDone { get; }
		public string error { get; }
		public string text { get; }
		public Texture2D texture { get; }
	}
}
