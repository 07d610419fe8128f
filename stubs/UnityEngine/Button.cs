// Stand-in for the Unity engine (host): UnityEngine.UI.Button
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.UI
{
	public class Button : Selectable
	{
		public ButtonClickedEvent onClick { get; set; }
		public class ButtonClickedEvent : UnityEvent
		{
		}
	}
}
