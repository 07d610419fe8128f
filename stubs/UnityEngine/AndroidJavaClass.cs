// Stand-in for the Unity engine (host): UnityEngine.AndroidJavaClass

namespace UnityEngine
{
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) { }
	}
}
