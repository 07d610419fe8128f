/*
 * Builds each widget on bare objects, wiring its fields by name through Play.Add, and checks the
 * text, sprites, activity, positions and timings it produces. Every test starts with Play.Begin
 * and sets the statics it reads, such as the currency or the local player, so the tests share no
 * state. Timed widgets are advanced with Play.Run and StandIn.Frame, and the screen-size test
 * restores the size it changes.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The row and widget components, each run on objects built here as the screens call them.</summary>
public class WidgetTests
{
	/// <summary>
	/// A new Text on a new child named Text, under parent when one is given.
	/// </summary>
	static Text T(GameObject parent = null) { return Play.Add<Text>(Play.Obj("Text", parent)); }

	[Fact]
	public void RowsFormatTheirModels()
	{
		Play.Begin();
		// Both the shop price and the owner's win text append this currency.
		BaseGameController.appConfig.gameConFig = new GameConfig { Currency = "Gold" };
		Text cell = T(), name = T(), rate = T(), chip = T(), time = T(), bet = T(), winner = T(), win = T(), the = T(), menhGia = T(), money = T(), exp = T();
		var level = Play.Add<TableCellItemController>(Play.Obj("Cell"), "Money", cell);
		level.LoadDataMatch(new RoomCellModel { Money = 1500 });
		Assert.Equal("1.5K", cell.text);
		// The unit follows the size; only what would show as 1000 of a unit moves up one. Halves round up.
		var shown = new List<string>();
		// 999999 would show as 1000K, so it moves up to 1M. 1250 rounds half up to 1.3K, 1000
		// shows 1K, and 999 stays plain.
		foreach (long m in new long[] { 990000, 999999, 1250, 1000, 999 })
		{
			level.LoadDataMatch(new RoomCellModel { Money = m });
			shown.Add(cell.text);
		}
		Assert.Equal(new[] { "990K", "1M", "1.3K", "1K", "999" }, shown);
		var price = Play.Add<MiniPokerPriceComponent>(Play.Obj("Price"), "namePrice", name, "rate", rate);
		price.setData(new MiniPokerPriceModel { name = "Thung", rate = 50 });
		Assert.Equal(("Thung", "x50"), (name.text, rate.text));
		// A rate of 100000 shows an empty text, while 50 shows x50.
		price.setData(new MiniPokerPriceModel { name = "No hu", rate = 100000 });
		Assert.Equal("", rate.text);
		Play.Add<MiniPokerChipcomonent>(Play.Obj("Chip"), "money", chip).setBetMoney(new MiniPokerBetModel { moneyBet = 10000 });
		Assert.Equal("$ 10,000", chip.text);
		Play.Add<HuThuongMiniPokerCellComponent>(Play.Obj("Hu"), "TxtTime", time, "TxtBet", bet, "TxtName", winner, "TxtWinMoney", win)
			.SetData(new MiniPokerHuVangWinModel { time = "12:00", Name = "an", betMoney = 1000, winMoney = 2500000 });
		Assert.Equal(new[] { "12:00", "1,000", "an", "2,500,000" }, new[] { time.text, bet.text, winner.text, win.text });
		// The first text shows the cash price in VNĐ. The second adds percentRate to VirtualAmt:
		// 100,000 plus 10 percent gives 110,000 Gold.
		Play.Add<ItemMenhGia>(Play.Obj("Menh"), "the", the, "menhGia", menhGia).setDataShop(new ItemShopModel { Money = 100000, VirtualAmt = 100000, percentRate = 10 });
		Assert.Equal(("100,000 VNĐ", "110,000 Gold"), (the.text, menhGia.text));
		var owner = Play.Add<OwnerWinComponent>(Play.Obj("Owner"), "Money", money, "Exp", exp);
		// A win of 5000 shows the money text and disables Exp. With no money and 3, the money text
		// is empty and Exp shows 3.
		owner.updateMoney(5000, 0);
		Assert.Equal(("THẮNG 5,000 Gold", false), (money.text, exp.enabled));
		owner.updateMoney(0, 3);
		Assert.Equal(("", true, "3"), (money.text, exp.enabled, exp.text));
	}

	[Fact]
	public void CardsButtonsAndChipFollowTheirState()
	{
		Play.Begin();
		GameObject card1 = Play.Obj("Card1"), card2 = Play.Obj("Card2");
		Image image1 = Play.Add<Image>(card1), image2 = Play.Add<Image>(card2);
		var select = Play.Add<XitoSelectCardController>(Play.Obj("Select"), "Card1", card1, "Card2", card2);
		// Two ids set each card's sprite and name. The strings with one or three ids that follow
		// leave both cards as they were.
		select.SetSelectCard("12#25");
		Assert.Equal(("Card/c12", "12", "Card/c25", "25"), (image1.sprite.name, card1.name, image2.sprite.name, card2.name));
		select.SetSelectCard("7");
		select.SetSelectCard("1#2#3");
		Assert.Equal(("12", "25"), (card1.name, card2.name));

		Button boCai = Play.Add<Button>(Play.Obj("BoCai"));
		Button[] actions = { Play.Add<Button>(Play.Obj("A0")), Play.Add<Button>(Play.Obj("A1")) };
		var dealer = Play.Add<XocDiaDealerController>(Play.Obj("Dealer"), "ButtonActions", actions, "BtnBoCai", boCai);
		// At a match end the BoCai button becomes pressable and the action buttons don't; false
		// reverses both.
		dealer.UpdateUIMatchEnd(true);
		Assert.True(boCai.interactable);
		Assert.All(actions, b => Assert.False(b.interactable));
		dealer.UpdateUIMatchEnd(false);
		Assert.False(boCai.interactable);
		Assert.All(actions, b => Assert.True(b.interactable));

		GameObject bg = Play.Obj("BgSelect");
		var chip = Play.Add<XocDiaChipItem>(Play.Obj("Chip"), "BgSelect", bg);
		// The selection background follows the flag.
		chip.SetSelectChip(false);
		Assert.False(bg.activeSelf);
		chip.SetSelectChip(true);
		Assert.True(bg.activeSelf);
	}

	[Fact]
	public void NotificationGrowsAfterAPauseShrinksAfterTwoSecondsAndIsDestroyed()
	{
		Play.Begin();
		GameObject go = Play.Obj("Notification");
		Text content = T(go);
		Play.Add<NotificationController>(go, "contentText", content).ChangeContent("Hết tiền");
		Assert.Equal("Hết tiền", content.text);
		// After the first frame the scale is 0. It is full by 0.8 s in total, still full at 2.4 s,
		// 0 again at 3.1 s, and the object is destroyed by 3.8 s.
		StandIn.Frame();
		Assert.Equal(0, go.transform.localScale.y);
		Play.Run(0.3f);
		Assert.Equal(0, go.transform.localScale.y);
		Play.Run(0.5f);
		Assert.Equal(1, go.transform.localScale.y);
		Play.Run(1.6f);
		Assert.Equal(1, go.transform.localScale.y);
		Play.Run(0.7f);
		Assert.Equal(0, go.transform.localScale.y);
		Assert.True(go != null);
		Play.Run(0.7f);
		Assert.True(go == null);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void ChatRowsMarkOwnNameAndShowEmojiInsteadOfText()
	{
		Play.Begin();
		BaseGameController.myPlayer = new UserModel { UserName = "me" };
		GameObject row = Play.Obj("Row");
		Text user = T(row), msg = T(row);
		Image emoji = Play.Add<Image>(Play.Obj("Emoji", row));
		var chat = Play.Add<RoomChatItemController>(row, "UserName", user, "MsgChat", msg, "EmojiIcon", emoji);
		Color before = user.color;
		// Another player's name keeps its colour and gets a colon, and the text combines the name
		// with the message.
		chat.SetDataChat(new RoomChatModel { userName = "bob", msg = "hi" });
		Assert.Equal(("bob:", "bob: hi", before), (user.text, msg.text, user.color));
		Assert.True(msg.gameObject.activeSelf);
		Assert.False(emoji.gameObject.activeSelf);
		// SetDataChat2 writes the own name as "me: " in yellow. A bracketed message becomes the
		// matching sprite under Image/Emotion and hides the text.
		chat.SetDataChat2(new RoomChatModel { userName = "me", msg = "[smile]" });
		Assert.Equal(("me: ", Color.yellow), (user.text, user.color));
		Assert.Equal("Image/Emotion/smile", emoji.sprite.name);
		Assert.True(emoji.gameObject.activeSelf);
		Assert.False(msg.gameObject.activeSelf);
		// A plain message afterwards sets the text again.
		chat.SetDataChat2(new RoomChatModel { userName = "bob", msg = "ok" });
		Assert.Equal("ok", msg.text);
	}

	[Fact]
	public void TaiXiuHistoryRowPicksSidesBySignOrBothAndTheReturnBadge()
	{
		Play.Begin();
		GameObject row = Play.Obj("Row");
		Text[] t = Enumerable.Range(0, 9).Select(i => T(row)).ToArray();
		Image potVe = Play.Add<Image>(Play.Obj("PotVe", row));
		var history = Play.Add<HistoryTxComponent>(row, "MatchNumb", t[0], "Time", t[1], "Pot", t[2], "TxtPotVe", t[3], "Result", t[4],
			"PotMoney", t[5], "WinMoney", t[6], "MatchID", t[7], "txtReturnMoney", t[8], "PotVe", potVe);
		var data = new HistoryTXModel { MatchNum = 7, Time = "10:00", Result = "3-4-5", WinMoney = 2000, MatchID = "m7", ReturnMoney = 0, MoneyBet = 1000, Pot = 1 };
		// Pot 1 writes Tài in both Pot and TxtPotVe, and the bet 1000 is grouped.
		history.SetData(data);
		Assert.Equal(new[] { "7", "10:00", "Tài", "Tài", "3-4-5", "1,000", "2,000", "m7", "0" }, t.Select(x => x.text));
		data.MoneyBet = -300;
		data.Pot = 2;
		// A negative bet of -300 shows as 300, and Pot 2 gives Xỉu.
		history.SetData(data);
		Assert.Equal(("Xỉu", "300", "Xỉu"), (t[2].text, t[5].text, t[3].text));
		data.txDatCua = "1500#200";
		data.txTraVe = "0#200";
		// Bets on both sides switch to the two-sided forms: 1500#200 gives "T 1.5K - X 200", and
		// the returns 0#200 give "T 0 - X 200".
		history.SetData(data);
		Assert.Equal(("Tài - xỉu", "T 1.5K - X 200", "T 0 - X 200"), (t[2].text, t[5].text, t[8].text));
		data.txDatCua = "0#500";
		data.Pot = 0;
		// With only the second side bet and Pot 0, the label is lowercase xỉu and the PotVe image
		// is hidden.
		history.SetData(data);
		Assert.Equal("xỉu", t[2].text);
		Assert.False(potVe.gameObject.activeSelf);
	}

	[Fact]
	public void AutoScrollRampsToSpeed2WrapsItemsAndStopsWithItsItemInTheMiddle()
	{
		Play.Begin();
		GameObject strip = Play.Obj("Strip");
		// The strip stays inactive while it is built, so its setup on activation sees every item.
		// Items then holds the five children, and LastPos.x is 400, the strip's width.
		strip.SetActive(false);
		((RectTransform)strip.transform).sizeDelta = new Vector2(400, 100);
		GameObject layout = Play.Obj("Layout", strip);
		((RectTransform)layout.transform).sizeDelta = new Vector2(500, 100);
		ItemScroll[] items = Enumerable.Range(0, 5).Select(i =>
		{
			GameObject go = Play.Obj("Item" + i, layout);
			go.transform.localPosition = new Vector3(i * 100, 0, 0);
			return Play.Add<ItemScroll>(go);
		}).ToArray();
		var scroll = Play.Add<AutoScroll>(strip, "Layout", layout.transform, "Items", new List<ItemScroll>(), "item", items[0], "speed2", -500f);
		strip.SetActive(true);
		Assert.Equal(items, scroll.Items);
		Assert.Equal(400, scroll.LastPos.x);
		scroll.StartScroll();
		// After 2.5 s the speed is about -250, half of speed2. After 5.5 s it has reached -500.
		Play.Run(2.5f);
		Assert.InRange(scroll.speed, -260, -240);
		Play.Run(3);
		Assert.InRange(scroll.speed, -503, -500);
		float[] xs = items.Select(i => i.transform.localPosition.x).OrderBy(x => x).ToArray();
		// While scrolling, the items stay between -100 and 400 and keep 100 apart, so those
		// leaving one end wrap to the other.
		Assert.All(xs, x => Assert.InRange(x, -100, 400));
		Assert.All(xs.Skip(1).Zip(xs, (b, a) => b - a), d => Assert.InRange(d, 99.9f, 100.1f));
		scroll.StopScroll();
		// Stopping slows down until isAutoScroll is false, and leaves item 0 near 200, the middle
		// of the 400-wide strip. It doesn't move afterwards.
		Assert.True(Play.Until(() => !scroll.isAutoScroll, 20));
		Assert.InRange(scroll.speed, -1, 2);
		Assert.InRange(items[0].transform.localPosition.x, 190, 210);
		Vector3 stopped = items[3].transform.localPosition;
		Play.Run(1);
		Assert.Equal(stopped, items[3].transform.localPosition);
		Assert.Empty(Play.Errors());
	}

	static BaseViewController View(string name, GameObject parent = null)
	{
		return Play.Add<BaseViewController>(Play.Obj(name, parent));
	}

	[Fact]
	public void BaseViewScalesFromTheDesignSizeAndPlacesRectEdges()
	{
		Play.Begin();
		// With the screen at 2560 by 1080, Ratio is 2560/1280 = 2. Match 1 gives 1080/720 = 1.5,
		// and Match 0.5 their mean of 1.75.
		Screen.width = 2560;
		Screen.height = 1080;
		try
		{
			BaseViewController view = View("View");
			Assert.Equal(2f, Play.Get(view, "Ratio"));
			Play.Set(view, "Match", 1f);
			Assert.Equal(1.5f, view.getRatio());
			Play.Set(view, "Match", 0.5f);
			Assert.Equal(1.75f, view.getRatio());
			// With size 100 by 50 at (300, 200), the edges read 200 and 400 across and 150 and 250
			// up.
			view.setSizeRect(100, 50);
			view.setPosition(300, 200, 0);
			Assert.Equal(new[] { 200f, 400f, 150f, 250f, 300f, 200f }, new[] { view.getLeftRect(), view.getRightRect(), view.getBotRect(), view.getTopRect(), view.getCenterRect(), view.getMidRect() });
			// Setting the right edge to 1000 moves x to 900, and the top edge to 100 moves y to
			// 50.
			view.setRightRect(1000);
			view.setTopRect(100);
			Assert.Equal(new Vector3(900, 50, 0), view.getPosition());
			// x and y are scaled by the Ratio of 2, and z is left unchanged.
			Assert.Equal(new Vector3(20, 40, 5), view.getRealPosition(10, 20, 5));
		}
		finally
		{
			// Screen is shared by later tests, so the 1280 by 720 size is restored even when an
			// assertion fails.
			Screen.width = 1280;
			Screen.height = 720;
		}
	}

	[Fact]
	public void BaseViewAnimatesWithValueAnimatorTweensAndDelays()
	{
		Play.Begin();
		BaseViewController parent = View("Parent");
		parent.setPosition(640, 0, 0);
		BaseViewController view = View("View", parent.gameObject);
		// A linear move over 0.5 s is partway at 0.3 s. The second moveTo replaces it and ends
		// exactly at (0, 300, 0).
		view.moveTo(0.5f, BaseViewController.ValueAnimator.LINEAR, new Vector3(100, 0, 0));
		Assert.Equal(0, view.getPosition().x);
		Play.Run(0.3f);
		Assert.InRange(view.getPosition().x, 1, 99);
		view.moveTo(0.5f, BaseViewController.ValueAnimator.LINEAR, new Vector3(0, 300, 0));
		Play.Run(1);
		Assert.Equal(new Vector3(0, 300, 0), view.getPosition());

		CanvasGroup group = Play.Add<CanvasGroup>(view.gameObject);
		view.alphaTo(0.25f, BaseViewController.ValueAnimator.LINEAR, 0);
		Play.Run(0.5f);
		Assert.Equal(0, group.alpha);

		// The target is taken in the parent's space: 940 minus the parent's 640 gives a local x of
		// 300.
		view.moveTo(0.2f, new Vector3(940, 0, 0), UITweener.Method.Linear);
		Play.Run(0.3f);
		Assert.Equal(new Vector3(300, 0, 0), view.transform.localPosition);

		bool called = false;
		// The callback isn't run at 0.9 s and has run by 1.1 s.
		view.StartDelay(1, delegate { called = true; });
		Play.Run(0.9f);
		Assert.False(called);
		Play.Run(0.2f);
		Assert.True(called);
		Assert.Empty(Play.Errors());
	}
}
