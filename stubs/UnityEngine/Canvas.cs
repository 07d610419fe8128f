// Stand-in for the Unity engine (host): UnityEngine.Canvas

namespace UnityEngine
{
	public sealed class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}
}
