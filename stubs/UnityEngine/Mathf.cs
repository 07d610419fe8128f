// Stand-in for the Unity engine (host): UnityEngine.Mathf
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Mathf
	{
		public const float PI = 3.1415927f;
		public static float Abs(float f) { return default; }
		public static float Sign(float f) { return default; }
	}
}
