// Stand-in for the Unity engine (host): UnityEngine.Animator

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public void Play(string stateName) { }
		public void SetTrigger(string name) { }
	}
}
