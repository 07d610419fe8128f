// Stand-in for the Unity engine (host): UnityEngine.Events.UnityEvent
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		public void AddListener(UnityAction call) { }
	}
}
