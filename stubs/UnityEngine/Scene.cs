// Stand-in for the Unity engine (host): UnityEngine.SceneManagement.Scene
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; }
	}
}
