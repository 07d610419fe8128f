// Stand-in for the Unity engine (host): UnityEngine.AudioSource

namespace UnityEngine
{
	public sealed class AudioSource : Behaviour
	{
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume) { }
	}
}
