// Stand-in for the Unity engine (host): UnityEngine.EventSystems.UIBehaviour

namespace UnityEngine.EventSystems
{
	public class UIBehaviour : MonoBehaviour
	{
	}
}
