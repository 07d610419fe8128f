// Stand-in for the Unity engine (host): UnityEngine.Vector2
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x;
		public Vector2(float x, float y) { }
	}
}
