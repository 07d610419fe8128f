// Stand-in for the Unity engine (host): UnityEngine.Color

namespace UnityEngine
{
	public struct Color
	{
		public float a;
		public Color(float r, float g, float b, float a) { }
		public static Color yellow { get; }
		public static Color green { get; }
		public static Color red { get; }
		public static Color white { get; }
	}
}
