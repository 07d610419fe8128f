// Stand-in for the Unity engine (host): UnityEngine.WWW

namespace UnityEngine
{
	public class WWW
	{
		public WWW(string url) { }
		public bool isDone { get; }
		public string error { get; }
		public string text { get; }
		public Texture2D texture { get; }
	}
}
