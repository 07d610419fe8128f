// Stand-in for the Unity engine (host): UnityEngine.NetworkReachability

namespace UnityEngine
{
	public enum NetworkReachability
	{
		ReachableViaLocalAreaNetwork = 2,
	}
}
