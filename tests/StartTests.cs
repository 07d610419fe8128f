/*
 * Exercises the splash screen's config load, the update prompts, the connection's request and
 * reply path, and login. Each test starts with Play.Begin, then either queues reply 50 or marks
 * the config as loaded. It builds the splash or a bare BaseGameController, then checks the scene
 * requested in StandIn.ScenesLoaded, the saved preferences and the popups shown.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The splash and app config, the server connection, the login reply.</summary>
public class StartTests
{
	/// <summary>
	/// The closing brace is left off so each test can append an update flag (b for optional, a for
	/// forced) before closing it. v is the config version saved as configVer, and d is the
	/// currency.
	/// </summary>
	const string Config = "{\"0\":50,\"9\":1,\"v\":3,\"c\":\"http://127.0.0.1/download\",\"d\":\"Gold\"";

	/// <summary>
	/// Builds the splash by hand with a slider from 0 to 100, wired by field name; the bar reaching
	/// 100 is what makes the percent text read 100%.
	/// </summary>
	static SplashViewController Splash(out Slider slider, out Text percent)
	{
		GameObject go = Play.Obj("Splash");
		slider = Play.Add<Slider>(Play.Obj("Slider", go));
		slider.maxValue = 100;
		percent = Play.Add<Text>(Play.Obj("Percent", go));
		return Play.Add<SplashViewController>(go, "sliderLoading", slider, "txtPercentLoading", percent, "_ReceiveThread", Play.Obj("Receive"));
	}

	static bool Asked(string scene)
	{
		return StandIn.ScenesLoaded.Contains(scene);
	}

	[Fact]
	public void WithoutUpdateTheBarFillsAndLoginLoadsWithTheConfigSaved()
	{
		Play.Begin();
		Play.Answer(50, Config + "}");
		Splash(out Slider slider, out Text percent);
		StandIn.Frame();
		Assert.Equal("Đang tải dữ liệu...", BaseGameController.popupLoading.GetComponent<LoadingController>().Content.text);
		Assert.True(Play.Until(() => Asked("LoginScene"), 10));
		Assert.Equal(100, slider.value);
		Assert.Equal("100%", percent.text);
		// Both the version and the raw config JSON are saved to PlayerPrefs.
		Assert.Equal(3, PlayerPrefs.GetInt("configVer", 0));
		Assert.Contains("\"v\":3", PlayerPrefs.GetString("SaveAppconFig"));
		Assert.Equal("Gold", BaseGameController.appConfig.gameConFig.Currency);
		Assert.Contains(Play.Requests(), r => r.StartsWith("http 0=50&"));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void OptionalUpdateOffersUpdateOrSkipToLogin()
	{
		Play.Begin();
		Play.Answer(50, Config + ",\"b\":1}");
		Splash(out Slider slider, out Text percent);
		Assert.True(Play.Until(() => Play.Popup("Popup") != null, 10));
		DialogManager dialog = Play.Popup("Popup").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>();
		Assert.Equal("Đã có phiên bản mới bạn có muốn update không ?", dialog.contentText.text);
		// Three seconds pass without an answer and login is not loaded; only the close button
		// moves on.
		Play.Run(3);
		Assert.False(Asked("LoginScene"));
		StandIn.Click(dialog.btnClose);
		StandIn.Frame();
		Assert.True(Asked("LoginScene"));
		Assert.Empty(StandIn.OpenedUrls);
	}

	[Fact]
	public void ForcedUpdateOpensTheDownloadAndQuits()
	{
		Play.Begin();
		Play.Answer(50, Config + ",\"a\":1}");
		Splash(out Slider slider, out Text percent);
		Assert.True(Play.Until(() => Play.Popup("NotificationOutGame") != null, 10));
		DialogManager dialog = Play.Popup("NotificationOutGame").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>();
		Assert.Equal("Cập nhật", dialog.btnClose.GetComponentInChildren<Text>().text);
		StandIn.Click(dialog.btnClose);
		// The close button, relabelled for the update, opens the config's download link c and
		// quits, and login never loads.
		Assert.Equal(new[] { "http://127.0.0.1/download" }, StandIn.OpenedUrls);
		Assert.True(StandIn.QuitCalled);
		Play.Run(3);
		Assert.False(Asked("LoginScene"));
	}

	[Fact]
	public void ALoadedConfigSkipsTheRequest()
	{
		Play.Begin();
		// A non-null gameConFig counts as already loaded, so no http request is made.
		BaseGameController.appConfig.gameConFig = new GameConfig();
		Splash(out Slider slider, out Text percent);
		Assert.True(Play.Until(() => Asked("LoginScene"), 5));
		Assert.DoesNotContain(Play.Requests(), r => r.StartsWith("http"));
	}

	[Fact]
	public void RequestsReachTheServerAndItsRepliesReachTheController()
	{
		Play.Begin();
		BaseGameController.appConfig.gameConFig = new GameConfig();
		// Request code 0, the ping, is answered with a 72 message that shows in
		// NotificationOutGame.
		Play.Answer(0, "{\"0\":72,\"9\":1,\"2\":\"Xin chào\"}");
		Play.Add<BaseGameController>(Play.Obj("Home"));
		StandIn.Frame();
		UDPConnection.getInstance().sendRequest(RequestDataModel.PingToServer());
		Assert.True(Play.Until(() => Play.Popup("NotificationOutGame") != null));
		Assert.Single(Play.Sent(0));
		Assert.Equal("Xin chào", Play.Popup("NotificationOutGame").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().contentText.text);
		// Push sends a reply with no request behind it, and it opens a second dialog.
		Assert.True(Play.Server.Push("{\"0\":72,\"9\":1,\"2\":\"Lần hai\"}"));
		Assert.True(Play.Until(() => StandIn.FindAll<DialogManager>().Any(d => d.contentText != null && d.contentText.text == "Lần hai")));
	}

	[Fact]
	public void LoginSignsItsTicksAndTheReplyOpensHome()
	{
		Play.Begin();
		BaseGameController.appConfig.gameConFig = new GameConfig();
		Play.Add<BaseGameController>(Play.Obj("Login"));
		StandIn.Frame();
		// HashSHA1 returns the lowercase hex SHA-1 digest, checked here on abc.
		Assert.Equal("a9993e364706816aba3e25717850c26c9cd0d89d", TDCClientUtil.HashSHA1("abc"));
		System.Collections.IDictionary login = (System.Collections.IDictionary)MiniJSON.Json.Deserialize(RequestDataModel.loginData("an", "pw").ToString());
		// The login's signature s is the SHA-1 of its tick value t, a fixed string and the device
		// id, joined in that order.
		Assert.Equal(TDCClientUtil.HashSHA1(login["t"] + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId), login["s"]);
		Play.Reply(LoginReply);
		Assert.True(Play.Until(() => Asked("HomeScene")));
		Assert.Equal(LoginUid, BaseGameController.myPlayer.Uid);
		Assert.True(UDPConnection.getInstance().isLogged);

		// The next scene's controller pings while logged in; quitting disconnects.
		StandIn.Frame();
		Play.Add<BaseGameController>(Play.Obj("Home"));
		Play.Run(5);
		// Once logged in, the home controller pings, and over five seconds the ping count reaches
		// two.
		Assert.True(Play.Until(() => Play.Sent(0).Length == 2, 1));
		StandIn.ApplicationQuit();
		// Quitting the application disconnects and clears isLogged.
		Assert.False(UDPConnection.getInstance().isLogged);
	}

	// The login reply's keys are UserModel.PasterDataLogin's.
	const int LoginUid = 42;
	const string LoginReply = "{\"0\":1,\"9\":1,\"3\":42,\"4\":\"an\",\"5\":1000}";
}
