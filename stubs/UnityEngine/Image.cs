// Stand-in for the Unity engine (host): UnityEngine.UI.Image

namespace UnityEngine.UI
{
	public class Image : MaskableGraphic
	{
		public Sprite sprite { get; set; }
	}
}
