// Stand-in for the Unity engine (host): UnityEngine.GameObject

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		public Transform transform { get; }
		public GameObject gameObject { get; }
		public bool activeSelf { get; }
		public void SetActive(bool value) { }
		public T GetComponent<T>() { return default; }
		public T GetComponentInChildren<T>() { return default; }
		public T[] GetComponentsInChildren<T>() { return default; }
		public T AddComponent<T>() where T : Component { return default; }
		public static GameObject FindGameObjectWithTag(string tag) { return default; }
	}
}
