// Stand-in for the Unity engine (host): UnityEngine.UI.ToggleGroup
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ToggleGroup : UIBehaviour
	{
	}
}
