// Stand-in for the Unity engine (host): UnityEngine.Texture2D

namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
	}
}
