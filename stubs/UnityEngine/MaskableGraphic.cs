// Stand-in for the Unity engine (host): UnityEngine.UI.MaskableGraphic

namespace UnityEngine.UI
{
	public abstract class MaskableGraphic : Graphic
	{
	}
}
