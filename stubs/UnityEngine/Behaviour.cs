// Stand-in for the Unity engine (host): UnityEngine.Behaviour
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; }
	}
}
