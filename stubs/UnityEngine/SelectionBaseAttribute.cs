// Stand-in for the Unity engine (host): UnityEngine.SelectionBaseAttribute

namespace UnityEngine
{
	public sealed class SelectionBaseAttribute : System.Attribute
	{
	}
}
