// Replacement for third-party NGUI: UITweener
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public abstract class UITweener : MonoBehaviour
{
	public Method method;
	public List<EventDelegate> onFinished;
	public enum Method
	{
	}
}
