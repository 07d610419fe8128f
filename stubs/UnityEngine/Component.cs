// Stands in for Unity: Component, Behaviour, MonoBehaviour (messages, coroutines), yield instructions, attributes.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal bool awoken, started;

		public Transform transform { get { return gameObject.transform; } }
		public GameObject gameObject { get; internal set; }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }

		internal virtual bool isEnabled { get { return true; } }
		internal bool isLive { get { return !destroyed && awoken && isEnabled && gameObject.activeInHierarchy; } }

		internal void Wake()
		{
			if (!awoken)
			{
				awoken = true;
				StandIn.Send(this, "Awake");
			}
			if (isEnabled && !destroyed && gameObject.activeInHierarchy) StandIn.Send(this, "OnEnable");
		}

		internal void Kill(bool wasActive)
		{
			if (destroyed) return;
			if (wasActive && awoken && isEnabled) StandIn.Send(this, "OnDisable");
			if (awoken) StandIn.Send(this, "OnDestroy");
			StandIn.StopCoroutines(this);
			destroyed = true;
			if (!(this is Transform)) gameObject.components.Remove(this);
		}
	}

	public class Behaviour : Component
	{
		internal bool m_Enabled = true;
		internal override bool isEnabled { get { return m_Enabled; } }

		public bool enabled
		{
			get { return m_Enabled; }
			set
			{
				if (m_Enabled == value) return;
				m_Enabled = value;
				if (awoken && !destroyed && gameObject.inWorld && gameObject.activeInHierarchy) StandIn.Send(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (!gameObject.inWorld || !gameObject.activeInHierarchy || destroyed)
			{
				// Unity logs this as an error, not as a plain message.
				Debug.Log("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = this, routine = routine };
			co.stack.Push(routine);
			lock (StandIn.Sync) StandIn.coroutines.Add(co);
			co.Step();
			return co;
		}

		public void StopCoroutine(IEnumerator routine)
		{
			lock (StandIn.Sync)
				foreach (Coroutine co in StandIn.coroutines)
					if (co.owner == this && co.routine == routine) co.done = true;
		}

		public void StopCoroutine(Coroutine routine)
		{
			if (routine != null) routine.done = true;
		}

		public void StopAllCoroutines() { StandIn.StopCoroutines(this); }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	// Steps its routine; a nested IEnumerator runs in place, on top of the stack.
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal double resumeAt;
		internal int frame;
		internal bool done;

		internal bool Ready
		{
			get
			{
				if (done) return false;
				if (owner.destroyed || !owner.gameObject.activeInHierarchy) return !(done = true);
				if (frame == StandIn.frameCount) return false;
				if (wait is WaitForSeconds) return StandIn.now + 1e-4 >= resumeAt;
				if (wait is Coroutine c) return c.done;
				if (wait is AsyncOperation op) return op.isDone;
				return true;
			}
		}

		internal void Step()
		{
			frame = StandIn.frameCount;
			while (!done)
			{
				if (stack.Count == 0)
				{
					done = true;
					Coroutine[] all;
					lock (StandIn.Sync) all = StandIn.coroutines.ToArray();
					foreach (Coroutine waiting in all)
						if (waiting.wait == this && !waiting.done) waiting.Step();
					return;
				}
				IEnumerator top = stack.Peek();
				bool more;
				try { more = top.MoveNext(); }
				catch (Exception e)
				{
					StandIn.Error(e);
					done = true;
					return;
				}
				if (done) return;
				if (!more)
				{
					stack.Pop();
					continue;
				}
				if (top.Current is IEnumerator nested)
				{
					stack.Push(nested);
					continue;
				}
				wait = top.Current;
				if (wait is WaitForSeconds w) resumeAt = StandIn.now + w.seconds;
				if (!(wait is Coroutine c && c.done)) return;
			}
		}
	}

	public class AsyncOperation : YieldInstruction
	{
		internal string scene;
		public bool allowSceneActivation { get; set; } = true;
		public bool isDone { get; internal set; }
		public float progress { get; internal set; }
	}

	public sealed class SerializeField : Attribute
	{
	}

	public sealed class HideInInspector : Attribute
	{
	}

	public sealed class SelectionBaseAttribute : Attribute
	{
	}

	public sealed class ContextMenu : Attribute
	{
		public ContextMenu(string itemName) { }
	}
}
