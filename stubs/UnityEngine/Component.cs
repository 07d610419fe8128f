// Stand-in for the Unity engine (host): UnityEngine.Component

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
