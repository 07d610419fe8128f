// Stand-in for the Unity engine (host): UnityEngine.UI.Slider

namespace UnityEngine.UI
{
	public class Slider : Selectable
	{
		public float value { get; set; }
		public float maxValue { get; set; }
	}
}
