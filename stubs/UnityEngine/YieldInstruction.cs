// Stand-in for the Unity engine (host): UnityEngine.YieldInstruction

namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
