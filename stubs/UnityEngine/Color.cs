// Stand-in for the Unity engine (host): UnityEngine.Color
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Color
	{
		public float a;
		public Color(float r, float g, float b, float a) { }
		public static Color yellow { get; }
		public static Color green { get; }
		public static Color red { get; }
		public static Color white { get; }
	}
}
