// Stand-in for the Unity engine (host): UnityEngine.Screen
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class Screen
	{
		public static int width { get; }
		public static int height { get; }
		public static int sleepTimeout { get; set; }
	}
}
