// Replaces the third-party Facebook SDK: a sign-in service stand-in; Init reports initialised at once.
namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);

	public sealed class FB
	{
		public static bool IsInitialized { get; private set; }
		public static int ActivateCalls;

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		public static void ActivateApp() { ActivateCalls++; }

		internal static void Reset()
		{
			IsInitialized = false;
			ActivateCalls = 0;
		}
	}
}
