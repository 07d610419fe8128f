// Stand-in for the Unity engine (host): UnityEngine.UI.Toggle

namespace UnityEngine.UI
{
	public class Toggle : Selectable
	{
		public bool isOn { get; set; }
	}
}
