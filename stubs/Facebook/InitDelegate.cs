// Replacement for third-party Facebook: Facebook.Unity.InitDelegate

namespace Facebook.Unity
{
	public delegate void InitDelegate();
}
