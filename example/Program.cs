// The start: plays Unity's part for the first scene and no more. It starts the server stand-in with
// example/replies, points the game's server setting at it, builds the splash scene (SplashViewController
// with its loading bar, percent text and receive-thread object), runs frames and prints what the player
// would see, until LoginScene is asked for.
using System;
using System.IO;
using System.Linq;
using StandInServer;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

static class Program
{
	static void Set(object target, string field, object value)
	{
		StandIn.Field(target, field).SetValue(target, value);
	}

	static int Main()
	{
		using (var server = new GameServer(Path.Combine(AppContext.BaseDirectory, "replies")))
		{
			server.Log = line => Console.WriteLine("server got: " + line);
			UDPConnection.Host = "127.0.0.1";
			UDPConnection.Port = server.UdpPort;
			UDPConnection.WebHandlerUrl = server.HttpUrl;

			Slider slider = null;
			Text percent = null;
			StandIn.RegisterScene("SplashScene", () =>
			{
				GameObject splash = new GameObject("Splash");
				slider = new GameObject("Slider").AddComponent<Slider>();
				slider.maxValue = 100;
				percent = new GameObject("Percent").AddComponent<Text>();
				SplashViewController controller = splash.AddComponent<SplashViewController>();
				Set(controller, "sliderLoading", slider);
				Set(controller, "txtPercentLoading", percent);
				Set(controller, "_ReceiveThread", new GameObject("ReceiveThread"));
			});
			SceneManager.LoadScene("SplashScene");

			string shown = null;
			for (int frame = 0; frame < 2000 && !StandIn.ScenesLoaded.Contains("LoginScene"); frame++)
			{
				StandIn.Run(0.1f);
				string now = "loading: " + (BaseGameController.popupLoading != null ? BaseGameController.popupLoading.GetComponent<LoadingController>().Content.text : "-")
					+ string.Concat(StandIn.FindAll<CanvasManager>().Where(p => p.GetComponent<LoadingController>() == null)
						.Select(p => "  popup: " + p.Dialog.GetComponent<DialogManager>().contentText.text));
				if (now != shown) Console.WriteLine(shown = now);
				if (percent.text.EndsWith("0%")) Console.WriteLine("  bar " + percent.text);
			}
			foreach (string error in StandIn.Logs.Where(l => l.StartsWith("Exception"))) Console.WriteLine(error);
			Console.WriteLine("scenes asked for: " + string.Join(", ", StandIn.ScenesLoaded));
			return StandIn.ScenesLoaded.Contains("LoginScene") ? 0 : 1;
		}
	}
}
