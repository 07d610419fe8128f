// Stands in for Unity: Application, Screen, SystemInfo, PlayerPrefs, WWW (real HTTP) and the Android bridge.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		NotReachable = 0,
		ReachableViaCarrierDataNetwork = 1,
		ReachableViaLocalAreaNetwork = 2,
	}

	public class Application
	{
		public static bool runInBackground { get; set; }
		public static int targetFrameRate { get; set; }
		public static string version { get; set; }
		public static NetworkReachability internetReachability { get; set; }

		static Application() { Reset(); }

		internal static void Reset()
		{
			// Fixed defaults (version "1.0", LAN reachability, a 1280x720 screen), where Unity
			// reports the build's version and the device's network and screen.
			version = "1.0";
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			runInBackground = false;
			targetFrameRate = -1;
			Screen.width = 1280;
			Screen.height = 720;
			Screen.sleepTimeout = 0;
		}

		public static void OpenURL(string url)
		{
			// Only records the URL; Unity opens it.
			lock (StandIn.Sync) StandIn.OpenedUrls.Add(url);
		}

		/// <summary>
		/// Only sets a flag; Unity ends the player.
		/// </summary>
		public static void Quit() { StandIn.QuitCalled = true; }

		public static AsyncOperation LoadLevelAsync(string levelName) { return SceneManager.LoadSceneAsync(levelName); }
	}

	public sealed class Screen
	{
		public static int width { get; set; } = 1280;
		public static int height { get; set; } = 720;
		public static int sleepTimeout { get; set; }
	}

	public sealed class SleepTimeout
	{
		public const int NeverSleep = -1;
	}

	public sealed class SystemInfo
	{
		/// <summary>
		/// The same value on every machine, unlike Unity's per-device identifier.
		/// </summary>
		public static string deviceUniqueIdentifier { get { return "standin-device-0001"; } }
	}

	public sealed class PlayerPrefs
	{
		/// <summary>
		/// Held in memory only, so values are lost when the process ends and Save does nothing,
		/// unlike Unity, which persists them.
		/// </summary>
		static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

		public static void SetString(string key, string value) { lock (prefs) prefs[key] = value; }
		public static string GetString(string key, string defaultValue = "") { lock (prefs) return prefs.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
		public static void SetInt(string key, int value) { lock (prefs) prefs[key] = value; }
		public static int GetInt(string key, int defaultValue = 0) { lock (prefs) return prefs.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
		public static bool HasKey(string key) { lock (prefs) return prefs.ContainsKey(key); }
		public static void DeleteAll() { lock (prefs) prefs.Clear(); }
		public static void Save() { }
	}

	// A real HTTP GET in the background; yielding it waits until it is done.
	public class WWW : IEnumerator
	{
		static readonly HttpClient http = new HttpClient();
		readonly string url;
		volatile bool done;
		string m_Error;
		byte[] data = new byte[0];

		public WWW(string url)
		{
			this.url = url;
			Interlocked.Increment(ref StandIn.pending);
			System.Threading.Tasks.Task.Run(async () =>
			{
				try
				{
					HttpResponseMessage reply = await http.GetAsync(url);
					data = await reply.Content.ReadAsByteArrayAsync();
					if (!reply.IsSuccessStatusCode) m_Error = (int)reply.StatusCode + " " + reply.ReasonPhrase;
				}
				catch (Exception e) { m_Error = e.Message; }
				done = true;
				Interlocked.Decrement(ref StandIn.pending);
			});
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? m_Error : null; } }
		public byte[] bytes { get { return done ? data : new byte[0]; } }
		public string text { get { return System.Text.Encoding.UTF8.GetString(bytes); } }

		// A PNG gives its size; anything else an 8x8 blank.
		public Texture2D texture
		{
			get
			{
				byte[] b = bytes;
				bool png = b.Length >= 24 && b[1] == 'P' && b[2] == 'N' && b[3] == 'G';
				return new Texture2D { name = url, width = png ? Size(b, 16) : 8, height = png ? Size(b, 20) : 8 };
			}
		}

		static int Size(byte[] b, int at) { return b[at] << 24 | b[at + 1] << 16 | b[at + 2] << 8 | b[at + 3]; }

		object IEnumerator.Current { get { return null; } }
		bool IEnumerator.MoveNext() { return !done; }
		void IEnumerator.Reset() { }
		public void Dispose() { }
	}

	// The Android bridge of the device stand-in: records "className.method(arg1,arg2)" in StandIn.AndroidCalls.
	public class AndroidJavaObject : IDisposable
	{
		internal readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { Record(methodName, args); }

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			return typeof(FieldType) == typeof(AndroidJavaObject) ? (FieldType)(object)new AndroidJavaObject(fieldName) : default;
		}

		public ReturnType CallStatic<ReturnType>(string methodName, params object[] args)
		{
			Record(methodName, args);
			return typeof(ReturnType) == typeof(AndroidJavaObject) ? (ReturnType)(object)new AndroidJavaObject(methodName) : default;
		}

		void Record(string method, object[] args)
		{
			lock (StandIn.Sync) StandIn.AndroidCalls.Add(className + "." + method + "(" + string.Join(",", args.Select(a => a?.ToString())) + ")");
		}

		public override string ToString() { return className; }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
