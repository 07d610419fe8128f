// Stand-in for the Unity engine (host): UnityEngine.WaitForSeconds

namespace UnityEngine
{
	public sealed class WaitForSeconds : YieldInstruction
	{
		public WaitForSeconds(float seconds) { }
	}
}
