// Stand-in for the Unity engine (host): UnityEngine.Time
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Time
	{
		public static float deltaTime { get; }
		public static float timeScale { get; set; }
	}
}
