// Stand-in for the Unity engine (host): UnityEngine.AudioClip

namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
