// Replacement for third-party NGUI: EventDelegate
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class EventDelegate
{
	public static EventDelegate Add(List<EventDelegate> list, Callback callback) { return default; }
	public delegate void Callback();
}
