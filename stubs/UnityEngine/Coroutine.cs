// Stand-in for the Unity engine (host): UnityEngine.Coroutine

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
	}
}
