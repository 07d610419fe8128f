// Replacement for third-party UnityMainThreadDispatcher: UnityMainThreadDispatcher
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class UnityMainThreadDispatcher : MonoBehaviour
{
	public static UnityMainThreadDispatcher Instance() { return default; }
	public void Enqueue(System.Action action) { }
}
