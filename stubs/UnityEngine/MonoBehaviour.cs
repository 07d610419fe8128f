// Stand-in for the Unity engine (host): UnityEngine.MonoBehaviour
using System.Collections;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine) { return default; }
		public void StopCoroutine(IEnumerator routine) { }
		public void StopCoroutine(Coroutine routine) { }
	}
}
