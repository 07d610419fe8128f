// Stand-in for the Unity engine (host): UnityEngine.UI.Button
using UnityEngine.Events;

namespace UnityEngine.UI
{
	public class Button : Selectable
	{
		public ButtonClickedEvent onClick { get; set; }
		public class ButtonClickedEvent : UnityEvent
		{
		}
	}
}
