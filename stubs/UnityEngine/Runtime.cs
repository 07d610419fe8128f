// Stands in for Unity: the player loop and the host's handle on it (StandIn), Time, Debug and SceneManager.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
	public static class StandIn
	{
		public static readonly object Sync = new object();
		public static float FrameTime = 0.02f;
		public static bool Verbose;
		public static string ResourcesFolder = DefaultResources;
		public static readonly List<string> ScenesLoaded = new List<string>();
		public static readonly List<string> OpenedUrls = new List<string>();
		public static readonly List<string> AndroidCalls = new List<string>();
		public static readonly List<string> Sounds = new List<string>();
		public static readonly List<string> Logs = new List<string>();
		public static bool QuitCalled;

		static string DefaultResources { get { return System.IO.Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Component> comps = new List<Component>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<(Object obj, double time)> destroys = new List<(Object, double)>();
		internal static readonly List<AsyncOperation> loads = new List<AsyncOperation>();
		static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
		internal static double now, clock;
		internal static int frameCount, pending;
		internal static bool building;
		internal static string activeScene = "";

		public static void RegisterScene(string name, Action build)
		{
			lock (Sync) scenes[name] = build;
		}

		public static void Frame() { Frame(FrameTime); }

		// Sync guards the lists only; game code is never called while it is held (worker threads take it too).
		public static void Frame(float dt)
		{
			frameCount++;
			clock += dt;
			Time.deltaTime = dt * Time.timeScale;
			now += Time.deltaTime;
			for (AsyncOperation op; (op = NextLoad()) != null; ) Load(op);
			foreach (Component c in Snapshot(comps))
				if (!c.started && c.isLive)
				{
					c.started = true;
					Send(c, "Start");
				}
			// Only Start and Update are sent by this loop; unlike Unity, it sends no FixedUpdate
			// or LateUpdate.
			foreach (Component c in Snapshot(comps))
				if (c.started && c.isLive) Send(c, "Update");
			foreach (Coroutine co in Snapshot(coroutines))
				if (co.Ready) co.Step();
			while (true)
			{
				List<(Object obj, double time)> due;
				lock (Sync)
				{
					due = destroys.FindAll(d => d.time <= now + 1e-4);
					destroys.RemoveAll(due.Contains);
				}
				if (due.Count == 0) break;
				foreach (var d in due) DestroyNow(d.obj);
			}
			lock (Sync)
			{
				coroutines.RemoveAll(co => co.done);
				comps.RemoveAll(c => c.destroyed);
				objects.RemoveAll(g => g.destroyed);
			}
		}

		internal static T[] Snapshot<T>(List<T> list)
		{
			lock (Sync) return list.ToArray();
		}

		static AsyncOperation NextLoad()
		{
			lock (Sync)
			{
				foreach (AsyncOperation waiting in loads) waiting.progress = 0.9f;
				if (loads.Count == 0 || !loads[0].allowSceneActivation) return null;
				AsyncOperation op = loads[0];
				loads.RemoveAt(0);
				return op;
			}
		}

		public static void Run(float seconds)
		{
			for (double end = clock + seconds - 1e-4; clock < end; )
			{
				Settle();
				Frame();
			}
		}

		public static bool RunUntil(Func<bool> condition, float maxSeconds)
		{
			for (double end = clock + maxSeconds - 1e-4; !condition(); Thread.Sleep(1))
			{
				if (clock >= end) return false;
				Settle();
				Frame();
			}
			return true;
		}

		// Simulated time waits (up to 5 real seconds) for HTTP replies and worker threads in flight, so runs repeat.
		static void Settle()
		{
			var watch = System.Diagnostics.Stopwatch.StartNew();
			while ((pending > 0 || BeardedManStudios.Threading.Task.running > 0 || ThreadPool.PendingWorkItemCount > 0) && watch.ElapsedMilliseconds < 5000) Thread.Sleep(1);
		}

		public static void Reset()
		{
			lock (Sync)
			{
				foreach (GameObject go in objects)
				{
					go.destroyed = true;
					foreach (Component c in go.components) c.destroyed = true;
				}
				objects.Clear();
				comps.Clear();
				coroutines.Clear();
				destroys.Clear();
				loads.Clear();
				scenes.Clear();
				ScenesLoaded.Clear();
				OpenedUrls.Clear();
				AndroidCalls.Clear();
				Sounds.Clear();
				Logs.Clear();
				QuitCalled = false;
				now = clock = 0;
				frameCount = 0;
				building = false;
				activeScene = "";
				FrameTime = 0.02f;
				ResourcesFolder = DefaultResources;
				Time.deltaTime = 0;
				Time.timeScale = 1;
				EventSystem.current = null;
				Application.Reset();
				PlayerPrefs.DeleteAll();
				lock (Resources.cache) Resources.cache.Clear();
				lock (UnityMainThreadDispatcher.queue) UnityMainThreadDispatcher.queue.Clear();
				Facebook.Unity.FB.Reset();
			}
		}

		public static void Click(GameObject go)
		{
			if (EventSystem.current == null) EventSystem.current = new GameObject("EventSystem").AddComponent<EventSystem>();
			EventSystem.current.SetSelectedGameObject(go);
			Button button = go.GetComponent<Button>();
			Toggle toggle = go.GetComponent<Toggle>();
			if (!go.activeInHierarchy) return;
			try
			{
				if (button != null && button.interactable && button.enabled) button.onClick.Invoke();
				else if (button == null && toggle != null && toggle.interactable && toggle.enabled) toggle.Click();
			}
			catch (Exception e) { Error(e); }
		}

		/// <summary>A serialized field by name, private or inherited, as the Inspector sets it; null when none.</summary>
		public static FieldInfo Field(object target, string name)
		{
			FieldInfo f = null;
			for (Type t = target.GetType(); t != null && f == null; t = t.BaseType)
				f = t.GetField(name, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return f;
		}

		/// <summary>The host's look into the world: the first active object of that name, or null.</summary>
		public static GameObject Find(string name)
		{
			lock (Sync) return objects.FirstOrDefault(g => !g.destroyed && g.name == name && g.activeInHierarchy);
		}

		/// <summary>Every live component of type T in the world's active objects.</summary>
		public static List<T> FindAll<T>()
		{
			lock (Sync) return comps.Where(c => !c.destroyed && c.gameObject.activeInHierarchy).OfType<T>().ToList();
		}

		public static void ApplicationPause(bool paused) { Broadcast("OnApplicationPause", paused); }
		public static void ApplicationQuit() { Broadcast("OnApplicationQuit", null); }

		static void Broadcast(string message, object arg)
		{
			foreach (Component c in Snapshot(comps))
				if (!c.destroyed && c.awoken && c.gameObject.activeInHierarchy) Send(c, message, arg);
		}

		internal static void LoadScene(AsyncOperation op)
		{
			lock (Sync)
			{
				ScenesLoaded.Add(op.scene);
				loads.Add(op);
			}
		}

		static void Load(AsyncOperation op)
		{
			foreach (GameObject go in Snapshot(objects))
				if (!go.destroyed && go.transform.parent == null && !go.keep) DestroyNow(go);
			activeScene = op.scene;
			// A scene name that was never registered still destroys the old scene's objects and
			// becomes the active scene, with nothing built; Unity instead logs an error and loads
			// nothing for a scene it cannot find.
			scenes.TryGetValue(op.scene, out Action build);
			building = true;
			try { build?.Invoke(); }
			finally { building = false; }
			foreach (Component c in Snapshot(comps))
				if (!c.awoken && !c.destroyed && c.gameObject.activeInHierarchy) c.Wake();
			op.progress = 1;
			op.isDone = true;
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				go.Kill(go.inWorld && go.activeInHierarchy);
				go.transform.Attach(null);
			}
			else if (obj is Component c)
			{
				// Destroying a Transform is silently ignored here, where Unity refuses it with an
				// error.
				if (!(c is Transform)) c.Kill(c.gameObject.inWorld && c.gameObject.activeInHierarchy);
			}
			else obj.destroyed = true;
		}

		internal static void StopCoroutines(Component owner)
		{
			lock (Sync)
				foreach (Coroutine co in coroutines)
					if (co.owner == (object)owner) co.done = true;
		}

		// Calls a Unity message found by name on the component's type (private or inherited).
		internal static void Send(Component c, string message, object arg = null)
		{
			MethodInfo m = Message(c.GetType(), message);
			if (m == null) return;
			try
			{
				object r = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (r is System.Collections.IEnumerator e && c is MonoBehaviour mb) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Error(e.InnerException); }
		}

		static MethodInfo Message(Type type, string name)
		{
			lock (messages)
			{
				if (messages.TryGetValue((type, name), out MethodInfo found)) return found;
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
				return messages[(type, name)] = found;
			}
		}

		internal static void Error(Exception e)
		{
			Debug.Log("Exception: " + e);
			Console.Error.WriteLine("Exception: " + e);
		}
	}

	public class Time
	{
		public static float time { get { return (float)StandIn.now; } }
		public static float deltaTime { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static int frameCount { get { return StandIn.frameCount; } }
	}

	public class Debug
	{
		public static void Log(object message)
		{
			string line = message == null ? "Null" : message.ToString();
			lock (StandIn.Sync) StandIn.Logs.Add(line);
			if (StandIn.Verbose) Console.WriteLine(line);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public class SceneManager
	{
		public static void LoadScene(string sceneName) { LoadSceneAsync(sceneName); }

		public static AsyncOperation LoadSceneAsync(string sceneName)
		{
			var op = new AsyncOperation { scene = sceneName };
			StandIn.LoadScene(op);
			return op;
		}

		/// <summary>
		/// Before the first scene load the name here is empty, while in Unity some scene is always
		/// active.
		/// </summary>
		public static Scene GetActiveScene() { return new Scene { name = StandIn.activeScene }; }
	}
}
