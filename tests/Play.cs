using System;
using System.Collections;
using System.IO;
using System.Linq;
using System.Reflection;
using StandInServer;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The one test helper: a fresh world and game statics, the server stand-in on 127.0.0.1, objects with
/// their serialized fields, replies and frames.
/// </summary>
static class Play
{
	static GameServer server;
	static readonly string replies = Path.Combine(Path.GetTempPath(), "game-replies-" + Environment.ProcessId);

	public static GameServer Server { get { return server; } }

	/// <summary>An empty world, cleared statics, no reply files, the game pointed at the server stand-in.</summary>
	public static void Begin()
	{
		StandIn.Reset();
		UDPConnection.getInstance().disconnectServer();
		BaseGameController.topController = null;
		BaseGameController.myPlayer = null;
		BaseGameController.appConfig = new AppConfig();
		BaseGameController.MusicBg = null;
		BaseGameController.popupLoading = null;
		BaseGameController.ListShop.Clear();
		BaseGameController.onChangeScene = false;
		BaseGameController.PopupTaiXiu = null;
		BaseGameController.MiniGame = null;
		lock (GlobalData.ListRespone.SyncRoot) GlobalData.ListRespone.Clear();
		GlobalData.newGame = null;
		GlobalData.matchManager = null;
		MPHelper.AdminTool = false;
		OnhandCardController.IsChiaBai = false;
		if (server == null)
		{
			Directory.CreateDirectory(replies);
			server = new GameServer(replies);
			server.Log = line => { };
		}
		foreach (string file in Directory.GetFiles(replies)) File.Delete(file);
		Settle();
		lock (server.Requests) server.Requests.Clear();
		UDPConnection.Host = "127.0.0.1";
		UDPConnection.Port = server.UdpPort;
		UDPConnection.WebHandlerUrl = server.HttpUrl;
	}

	/// <summary>The server stand-in answers command N with this JSON (an object, or an array of replies).</summary>
	public static void Answer(int command, string json)
	{
		// Written aside and moved in whole: the server's threads may be reading the file this moment.
		string file = Path.Combine(replies, command + ".json");
		File.WriteAllText(file + ".tmp", json);
		File.Move(file + ".tmp", file, true);
	}

	/// <summary>A reply as the receive thread queues it, for BaseGameController.Update to hand on.</summary>
	public static void Reply(string json)
	{
		lock (GlobalData.ListRespone.SyncRoot) GlobalData.ListRespone.Enqueue(MiniJSON.Json.Deserialize(json));
	}

	/// <summary>Every request the server stand-in got, one line each ("udp {...}" or "http 0=50&amp;...").</summary>
	public static string[] Requests()
	{
		lock (server.Requests) return server.Requests.ToArray();
	}

	/// <summary>The requests the server stand-in got with command N ("0"), as dictionaries.</summary>
	public static IDictionary[] Sent(int command)
	{
		Settle();
		lock (server.Requests)
			return server.Requests.Where(r => r.StartsWith("udp "))
				.Select(r => (IDictionary)MiniJSON.Json.Deserialize(r.Substring(4)))
				.Where(d => d != null && d["0"] != null && d["0"].ToString() == command.ToString()).ToArray();
	}

	// Datagrams may still be on their way to the server's thread: wait until its count holds still.
	static void Settle()
	{
		for (int seen = -1, i = 0; i < 50 && seen != server.Requests.Count; i++)
		{
			seen = server.Requests.Count;
			System.Threading.Thread.Sleep(2);
		}
	}

	public static GameObject Obj(string name, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}

	/// <summary>Adds a component and sets its fields, private ones too: Add&lt;T&gt;(go, "field", value, ...).</summary>
	public static T Add<T>(GameObject go, params object[] fields) where T : Component
	{
		T component = go.AddComponent<T>();
		for (int i = 0; i < fields.Length; i += 2)
		{
			FieldInfo f = Field(component, (string)fields[i]);
			if (!f.IsPublic && f.GetCustomAttribute<SerializeField>() == null) throw new ArgumentException(typeof(T).Name + "." + f.Name + " is not serialized");
			f.SetValue(component, fields[i + 1]);
		}
		return component;
	}

	public static void Set(object target, string field, object value)
	{
		Field(target, field).SetValue(target, value);
	}

	public static object Get(object target, string field)
	{
		return Field(target, field).GetValue(target);
	}

	static FieldInfo Field(object target, string field)
	{
		return StandIn.Field(target, field) ?? throw new ArgumentException(target.GetType().Name + " has no field " + field);
	}

	/// <summary>Runs frames until the condition holds; false after maxSeconds of simulated time.</summary>
	public static bool Until(Func<bool> condition, float maxSeconds = 5)
	{
		return StandIn.RunUntil(condition, maxSeconds);
	}

	public static void Run(float seconds)
	{
		StandIn.Run(seconds);
	}

	/// <summary>The text of the first active popup of that prefab ("Popups/X" instantiates as "X(Clone)").</summary>
	public static GameObject Popup(string prefabName)
	{
		return StandIn.Find(prefabName + "(Clone)");
	}

	/// <summary>Exceptions the game threw inside frames (Unity logs them and goes on).</summary>
	public static string[] Errors()
	{
		lock (StandIn.Sync) return StandIn.Logs.Where(l => l.StartsWith("Exception")).ToArray();
	}

	/// <summary>A fresh world with the screen's controller and its player panel, then the player (42, 1,000) logged in.</summary>
	public static BaseGameController Host()
	{
		Begin();
		BaseGameController.appConfig.gameConFig = new GameConfig { CashOut = true, Currency = "Gold" };
		GameObject home = Obj("Home");
		GameObject panel = Obj("Player", home);
		Add<OutGamePlayerController>(panel, "txtName", Add<Text>(Obj("Name", panel)), "txtMoney", Add<Text>(Obj("Money", panel)));
		BaseGameController host = Add<BaseGameController>(home, "PlayerUI", panel);
		StandIn.Frame();
		BaseGameController.myPlayer = new UserModel { Uid = 42, UserName = "an", Money = 1000 };
		return host;
	}

	public static string Money { get { return BaseGameController.topController.PlayerUI.GetComponent<OutGamePlayerController>().txtMoney.text; } }

	/// <summary>Whether an open dialog shows this message.</summary>
	public static bool Said(string msg)
	{
		return StandIn.FindAll<DialogManager>().Any(d => d.contentText != null && d.contentText.text == msg);
	}

	public static T Dialog<T>(string popup)
	{
		return Popup(popup).GetComponent<CanvasManager>().Dialog.GetComponent<T>();
	}
}
