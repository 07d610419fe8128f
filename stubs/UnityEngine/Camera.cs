// Stand-in for the Unity engine (host): UnityEngine.Camera

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
	}
}
