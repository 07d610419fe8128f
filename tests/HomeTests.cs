/*
 * Builds the home scene as HomeController expects it and checks what it shows on start, how it
 * rejoins an unfinished match, picks a game, logs out and handles invitations. Begin resets the
 * shared state, sets the config and my player and registers HomeScene to rebuild through Home, so
 * a scene load inside a test runs the same builder. The static fields keep the texts and objects
 * of the last build for the assertions.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The home screen and invitations.</summary>
public class HomeTests
{
	static Text headline, unread, rate;
	static GameObject badge, cashOut;

	static void Begin(int unreadMsg = 0, int match = 0, int channel = 0, bool cashOutOn = false)
	{
		Play.Begin();
		BaseGameController.appConfig.gameConFig = new GameConfig { CashOut = cashOutOn, HeadLine = "Chào mừng", percentSafe = 5.5f, msgEventSafe = "Nạp thẻ" };
		// Games 8 and 18 are listed with these values and game 2 is not; the selection tests pick
		// all three.
		BaseGameController.appConfig.gameConFig.listGame[8] = 4;
		BaseGameController.appConfig.gameConFig.listGame[18] = 0;
		BaseGameController.myPlayer = new UserModel { Uid = 42, UserName = "an", UnreadMsg = unreadMsg, MatchReJoined = match, channel = channel };
		Play.Answer(51, "{\"0\":51,\"9\":1,\"j\":[]}");
		StandIn.RegisterScene("HomeScene", () => Home());
	}

	// The home scene as Unity holds it: the controller and its serialized references.
	static HomeController Home()
	{
		GameObject go = Play.Obj("Home");
		badge = Play.Obj("UnRead", go);
		badge.SetActive(false);
		unread = Play.Add<Text>(Play.Obj("Count", badge));
		GameObject news = Play.Obj("ThongBao", go);
		headline = Play.Add<Text>(Play.Obj("Text", news));
		cashOut = Play.Obj("BtnCashOut", go);
		rate = Play.Add<Text>(Play.Obj("Rate", go));
		GameObject mini = Play.Obj("MiniGame");
		Play.Add<Canvas>(mini);
		return Play.Add<HomeController>(go, "BgMusic", Play.Obj("Music"), "UnReadMsg", badge, "TxtUnReadMsg", unread, "ThongBao", news, "BtnCashOut", cashOut,
			"TxtEventRate", rate, "TxtEventMsg", Play.Add<Text>(Play.Obj("EventMsg", go)), "MiniGameTemd", mini);
	}

	static InvitedCellComponent[] Rows() { return StandIn.FindAll<InvitedCellComponent>().ToArray(); }

	static string Invite(int game, string match) { return "{\"0\":77,\"9\":1,\"a\":" + game + ",\"2\":\"an mời bạn\",\"8\":\"" + match + "\"}"; }

	[Fact]
	public void StartShowsBadgeHeadlineRateAndTheNewsOnce()
	{
		Begin(unreadMsg: 3, cashOutOn: true);
		HomeController home = Home();
		StandIn.Frame();
		// The badge shows the unread count, headline and rate come from the config with 5.5 shown
		// as "+5.5%", and the cash-out button shows because CashOut is on.
		Assert.Equal((true, "3", "Chào mừng", "+5.5%", true), (badge.activeSelf, unread.text, headline.text, rate.text, cashOut.activeSelf));
		GameObject music = BaseGameController.MusicBg, mini = BaseGameController.MiniGame;
		Assert.True(music.activeSelf);
		Assert.True(Play.Until(() => home.currentPopup != null, 1));
		Assert.Equal("PopupEvent(Clone)", home.currentPopup.transform.parent.name);
		// Reply 0 replaces the headline, and reply 51's 'a' the event rate, 7 giving "+7%".
		Play.Reply("{\"0\":0,\"9\":1,\"2\":\"Tin mới\"}");
		Assert.True(Play.Until(() => headline.text == "Tin mới"));
		Play.Reply("{\"0\":51,\"9\":1,\"a\":7,\"2\":\"Nạp thẻ\",\"j\":[]}");
		Assert.True(Play.Until(() => rate.text == "+7%"));
		// Reloading HomeScene builds a fresh Home, yet the event popup does not open again,
		// MusicBg and MiniGame keep the first objects and only one HomeController remains.
		home.goToScecen("HomeScene");
		Play.Run(1);
		Assert.Null(Play.Popup("PopupEvent"));
		Assert.Equal((music, mini), (BaseGameController.MusicBg, BaseGameController.MiniGame));
		Assert.Single(StandIn.FindAll<HomeController>());
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AnInterruptedMatchIsRejoinedByItsChannel()
	{
		// With channel 18 the Tai Xiu popup opens; with every channel MatchReJoined is reset to
		// -1.
		Begin(match: 77, channel: 18);
		Home();
		StandIn.Frame();
		Assert.NotNull(Play.Popup("PopupTaiXiu"));
		Assert.Equal(-1, BaseGameController.myPlayer.MatchReJoined);
		Assert.False(cashOut.activeSelf);
		foreach ((int channel, string key) in new[] { (4, "d"), (8, "a") })
		{
			Begin(match: 77, channel: channel);
			Home();
			StandIn.Frame();
			Assert.Equal("Vào bàn...", BaseGameController.popupLoading.GetComponent<LoadingController>().Content.text);
			Assert.True(Play.Until(() => Play.Sent(59).Length == 1));
			System.Collections.IDictionary join = Play.Sent(59)[0];
			// The join request 59 carries the match id in '8' and the channel as a string under
			// 'd' for channel 4 or 'a' for channel 8; only channel 4 also sends '3'.
			Assert.Equal(("77", channel.ToString(), channel == 4), (join["8"], join[key], join["3"] != null));
			Assert.Equal((channel, -1), (BaseGameController.appConfig.gameID, BaseGameController.myPlayer.MatchReJoined));
			Assert.Null(Play.Popup("PopupEvent"));
		}
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void SelectingAGameRefusesDisabledOnesAndLoadsItsScene()
	{
		Begin();
		HomeController home = Home();
		StandIn.Frame();
		GameObject button = Play.Obj("XITO", home.gameObject);
		// Picking 2 and then 8 at once yields one notice and no scene, and the clicked button
		// returns to scale 1; a later pick of 8 shows the loading and loads RoomScene.
		StandIn.Click(button);
		home.SelectGameWin52(2);
		home.SelectGameWin52(8);
		Play.Run(0.4f);
		Assert.Equal(new[] { "Game đang được phát triển, bạn vui lòng đợi bản cập nhật sau." }, CommonTests.Notices());
		Assert.Equal(1f, button.transform.localScale.x, 3);
		home.SelectGameWin52(8);
		Play.Run(0.4f);
		Assert.Equal(("Đang tải dữ liệu...", 8), (BaseGameController.popupLoading.GetComponent<LoadingController>().Content.text, BaseGameController.appConfig.gameID));
		Assert.Equal(new[] { "RoomScene" }, StandIn.ScenesLoaded);

		Begin();
		home = Home();
		StandIn.Frame();
		button = Play.Obj("XITO", home.gameObject);
		StandIn.Click(button);
		home.SelectGameID(2);
		// SelectGameID scales the clicked button to 1.2 and back to 1 within 0.2 seconds.
		Assert.Equal(1.2f, button.transform.localScale.x, 3);
		Play.Run(0.2f);
		Assert.Equal(1f, button.transform.localScale.x, 3);
		Assert.Single(CommonTests.Notices());
		Assert.Empty(StandIn.ScenesLoaded);
		home.SelectGameID(18);
		home.SelectGameID(8);
		BaseGameController.appConfig.admin = true;
		home.SelectGameID(8);
		home.SelectGame();
		Assert.Equal(2, BaseGameController.appConfig.gameID);
		// Game 18 loads the Tai Xiu scene, 8 the room, 8 with admin set the admin room, and
		// SelectGame the room again, leaving gameID at 2.
		Assert.Equal(new[] { "Tai Xiu", "RoomScene", "AdminRoomScene", "RoomScene" }, StandIn.ScenesLoaded);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void BackLogsOutThroughTheConfirm()
	{
		Begin();
		PlayerPrefs.SetInt("LastChanelLogin", 3);
		BaseGameController.appConfig.LastChanelLogin = 3;
		HomeController home = Home();
		StandIn.Frame();
		home.BackAction();
		DialogManager confirm = Play.Popup("Popup").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>();
		Assert.Equal("Bạn có muốn đăng xuất  game không?", confirm.contentText.text);
		StandIn.Click(confirm.btn1);
		Assert.True(Play.Until(() => Play.Sent(71).Length == 1));
		Assert.Equal(new[] { "LoginScene" }, StandIn.ScenesLoaded);
		// Confirming sends 71 and returns to LoginScene; the stored LastChanelLogin is set to 0,
		// not deleted, since a missing key would give the default 3 here.
		Assert.Equal(0, PlayerPrefs.GetInt("LastChanelLogin", 3));
	}

	[Fact]
	public void InvitationsOpenRowsThatJoinOrGoUntilTurnedOff()
	{
		Begin();
		HomeController home = Home();
		StandIn.Frame();
		Play.Reply(Invite(4, "m4"));
		Play.Reply(Invite(8, "m8"));
		Assert.True(Play.Until(() => Rows().Length == 2));
		Assert.Same(home.PopupInvited, Play.Popup("Popup Invited Play"));
		InvitedCellComponent[] rows = Rows();
		Assert.Equal(("m8", "an mời bạn"), (((Text)Play.Get(rows[1], "TxtMatchID")).text, ((Text)Play.Get(rows[1], "Txtcontent")).text));
		foreach (InvitedCellComponent row in rows) StandIn.Click(row.transform.Find("BtnAgree").gameObject);
		Assert.Equal("Đang tải dữ liệu ...", BaseGameController.popupLoading.GetComponent<LoadingController>().Content.text);
		Assert.True(Play.Until(() => Play.Sent(59).Length == 2));
		// Each accept sends a 59 with the match id in '8', the invite's game as a string in 'd'
		// and 1 in 'c'.
		Assert.Equal(new object[] { "m4", "4", 1L, "m8", "8", 1L }, Play.Sent(59).SelectMany(r => new[] { r["8"], r["d"], r["c"] }));

		InvitedController invited = home.PopupInvited.GetComponent<InvitedController>();
		Toggle toggle = (Toggle)Play.Get(invited, "_toggleShowPopup");
		Assert.False(toggle.isOn);
		// The toggle starts off; clicking it turns appConfig.Invited off, after which a new
		// invitation adds no row.
		StandIn.Click(toggle.gameObject);
		Assert.False(BaseGameController.appConfig.Invited);
		Play.Reply(Invite(8, "m9"));
		Play.Run(0.5f);
		Assert.Equal(2, Rows().Length);
		// The popup stays while a row remains and is destroyed once the last row is cancelled; a
		// later invitation, with Invited still off, opens none.
		StandIn.Click(rows[0].transform.Find("BtnCancel").gameObject);
		Play.Run(0.6f);
		Assert.True(home.PopupInvited.GetComponent<CanvasManager>().Dialog.activeSelf);
		StandIn.Click(rows[1].transform.Find("BtnCancel").gameObject);
		Play.Run(0.6f);
		Assert.True(home.PopupInvited == null);
		Play.Reply(Invite(8, "m9"));
		Play.Run(0.5f);
		Assert.Null(Play.Popup("Popup Invited Play"));
		Assert.Empty(Play.Errors());
	}
}
