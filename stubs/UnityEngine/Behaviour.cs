// Stand-in for the Unity engine (host): UnityEngine.Behaviour

namespace UnityEngine
{
	public class Behaviour : Component
	{
		public bool enabled { get; set; }
	}
}
