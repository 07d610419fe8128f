// Replacement for third-party NGUI: TweenRotation
using UnityEngine;

public class TweenRotation : UITweener
{
	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot) { return default; }
}
