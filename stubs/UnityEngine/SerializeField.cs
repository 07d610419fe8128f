// Stand-in for the Unity engine (host): UnityEngine.SerializeField

namespace UnityEngine
{
	public sealed class SerializeField : System.Attribute
	{
	}
}
