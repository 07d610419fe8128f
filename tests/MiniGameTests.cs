using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The mini-game bar with its Tai Xiu countdown, and the Tai Xiu popup.</summary>
public class MiniGameTests
{
	// The home scene's controller and the mini-game overlay: Tai Xiu, wheel and fishing on, Mini Poker off, Cao Thap unlisted.
	static MinigameComponent Bar(out Text time)
	{
		// The config is put into the shared static before its entries are added, so the component
		// reads them when it starts in the test's first frame.
		GameConfig config = BaseGameController.appConfig.gameConFig = new GameConfig();
		config.listMiniGame.Add(new MiniGameObject { IdGame = 18, active = true });
		config.listMiniGame.Add(new MiniGameObject { IdGame = 19 });
		config.listMiniGame.Add(new MiniGameObject { IdGame = 25, active = true });
		// MiniGameAction(3) opens this GameUrl, which the first test finds in StandIn.OpenedUrls.
		config.listMiniGame.Add(new MiniGameObject { IdGame = 26, active = true, GameUrl = "http://127.0.0.1/banca" });
		BaseGameController.myPlayer = new UserModel();
		Play.Add<BaseGameController>(Play.Obj("Home"));
		GameObject bar = BaseGameController.MiniGame = Play.Obj("MiniGame");
		Play.Add<Canvas>(bar);
		GameObject timer = Play.Obj("Time", bar);
		time = Play.Add<Text>(timer);
		// CounterTime points at the same Text the method hands back, so the countdown writes into
		// the label the tests read.
		Play.Add<CounterLabel>(timer, "CounterTime", time);
		// Alternating name/value pairs, as Play.Add expects: for example, i = 2 fills slot 4 with
		// "BtnGameBanCa" and slot 5 with its Button.
		object[] fields = new object[10];
		string[] buttons = { "BtnGameTaiXiu", "BtnGameMiniPoker", "BtnGameBanCa", "BtnGameCaoThap", "BtnVongQuay" };
		for (int i = 0; i < 5; i++)
		{
			GameObject button = Play.Obj(buttons[i], bar);
			Play.Add<CanvasGroup>(button);
			fields[2 * i] = buttons[i];
			fields[2 * i + 1] = Play.Add<Button>(button);
		}
		MinigameComponent component = Play.Add<MinigameComponent>(bar, fields);
		// Play.Set writes the field without the serialized-field check that Play.Add makes.
		Play.Set(component, "TimeTaiXiu", timer);
		return component;
	}

	/// <summary>
	/// True when any DialogManager's content text equals msg exactly; dialogs without a content
	/// text are skipped.
	/// </summary>
	static bool Shown(string msg)
	{
		return StandIn.FindAll<DialogManager>().Any(d => d.contentText != null && d.contentText.text == msg);
	}

