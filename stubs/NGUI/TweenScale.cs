// Replacement for third-party NGUI: TweenScale
using UnityEngine;

public class TweenScale : UITweener
{
	public static TweenScale Begin(GameObject go, float duration, Vector3 scale) { return default; }
}
