// Stand-in for the Unity engine (host): UnityEngine.Transform
using System.Collections;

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
