using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Mini Poker (price table, chips, jackpot, spins, auto and test spin) and its top lists.</summary>
public class MiniPokerTests
{
	const string Help = "http://127.0.0.1/help";
	/// <summary>
	/// Two chips, ids 1 and 2 for 100 and 5,000, and three prizes. The row with "6" -1 is shown
	/// first with an empty rate, and the others follow by falling rate, so "Thung pha sanh" at x100
	/// comes before "Tu quy" at x50.
	/// </summary>
	const string Table = "{\"0\":13,\"9\":1,\"b\":\"" + Help + "\",\"a\":[{\"3\":1,\"6\":100},{\"3\":2,\"6\":5000}]," +
		"\"l\":[{\"3\":3,\"6\":50,\"a\":\"Tu quy\"},{\"3\":1,\"6\":-1,\"a\":\"No hu\"},{\"3\":2,\"6\":100,\"a\":\"Thung pha sanh\"}]}";

	/// <summary>
	/// cards and "d" are "#"-separated lists. "c" is the prize id, "5" the player's new money and
	/// "b" the win. With "d" fixed at 1#14#27#40, the first four cards end up toggled on and the
	/// fifth off.
	/// </summary>
	static string Spin(string cards, int prize, long money, long win)
	{
		return "{\"0\":15,\"9\":1,\"a\":\"" + cards + "\",\"d\":\"1#14#27#40\",\"c\":" + prize + ",\"5\":" + money + ",\"b\":" + win + "}";
	}

	/// <summary>
	/// Holds the scene objects that the asserts read later.
	/// </summary>
	class Scene
	{
		public MiniPokerController Game;
		public GameObject[] Cards = new GameObject[5], Chips = new GameObject[3];
		public GameObject Prices, WinText, NoHu, Top, Dialog;
		public Text Huvang, Money;
		public Toggle Auto;
		public InputField Number, Delay;
	}

	static Text Txt(GameObject parent, string name) { return Play.Add<Text>(Play.Obj(name, parent)); }

	/// <summary>
	/// Builds a prototype with component T and one child Text per name, each set into T's field of
	/// that name. For example, Cell&lt;MiniPokerPriceComponent&gt;("PriceCell", "namePrice",
	/// "rate") makes children namePrice and rate and fills both fields.
	/// </summary>
	static GameObject Cell<T>(string name, params string[] texts) where T : Component
	{
		GameObject go = Play.Obj(name);
		var fields = new List<object>();
		foreach (string t in texts) { fields.Add(t); fields.Add(Txt(go, t)); }
		Play.Add<T>(go, fields.ToArray());
		return go;
	}

	/// <summary>
	/// Joins the texts in hierarchy order with "|", for example "Tu quy|x50".
	/// </summary>
	static string Texts(GameObject go) { return string.Join("|", go.GetComponentsInChildren<Text>().Select(t => t.text)); }

	/// <summary>
	/// One string per direct child of the list, so rows the game has added show up in their order.
	/// </summary>
	static string[] Rows(GameObject list)
	{
		var rows = new List<string>();
		foreach (Transform row in list.transform) rows.Add(Texts(row.gameObject));
		return rows.ToArray();
	}

	/// <summary>
	/// Counts the HTTP requests whose query starts with command "0"; the trailing "&amp;" keeps 13
	/// from also matching 130.
	/// </summary>
	static int Http(int command)
	{
		lock (Play.Requests()) return Play.Requests().Count(r => r.StartsWith("http 0=" + command + "&"));
	}

	/// <summary>
	/// Null when the card has no sprite yet.
	/// </summary>
	static string Sprite(GameObject card) { return card.GetComponent<Image>().sprite?.name; }

