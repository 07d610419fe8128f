// Replacement for third-party Facebook: Facebook.Unity.FB

namespace Facebook.Unity
{
	public sealed class FB
	{
		public static bool IsInitialized { get; }
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null) { }
		public static void ActivateApp() { }
	}
}
