// Replacement for third-party NGUI: UITweener
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public Method method;
	public List<EventDelegate> onFinished;
	public enum Method
	{
	}
}
