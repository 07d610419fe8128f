// Stand-in for the Unity engine (host): UnityEngine.EventSystems.EventSystem

namespace UnityEngine.EventSystems
{
	public class EventSystem : UIBehaviour
	{
		public static EventSystem current { get; set; }
		public GameObject currentSelectedGameObject { get; }
	}
}
