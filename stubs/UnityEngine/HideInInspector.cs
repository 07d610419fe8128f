// Stand-in for the Unity engine (host): UnityEngine.HideInInspector

namespace UnityEngine
{
	public sealed class HideInInspector : System.Attribute
	{
	}
}
