// Stand-in for the Unity engine (host): UnityEngine.SleepTimeout

namespace UnityEngine
{
	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
}
