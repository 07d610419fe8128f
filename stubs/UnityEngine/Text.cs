// Stand-in for the Unity engine (host): UnityEngine.UI.Text

namespace UnityEngine.UI
{
	public class Text : MaskableGraphic
	{
		public virtual string text { get; set; }
	}
}
