// Stand-in for the Unity engine (host): UnityEngine.AsyncOperation

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation { get; set; }
	}
}