	/// <summary>The Mini Poker scene as the host builds it, started and its table loaded.</summary>
	static Scene Open()
	{
		Play.Begin();
		// The current chip is static, so it is cleared here to keep a pick from an earlier test
		// out of this one.
		ChipController.CurrentChipObject = null;
		BaseGameController.myPlayer = new UserModel { Uid = 7, Money = 1000 };
		Play.Answer(51, "{\"0\":51,\"9\":1}");
		Play.Answer(13, Table);
		Play.Answer(14, "{\"0\":14,\"9\":1,\"5\":1234567}");
		var s = new Scene();
		GameObject go = Play.Obj("MiniPoker");
		go.AddComponent<AudioSource>();
		for (int i = 0; i < 5; i++)
		{
			s.Cards[i] = Play.Obj("Card" + (i + 1), go);
			Play.Add<Image>(s.Cards[i]); Play.Add<Toggle>(s.Cards[i]); Play.Add<Animator>(s.Cards[i]); Play.Add<CardMiniPokerComponent>(s.Cards[i]);
		}
		GameObject chipsBet = Play.Obj("ChipsBet", go);
		Play.Add<CanvasGroup>(chipsBet);
		for (int i = 0; i < 3; i++)
		{
			s.Chips[i] = Play.Obj("Chip" + i, chipsBet);
			Play.Add<Toggle>(s.Chips[i]);
			Play.Add<MiniPokerChipcomonent>(s.Chips[i], "money", Txt(s.Chips[i], "Money"));
		}
		GameObject priceCell = Cell<MiniPokerPriceComponent>("PriceCell", "namePrice", "rate");
		GameObject bg = Play.Obj("Bg", priceCell);
		// Hidden until a spin's prize id picks this cell's copy, which the spin test checks.
		bg.SetActive(false);
		priceCell.GetComponent<MiniPokerPriceComponent>().bgImage = bg;
		s.NoHu = Play.Obj("NoHu", go);
		s.NoHu.SetActive(false);
		GameObject player = Play.Obj("Player", go);
		// The player panel shows the money text that spins lower and settle.
		Play.Add<OutGamePlayerController>(player, "txtName", Txt(player, "Name"), "txtMoney", s.Money = Txt(player, "Money"));
		Tops(s);
		s.Game = Play.Add<MiniPokerController>(go, "Card1", s.Cards[0], "Card2", s.Cards[1], "Card3", s.Cards[2], "Card4", s.Cards[3], "Card5", s.Cards[4],
			"autoSpin", s.Auto = Play.Add<Toggle>(Play.Obj("Auto", go)), "listPriceUI", s.Prices = Play.Obj("Prices", go), "priceCell", priceCell,
			"listBetUI", s.Chips, "_chipController", Play.Add<ChipController>(chipsBet), "ChipsBet", chipsBet, "_huvang", s.Huvang = Txt(go, "Huvang"),
			"winAnimation", Play.Obj("WinAnimation", go), "winText", (s.WinText = Txt(go, "WinText").gameObject), "popupTop", s.Top, "_nohuAnimation", s.NoHu,
			"txtNumber", s.Number = Play.Add<InputField>(Play.Obj("Number", go)), "txtDelay", s.Delay = Play.Add<InputField>(Play.Obj("Delay", go)), "PlayerUI", player);
		// A non-empty jackpot text means the command-14 reply has been handled, so the table has
		// loaded as well.
		Assert.True(Play.Until(() => s.Huvang.text.Length > 0));
		return s;
	}

	/// <summary>
	/// Builds the top popup: a dialog with the history, top-player and jackpot-winner cell
	/// prototypes, three buttons whose Gradient marks the chosen tab, and the tab and list objects.
	/// </summary>
	static void Tops(Scene s)
	{
		s.Top = Play.Obj("PopupTop");
		s.Dialog = Play.Obj("Dialog", s.Top);
		Play.Add<CanvasManager>(s.Top, "Dialog", s.Dialog);
		Play.Add<DialogManager>(s.Dialog);
		GameObject history = Cell<HistoryMiniPokerCellComponent>("HistoryCell", "TxtTime", "TxtBet", "TxtWinMoney");
		Play.Set(history.GetComponent<HistoryMiniPokerCellComponent>(), "Cards", Enumerable.Range(0, 5).Select(i => Play.Add<Image>(Play.Obj("C" + i, history))).ToArray());
		GameObject top = Cell<TopCellComponent>("TopCell", "TxtName", "TxtMoney");
		Play.Add<Button>(top);
		var fields = new List<object> { "_historyCell", history, "_topUserCell", top,
			"_huvangCell", Cell<HuThuongMiniPokerCellComponent>("HuThuongCell", "TxtTime", "TxtBet", "TxtName", "TxtWinMoney") };
		foreach (string name in new[] { "BtnLichSu", "BtnTop", "BtnHuThuong" }) { GameObject b = Play.Obj(name, s.Dialog); Play.Add<Gradient>(b); fields.Add(name); fields.Add(b); }
		foreach (string name in new[] { "TabHistory", "TabCaoThu", "TabHuThuong", "ListHistoryUI", "ListTopUI", "ListHuThuongUI" }) { fields.Add(name); fields.Add(Play.Obj(name, s.Dialog)); }
		Play.Add<TopMiniPokerController>(s.Dialog, fields.ToArray());
		// The popup stays inactive until TopUserAction opens it.
		s.Top.SetActive(false);
	}

