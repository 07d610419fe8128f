// Stand-in for the Unity engine (host): UnityEngine.ContextMenu

namespace UnityEngine
{
	public sealed class ContextMenu : System.Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
