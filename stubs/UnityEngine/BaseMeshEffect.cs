// Stand-in for the Unity engine (host): UnityEngine.UI.BaseMeshEffect
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public abstract class BaseMeshEffect : UIBehaviour
	{
	}
}
