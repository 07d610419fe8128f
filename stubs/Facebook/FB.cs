// Replacement for third-party Facebook: Facebook.Unity.FB
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Facebook.Unity
{
	public sealed class FB
	{
		public static bool IsInitialized { get; }
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null) { }
		public static void ActivateApp() { }
	}
}
