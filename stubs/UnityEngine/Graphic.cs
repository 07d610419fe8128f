// Stand-in for the Unity engine (host): UnityEngine.UI.Graphic
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class Graphic : UIBehaviour
	{
		public virtual Color color { get; set; }
	}
}
