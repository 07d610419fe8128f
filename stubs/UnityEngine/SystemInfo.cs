// Stand-in for the Unity engine (host): UnityEngine.SystemInfo

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		public static string deviceUniqueIdentifier { get; }
	}
}
