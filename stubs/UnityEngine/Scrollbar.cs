// Stand-in for the Unity engine (host): UnityEngine.UI.Scrollbar
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.UI
{
	public class Scrollbar : Selectable
	{
		public float value { get; set; }
	}
}
