// Replacement for third-party Facebook: Facebook.Unity.HideUnityDelegate

namespace Facebook.Unity
{
	public delegate void HideUnityDelegate(bool isUnityShown);
}