	[Fact]
	public void DisabledGamesAreGreyedAndRefusedTheOthersLaunch()
	{
		Play.Begin();
		MinigameComponent bar = Bar(out _);
		// One frame runs the component's start: the inactive Mini Poker entry and the unlisted Cao
		// Thap button get alpha 0.5, the active ones stay at 1.
		StandIn.Frame();
		Assert.Equal(new[] { 1f, 0.5f, 1f, 0.5f, 1f }, new[] { "BtnGameTaiXiu", "BtnGameMiniPoker", "BtnGameBanCa", "BtnGameCaoThap", "BtnVongQuay" }
			.Select(n => StandIn.Find(n).GetComponent<CanvasGroup>().alpha));
		bar.MiniGameAction(2);
		Assert.True(Shown("Game đang được phát triển"));
		bar.MiniGameAction(1);
		Assert.True(BaseGameController.PopupTaiXiu.activeSelf);
		bar.MiniGameAction(3);
		Assert.Equal(new[] { "http://127.0.0.1/banca" }, StandIn.OpenedUrls);
		// Action 5 depends on appConfig.InGame: while it is true a dialog refuses, and once it is
		// false LuckySpinScene loads.
		BaseGameController.appConfig.InGame = true;
		bar.MiniGameAction(5);
		Assert.True(Shown("Bạn đang chơi game, vui lòng ra màn hình home để sử dụng tính năng này."));
		BaseGameController.appConfig.InGame = false;
		bar.MiniGameAction(5);
		Assert.Contains("LuckySpinScene", StandIn.ScenesLoaded);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void Reply12CountsDownInTheStatusColourAndItsEndAsksAgainAfterTwoSeconds()
	{
		Play.Begin();
		Bar(out Text time);
		// On start the bar sends command 12 exactly once, and the label stays hidden until a reply
		// arrives.
		Assert.True(Play.Until(() => Play.Sent(12).Length == 1));
		Assert.False(time.gameObject.activeSelf);
		// With this reply the label starts at "3" in green and reaches "0" about three seconds
		// later.
		Play.Reply("{\"0\":12,\"9\":1,\"a\":2,\"b\":3}");
		Assert.True(Play.Until(() => time.text == "3"));
		Assert.Equal(Color.green, time.color);
		Assert.True(Play.Until(() => time.text == "0", 3.1f));
		// 1.8 s after zero no new request has gone out, yet one more comes within the next second,
		// so the bar asks again about two seconds after the countdown ends.
		Play.Run(1.8f);
		Assert.Single(Play.Sent(12));
		Assert.True(Play.Until(() => Play.Sent(12).Length == 2, 1));
	}

	[Fact]
	public void TaiXiuPopupJoinsTakesSignedBetsListsHistoryRefundsAndQuits()
	{
		Play.Begin();
		BaseGameController.appConfig.gameConFig = new GameConfig();
		BaseGameController.myPlayer = new UserModel();
		// The join reply's "8" becomes the match id used by requests 48, 17 and 6, "b" starts the
		// timer at 30, and the second part of "g" shows as the Xiu pot, 2500 as "2.5K".
		Play.Answer(59, "{\"0\":59,\"9\":1,\"v\":18,\"8\":\"900\",\"b\":30,\"g\":\"1000#2500\"}");
		Play.Answer(95, "{\"0\":95,\"9\":1,\"l\":[{\"b\":7,\"8\":\"899\",\"t\":\"10:00\",\"c\":\"Tài\",\"6\":500,\"d\":1000,\"e\":0,\"f\":0},"
			+ "{\"b\":6,\"8\":\"898\",\"t\":\"09:59\",\"c\":\"Tài\",\"6\":-300,\"d\":0,\"e\":100,\"f\":2}]}");
		Play.Answer(6, "{\"0\":6,\"9\":1}");
		Play.Add<BaseGameController>(Play.Obj("Home"));
		StandIn.Frame();
		BaseGameController.topController.TaiXiuAction();
		TaiXiuPopupController popup = BaseGameController.PopupTaiXiu.GetComponent<CanvasManager>().Dialog.GetComponent<TaiXiuPopupController>();
		Text pot = (Text)Play.Get(popup, "PotXiu");
		Assert.True(Play.Until(() => pot.text == "2.5K"));
		// MiniJSON reads whole numbers as long, hence 1L.
		Assert.Equal(new object[] { "18", 1L }, new[] { "a", "d" }.Select(k => Play.Sent(59).Single()[k]));
		Assert.Equal("30", ((CounterLabel)Play.Get(popup, "Timer")).CounterTime.text);
		// When the countdown ends, the popup asks for its round's info.
		Play.Run(30.5f);
		Assert.Equal("900", Play.Sent(48).Single()["8"]);

		((InputField)Play.Get(popup, "BetMoney")).text = "500";
		StandIn.Click(popup.transform.Find("BtnTai").gameObject);
		((InputField)Play.Get(popup, "BetMoney")).text = "300";
		StandIn.Click(popup.transform.Find("BtnXiu").gameObject);
		Assert.True(Play.Until(() => Play.Sent(17).Length == 2));
		// A Tai bet goes out as a positive amount and a Xiu bet as a negative one: 500 gives
		// "900|500" and 300 gives "900|-300".
		Assert.Equal(new[] { "900|500", "900|-300" }, Play.Sent(17).Select(d => d["8"] + "|" + d["a"]));
		Play.Reply("{\"0\":17,\"9\":1,\"6\":500,\"5\":9500}");
		Play.Reply("{\"0\":17,\"9\":1,\"6\":-300,\"5\":9200}");
		// Each reply's "5" sets the player's money, so the last one leaves 9200, while the Xiu bet
		// label shows the amount without its sign.
		Assert.True(Play.Until(() => BaseGameController.myPlayer.Money == 9200));
		Assert.Equal("300", ((Text)Play.Get(popup, "BetXiu")).text);

		StandIn.Click(popup.transform.Find("BtnHistory").gameObject);
		GameObject list = (GameObject)Play.Get(popup, "HistoryList");
		Assert.True(Play.Until(() => list.transform.childCount == 2));
		HistoryTxComponent[] rows = list.GetComponentsInChildren<HistoryTxComponent>();
		// Both rows say "Tài" in "c", but the second shows "Xỉu": here the pot follows the sign of
		// "6", -300.
		Assert.Equal(new[] { "Tài", "Xỉu" }, rows.Select(r => ((Text)Play.Get(r, "Pot")).text));
		// PotVe shows only on the second row, the one with non-zero "e" and "f".
		Assert.Equal(new[] { false, true }, rows.Select(r => r.transform.Find("PotVe").gameObject.activeSelf));

		Play.Reply("{\"0\":91,\"9\":1,\"5\":9700}");
		Assert.True(Play.Until(() => BaseGameController.myPlayer.Money == 9700));
		// Quitting sends command 6 with the match id and hides the popup.
		StandIn.Click(popup.transform.Find("BtnQuit").gameObject);
		Assert.True(Play.Until(() => !BaseGameController.PopupTaiXiu.activeSelf));
		Assert.Equal("900", Play.Sent(6).Single()["8"]);
		Assert.Empty(Play.Errors());
	}
}
