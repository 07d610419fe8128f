// Stand-in for the Unity engine (host): UnityEngine.UI.Shadow

namespace UnityEngine.UI
{
	public class Shadow : BaseMeshEffect
	{
	}
}
