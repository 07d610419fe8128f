// Replacement for third-party NGUI: TweenPosition
using UnityEngine;

public class TweenPosition : UITweener
{
	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos) { return default; }
}
