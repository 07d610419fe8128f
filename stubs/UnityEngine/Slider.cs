// Stand-in for the Unity engine (host): UnityEngine.UI.Slider
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		public float value { get; set; }
		public float maxValue { get; set; }
	}
}
