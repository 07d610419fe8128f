// Stand-in for the Unity engine (host): UnityEngine.Events.UnityEvent

namespace UnityEngine.Events
{
	public class UnityEvent
	{
		public void AddListener(UnityAction call) { }
	}
}
