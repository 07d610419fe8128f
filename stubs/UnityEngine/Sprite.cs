// Stand-in for the Unity engine (host): UnityEngine.Sprite

namespace UnityEngine
{
	public sealed class Sprite : Object
	{
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return default; }
	}
}
