// Replaces the third-party UnityMainThreadDispatcher: queued actions run in its Update, on the frame loop.
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates its own object when none exists, where the published dispatcher throws instead.
/// </summary>
public class UnityMainThreadDispatcher : MonoBehaviour
{
	internal static readonly Queue<Action> queue = new Queue<Action>();
	static UnityMainThreadDispatcher instance;

	public static UnityMainThreadDispatcher Instance()
	{
		lock (StandIn.Sync)
		{
			if (instance == null) instance = new GameObject("UnityMainThreadDispatcher").AddComponent<UnityMainThreadDispatcher>();
			return instance;
		}
	}

	public void Enqueue(Action action)
	{
		lock (queue) queue.Enqueue(action);
	}

	void Awake()
	{
		if (instance == null) instance = this;
	}

	void Update()
	{
		while (true)
		{
			Action action;
			lock (queue)
			{
				if (queue.Count == 0) return;
				action = queue.Dequeue();
			}
			action();
		}
	}
}