	[Fact]
	public void StartShowsThePrizesByRateTheChipsAndThePickedChipsJackpot()
	{
		Scene s = Open();
		Assert.Equal(new[] { "No hu|", "Thung pha sanh|x100", "Tu quy|x50" }, Rows(s.Prices));
		// Only two bets exist, so the third chip is hidden.
		Assert.Equal(new[] { "$ 100", "$ 5,000" }, s.Chips.Take(2).Select(c => c.GetComponentInChildren<Text>().text));
		Assert.False(s.Chips[2].activeSelf);
		Assert.Equal("1,234,567", s.Huvang.text);
		// The jackpot request names the picked chip in "7": 1 at start, and 2 after clicking the
		// second chip, which sends a fresh request.
		Assert.Equal("1", Play.Sent(14).Single()["7"].ToString());
		StandIn.Click(s.Chips[1]);
		Assert.True(Play.Until(() => Play.Sent(14).Length == 2));
		Assert.Equal("2", Play.Sent(14)[1]["7"].ToString());
		Assert.Equal(1, Http(13));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void ASpinTurnsTheCardsOneByOneAndSettlesWithTheServer()
	{
		Scene s = Open();
		Play.Answer(15, Spin("1#14#27#40#2", 1, 50000, 40100));
		s.Game.StartSpinAction();
		// A second start during a spin sends nothing; Sent(15).Single below proves only one
		// request went out.
		s.Game.StartSpinAction();
		Assert.True(Play.Until(() => s.Cards[4].GetComponent<Animator>().Calls.Count == 1));
		Assert.Equal("1", Play.Sent(15).Single()["7"].ToString());
		// The first chip's 100 is taken off at once, 1,000 to 900, before the reply's money
		// settles it.
		Assert.Equal("900", s.Money.text);
		Play.Run(1.1f);
		Assert.Equal("Card/c1", Sprite(s.Cards[0]));
		// 1.1 s in, the first card shows its face while the second still shows the back, so the
		// cards turn one at a time.
		Assert.Equal("Card/card_default", Sprite(s.Cards[1]));
		// Going back during a spin does not leave the scene; the same call after the spin loads
		// HomeScene.
		s.Game.BackAction();
		Assert.True(Play.Until(() => s.WinText.activeSelf));
		Assert.DoesNotContain("HomeScene", StandIn.ScenesLoaded);
		Assert.Equal(new[] { 1, 14, 27, 40, 2 }, s.Cards.Select(c => c.GetComponent<CardMiniPokerComponent>().cardValue));
		Assert.Equal("50,000", s.Money.text);
		Assert.Equal("+ 40,100", s.WinText.GetComponent<Text>().text);
		// Prize id 1 is the jackpot row, listed first, so its highlight shows and a NoHu clone
		// plays, then goes within five seconds.
		Assert.True(s.Prices.transform.GetChild(0).GetComponent<MiniPokerPriceComponent>().bgImage.activeSelf);
		Assert.NotNull(StandIn.Find("NoHu(Clone)"));
		Play.Run(0.2f);
		Assert.Equal(new[] { true, true, true, true, false }, s.Cards.Select(c => c.GetComponent<Toggle>().isOn));
		Play.Run(5);
		Assert.Null(StandIn.Find("NoHu(Clone)"));
		s.Game.BackAction();
		StandIn.Frame();
		Assert.Contains("HomeScene", StandIn.ScenesLoaded);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AnUncoveredBetStaysShownALossSaysNextTimeAndBadCardsSpinNothing()
	{
		Scene s = Open();
		GameObject oldCell = s.Prices.transform.GetChild(0).gameObject;
		// A second table reply replaces the price cells: the old one is destroyed and the count
		// stays 3.
		Play.Reply(Table);
		Assert.True(Play.Until(() => oldCell == null));
		Assert.Equal(3, s.Prices.transform.childCount);
		// The second chip, 5,000, is more than the player's 1,000; the money text stays at 1,000
		// during the spin.
		StandIn.Click(s.Chips[1]);
		Play.Answer(15, Spin("3#4#5#6#8", 0, 1000, 0));
		s.Game.StartSpinAction();
		Assert.True(Play.Until(() => s.Cards[0].GetComponent<Animator>().Calls.Count == 1));
		Assert.Equal("2", Play.Sent(15).Single()["7"].ToString());
		Assert.Equal("1,000", s.Money.text);
		// A win of 0 shows the loss text, no prize highlight and no jackpot clone.
		Assert.True(Play.Until(() => s.WinText.activeSelf, 6));
		Assert.Equal("Chúc bạn may mắn lần sau", s.WinText.GetComponent<Text>().text);
		Assert.DoesNotContain(s.Prices.GetComponentsInChildren<MiniPokerPriceComponent>(), p => p.bgImage.activeSelf);
		Assert.Null(StandIn.Find("NoHu(Clone)"));
		// With only three cards the reply animates nothing more and leaves the money unchanged.
		Play.Answer(15, Spin("1#2#3", 0, 0, 0));
		s.Game.StartSpinAction();
		Assert.True(Play.Until(() => Play.Sent(15).Length == 2));
		Play.Run(1.5f);
		Assert.Single(s.Cards[0].GetComponent<Animator>().Calls);
		Assert.Equal("1,000", s.Money.text);
		s.Game.BackAction();
		StandIn.Frame();
		Assert.Contains("HomeScene", StandIn.ScenesLoaded);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AutoSpinStartsTheNextSpinFiveSecondsAfterOneEndsUntilTurnedOff()
	{
		Scene s = Open();
		Play.Answer(15, Spin("3#4#5#6#8", 0, 900, 0));
		s.Auto.isOn = true;
		s.Game.AutoSpinAction();
		s.Game.StartSpinAction();
		Assert.True(Play.Until(() => s.WinText.activeSelf, 7));
		// After the result shows, no request goes out for 4.8 s, but one does within the next 0.5
		// s, so the next auto spin starts about five seconds later.
		Play.Run(4.8f);
		Assert.Single(Play.Sent(15));
		Assert.True(Play.Until(() => Play.Sent(15).Length == 2, 0.5f));
		s.Auto.isOn = false;
		s.Game.AutoSpinAction();
		// With the toggle off, twelve more seconds bring no third spin.
		Play.Run(12);
		Assert.Equal(2, Play.Sent(15).Length);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void TheTestSpinRunsItsRoundsAndStopEndsIt()
	{
		Scene s = Open();
		Play.Answer(15, Spin("3#4#5#6#8", 0, 900, 0));
		// Number counts the rounds left and goes down by one as each round's cards show; Delay, 1
		// here, spaces the rounds about a second apart.
		s.Number.text = "2";
		s.Delay.text = "1";
		s.Game.StartSpinTestAction();
		Assert.True(Play.Until(() => s.Number.text == "1"));
		Assert.Equal("Card/c8", Sprite(s.Cards[4]));
		Play.Run(0.8f);
		Assert.Single(Play.Sent(15));
		Assert.True(Play.Until(() => s.Number.text == "0", 1));
		// Once Number reaches 0, no further rounds are sent.
		Play.Run(3);
		Assert.Equal(2, Play.Sent(15).Length);
		s.Number.text = "5";
		s.Game.StartSpinTestAction();
		Assert.True(Play.Until(() => s.Number.text == "4"));
		// Stop ends the run after the round already sent, so Number stays at 4 and only one more
		// request goes out.
		s.Game.StopSpintestAction();
		Play.Run(4);
		Assert.Equal(3, Play.Sent(15).Length);
		Assert.Equal("4", s.Number.text);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void ATypeTwoReplyOpensTheShopAndHelpOpensTheHelpPage()
	{
		Scene s = Open();
		s.Game.StartSpinAction();
		// A "9" of 2 opens the NotificationOutGame popup with this message, and a later start
		// still sends a new spin.
		Play.Reply("{\"0\":15,\"9\":2}");
		Assert.True(Play.Until(() => Play.Popup("NotificationOutGame") != null));
		s.Game.StartSpinAction();
		Assert.Equal(2, Play.Sent(15).Length);
		Assert.Equal("Không tải được mệnh giá NẠP, vui lòng khởi động lại GAME!",
			Play.Popup("NotificationOutGame").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().contentText.text);
		// Help opens the table reply's "b" address.
		s.Game.HelpAction();
		Assert.Equal(new[] { Help }, StandIn.OpenedUrls);
	}

	[Fact]
	public void EachTopTabAsksOnceAndFillsItsRowsAndATopPlayerAsksForTheProfile()
	{
		Scene s = Open();
		// Answers for the top players (93), this player's history (16) and the jackpot winners
		// (23).
		Play.Answer(93, "{\"0\":93,\"9\":1,\"d\":[{\"3\":5,\"4\":\"an\",\"6\":9000},{\"3\":6,\"4\":\"binh\",\"6\":500}]}");
		Play.Answer(16, "{\"0\":16,\"9\":1,\"l\":[{\"a\":\"1#14#27#40#2\",\"t\":\"10:00\",\"8\":100,\"b\":40100}]}");
		Play.Answer(23, "{\"0\":23,\"9\":1,\"d\":[{\"4\":\"an\",\"c\":\"09:00\",\"6\":500000,\"b\":1000}]}");
		var tops = s.Dialog.GetComponent<TopMiniPokerController>();
		GameObject list(string name) => s.Dialog.transform.Find(name).gameObject;
		s.Game.TopUserAction();
		Assert.True(Play.Until(() => list("ListTopUI").transform.childCount == 2));
		Assert.True(s.Top.activeSelf);
		Assert.Equal(new[] { "an|9,000", "binh|500" }, Rows(list("ListTopUI")));
		Assert.True(s.Dialog.transform.Find("BtnTop").GetComponent<Gradient>().enabled);
		// Choosing the shown tab again, or the jackpot tab twice, fetches nothing more: each
		// command is asked once over HTTP.
		tops.TopUserAction();
		StandIn.Click(list("ListTopUI").transform.GetChild(1).gameObject);
		Assert.True(Play.Until(() => Play.Sent(67).Length == 1));
		// Clicking a top row asks for that player's profile with their uid from "3", here 6.
		Assert.Equal("6", Play.Sent(67)[0]["3"].ToString());
		tops.HistoryAction();
		Assert.True(Play.Until(() => list("ListHistoryUI").transform.childCount == 1));
		Assert.Equal(new[] { "10:00|100|40,100" }, Rows(list("ListHistoryUI")));
		// Image index 3 is the fourth card image, set from the fourth value of "1#14#27#40#2".
		Assert.Equal("Card/c40", list("ListHistoryUI").transform.GetChild(0).GetComponentsInChildren<Image>()[3].sprite.name);
		Assert.False(list("TabCaoThu").activeSelf);
		tops.HuThuongAciton();
		tops.HuThuongAciton();
		Assert.True(Play.Until(() => list("ListHuThuongUI").transform.childCount == 1));
		Assert.Equal(new[] { "09:00|1,000|an|500,000" }, Rows(list("ListHuThuongUI")));
		Play.Run(1);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Http(93), Http(16), Http(23) });
		// Closed, the popup opens again.
		s.Dialog.GetComponent<DialogManager>().CloseAction();
		Play.Run(0.5f);
		Assert.False(s.Top.activeSelf);
		s.Game.TopUserAction();
		Assert.True(s.Top.activeSelf && s.Dialog.activeSelf);
		Assert.Empty(Play.Errors());
	}
}
