// Replaces the third-party NGUI: UITweener, TweenScale / TweenPosition / TweenRotation and EventDelegate.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();
	readonly Callback callback;

	public EventDelegate(Callback call) { callback = call; }

	public void Execute() { callback?.Invoke(); }

	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		EventDelegate found = list.Find(d => d.callback == callback);
		if (found != null) return found;
		var added = new EventDelegate(callback);
		list.Add(added);
		return added;
	}

	public static void Execute(List<EventDelegate> list)
	{
		foreach (EventDelegate d in list.ToArray()) d.Execute();
	}
}

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public Method method;
	public List<EventDelegate> onFinished = new List<EventDelegate>();
	public float duration = 1;
	public float tweenFactor;

	protected abstract void OnUpdate(float factor);

	// Adds or reuses the tween on go and restarts it; a zero duration shows the end at once and finishes
	// in the next Update.
	protected static T Begin<T>(GameObject go, float duration) where T : UITweener
	{
		T tween = go.GetComponent<T>();
		if (tween == null) tween = go.AddComponent<T>();
		tween.duration = duration;
		tween.tweenFactor = 0;
		tween.enabled = true;
		return tween;
	}

	protected T Started<T>() where T : UITweener
	{
		if (duration <= 0) OnUpdate(1);
		return (T)this;
	}

	void Update()
	{
		// Each tween plays once from 0 to 1: NGUI's UITweener also has a start delay, Loop and
		// PingPong styles and an animation curve, none of which this stub has.
		tweenFactor = duration > 0 ? Math.Min(1, tweenFactor + Time.deltaTime / duration) : 1;
		OnUpdate(Ease(tweenFactor));
		if (tweenFactor < 1) return;
		enabled = false;
		EventDelegate.Execute(onFinished);
	}

	float Ease(float f)
	{
		switch (method)
		{
			case Method.EaseIn: return 1 - (float)Math.Sin(Math.PI / 2 * (1 - f));
			case Method.EaseOut: return (float)Math.Sin(Math.PI / 2 * f);
			case Method.EaseInOut: return f - (float)(Math.Sin(2 * Math.PI * f) / (2 * Math.PI));
			case Method.BounceIn: return 1 - Bounce(1 - f);
			case Method.BounceOut: return Bounce(f);
			default: return f;
		}
	}

	static float Bounce(float f)
	{
		if (f < 0.363636f) return 7.5685f * f * f;
		if (f < 0.727272f) return 7.5625f * (f -= 0.545454f) * f + 0.75f;
		if (f < 0.90909f) return 7.5625f * (f -= 0.818181f) * f + 0.9375f;
		return 7.5625f * (f -= 0.9545454f) * f + 0.984375f;
	}
}

public class TweenScale : UITweener
{
	public Vector3 from, to;

	public static TweenScale Begin(GameObject go, float duration, Vector3 scale)
	{
		TweenScale tween = Begin<TweenScale>(go, duration);
		tween.from = go.transform.localScale;
		tween.to = scale;
		return tween.Started<TweenScale>();
	}

	protected override void OnUpdate(float factor) { transform.localScale = Vector3.LerpUnclamped(from, to, factor); }
}

public class TweenPosition : UITweener
{
	public Vector3 from, to;

	public static TweenPosition Begin(GameObject go, float duration, Vector3 pos)
	{
		TweenPosition tween = Begin<TweenPosition>(go, duration);
		tween.from = go.transform.localPosition;
		tween.to = pos;
		return tween.Started<TweenPosition>();
	}

	protected override void OnUpdate(float factor) { transform.localPosition = Vector3.LerpUnclamped(from, to, factor); }
}

public class TweenRotation : UITweener
{
	public Vector3 from, to;

	public static TweenRotation Begin(GameObject go, float duration, Quaternion rot)
	{
		TweenRotation tween = Begin<TweenRotation>(go, duration);
		// Reads and writes world Euler angles through transform.eulerAngles, where NGUI's
		// TweenRotation works on the local rotation.
		tween.from = go.transform.eulerAngles;
		tween.to = rot.eulerAngles;
		return tween.Started<TweenRotation>();
	}

	protected override void OnUpdate(float factor) { transform.eulerAngles = Vector3.LerpUnclamped(from, to, factor); }
}
