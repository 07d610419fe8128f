// Stand-in for the Unity engine (host): UnityEngine.Events.UnityAction

namespace UnityEngine.Events
{
	public delegate void UnityAction();
}
