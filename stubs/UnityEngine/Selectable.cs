// Stand-in for the Unity engine (host): UnityEngine.UI.Selectable
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Selectable : UIBehaviour
	{
		public bool interactable { get; set; }
	}
}
