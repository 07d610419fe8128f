// Stand-in for the Unity engine (host): UnityEngine.Component
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Component : Object
	{
		public Transform transform { get; }
		public GameObject gameObject { get; }
		public T GetComponent<T>() { return default; }
		public T GetComponentInChildren<T>() { return default; }
	}
}
