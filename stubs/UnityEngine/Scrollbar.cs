// Stand-in for the Unity engine (host): UnityEngine.UI.Scrollbar

namespace UnityEngine.UI
{
	public class Scrollbar : Selectable
	{
		public float value { get; set; }
	}
}
