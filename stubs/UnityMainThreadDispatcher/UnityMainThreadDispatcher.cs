// Replacement for third-party UnityMainThreadDispatcher: UnityMainThreadDispatcher
using UnityEngine;

public class UnityMainThreadDispatcher : MonoBehaviour
{
	public static UnityMainThreadDispatcher Instance() { return default; }
	public void Enqueue(System.Action action) { }
}
