// Replacement for third-party NGUI: TweenRotation
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class TweenRotation : UITweener
{
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) { return default; }
}
