// Stand-in for the Unity engine (host): UnityEngine.UI.ScrollRect
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class ScrollRect : UIBehaviour
	{
		public Scrollbar horizontalScrollbar { get; set; }
	}
}
