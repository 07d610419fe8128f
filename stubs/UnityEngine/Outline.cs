// Stand-in for the Unity engine (host): UnityEngine.UI.Outline

namespace UnityEngine.UI
{
	public class Outline : Shadow
	{
	}
}
