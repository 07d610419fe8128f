// Stand-in for the Unity engine (host): UnityEngine.Transform
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Transform : Component, System.Collections.IEnumerable
	{
		public Vector3 position { get; set; }
		public Vector3 localPosition { get; set; }
		public Vector3 localScale { get; set; }
		public Vector3 eulerAngles { get; set; }
		public Transform parent { get; set; }
		public Transform root { get; }
		public int childCount { get; }
		public void SetParent(Transform parent) { }
		public Transform GetChild(int index) { return default; }
		public IEnumerator GetEnumerator() { return default; }
	}
}
