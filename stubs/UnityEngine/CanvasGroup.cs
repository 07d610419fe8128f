// Stand-in for the Unity engine (host): UnityEngine.CanvasGroup

namespace UnityEngine
{
	public sealed class CanvasGroup : Behaviour
	{
		public float alpha { get; set; }
		public bool blocksRaycasts { get; set; }
	}
}
