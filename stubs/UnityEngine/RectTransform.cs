// Stand-in for the Unity engine (host): UnityEngine.RectTransform

namespace UnityEngine
{
	public sealed class RectTransform : Transform
	{
		public Rect rect { get; }
		public Vector2 sizeDelta { get; set; }
	}
}
