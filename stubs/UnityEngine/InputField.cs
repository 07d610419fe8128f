// Stand-in for the Unity engine (host): UnityEngine.UI.InputField

namespace UnityEngine.UI
{
	public class InputField : Selectable
	{
		public string text { get; set; }
	}
}
