/*
 * Drives BaseGameController as a lobby screen: Lobby builds a player panel and the controller,
 * replies go in through Play.Reply, and the tests check the notices, popups, scenes, URLs and
 * money text that result. Notices reads the message of every open out-of-game notification, so a
 * test compares all shown messages in order. Several tests compare with == null because a
 * destroyed Unity object equals null without being a null reference.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>BaseGameController's common replies, popups and actions.</summary>
public class CommonTests
{
	static OutGamePlayerController ui;

	// A screen's controller with the player's panel, as a scene holds it.
	static BaseGameController Lobby()
	{
		Play.Begin();
		// HelpUrl and HotLine come back as opened URLs, and Currency as the unit in the 97 reply's
		// message.
		BaseGameController.appConfig.gameConFig = new GameConfig { Currency = "Gold", HelpUrl = "http://127.0.0.1/help", HotLine = "1900" };
		BaseGameController.myPlayer = new UserModel { UserName = "an", Money = 100 };
		GameObject panel = Play.Obj("Player");
		ui = Play.Add<OutGamePlayerController>(panel, "txtName", Play.Add<Text>(Play.Obj("Name", panel)), "txtMoney", Play.Add<Text>(Play.Obj("Money", panel)));
		BaseGameController c = Play.Add<BaseGameController>(Play.Obj("Lobby"), "PlayerUI", panel);
		StandIn.Frame();
		return c;
	}

	internal static string[] Notices()
	{
		return StandIn.FindAll<CanvasManager>().Where(c => c.name == "NotificationOutGame(Clone)")
			.Select(c => c.Dialog.GetComponent<DialogManager>().contentText.text).ToArray();
	}

	[Fact]
	public void ErrorsAndKickShowTheirMessageAndHideTheLoading()
	{
		BaseGameController c = Lobby();
		c.showProgressLoading("Vào bàn...");
		// Of these four error replies only the two carrying a '2' message show a notice, whether
		// '9' is 0 or 2.
		Play.Reply("{\"0\":59,\"9\":0,\"2\":\"Bàn đã đầy\"}");
		Play.Reply("{\"0\":59,\"9\":0}");
		Play.Reply("{\"0\":59,\"9\":2,\"2\":\"Bạn đang ở bàn khác\"}");
		Play.Reply("{\"0\":59,\"9\":2}");
		Play.Run(1);
		Assert.Equal(new[] { "Bàn đã đầy", "Bạn đang ở bàn khác" }, Notices());
		Assert.True(BaseGameController.popupLoading == null);
		Play.Reply("{\"0\":99,\"2\":\"Tài khoản đăng nhập nơi khác\"}");
		// Reply 99 returns to LoginScene, and there its message is the only notice found; the two
		// earlier ones no longer count.
		Assert.True(Play.Until(() => StandIn.ScenesLoaded.Contains("LoginScene")));
		StandIn.Frame();
		Assert.Equal(new[] { "Tài khoản đăng nhập nơi khác" }, Notices());
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void MessageShopAndMoneyRepliesUpdateConfigPlayerAndPanel()
	{
		Lobby();
		Play.Reply("{\"0\":84,\"9\":1,\"2\":\"Sự kiện mới\"}");
		// Reply 51 rebuilds the shop: each 'j' entry is a shop of type 'a' with items in 'l', and
		// an item's 'i' object holds its SMS syntaxes and number, so without 'i' Syntax1 stays
		// null. Its own 'a' and '2' set percentSafe and msgEventSafe.
		Play.Reply("{\"0\":51,\"9\":1,\"a\":5.5,\"2\":\"Nạp thẻ\",\"j\":[{\"a\":1,\"l\":[{\"7\":1,\"d\":\"SMS\",\"6\":10000,\"e\":12000,\"i\":{\"h\":\"NAP\",\"k\":\"NAP2\",\"g\":8085}}]},"
			+ "{\"a\":2,\"l\":[{\"7\":2,\"d\":\"Thẻ\",\"6\":20000,\"e\":20000,\"a\":1.5}]}]}");
		// Money replies redraw the panel with thousands separators: 69 from '30', 66 and 91 from
		// '5', 97 from '5' with '6' as the amount received; 51 and 91 show no notice.
		Play.Reply("{\"0\":69,\"9\":1,\"30\":5000,\"2\":\"Nạp thẻ thành công\"}");
		Assert.True(Play.Until(() => ui.txtMoney.text == "5,000"));
		Play.Reply("{\"0\":66,\"9\":1,\"5\":6000,\"2\":\"Nhận xu miễn phí\"}");
		Assert.True(Play.Until(() => ui.txtMoney.text == "6,000"));
		Play.Reply("{\"0\":91,\"9\":1,\"5\":6500}");
		Assert.True(Play.Until(() => ui.txtMoney.text == "6,500"));
		Play.Reply("{\"0\":97,\"9\":1,\"5\":1234567,\"6\":1000}");
		Assert.True(Play.Until(() => ui.txtMoney.text == "1,234,567"));
		Assert.Equal(new[] { "Sự kiện mới", "Nạp thẻ thành công", "Nhận xu miễn phí",
			"Bạn đã nhận được 1,000 Gold. Số dư hiện tại là 1,234,567 Gold" }, Notices());
		GameConfig config = BaseGameController.appConfig.gameConFig;
		Assert.Equal((1, "Nạp thẻ", 5.5f), (config.hotMSG, config.msgEventSafe, config.percentSafe));
		Assert.Equal(new[] { 1, 2 }, BaseGameController.ListShop.Select(s => s.Type));
		ItemShopModel sms = BaseGameController.ListShop[0].ListShopModel[0], card = BaseGameController.ListShop[1].ListShopModel[0];
		Assert.Equal(("NAP", "NAP2", 8085L, 12000L), (sms.Syntax1, sms.Syntax2, sms.Number, sms.VirtualAmt));
		Assert.Equal((2, 20000L, 1.5f, (string)null), (card.Id, card.Money, card.percentRate, card.Syntax1));
		// The coin effect sits under a notification popup and is gone a second later.
		GameObject coins = StandIn.Find("CoinGroup(Clone)");
		Assert.Equal("NotificationOutGame(Clone)", coins.transform.parent.name);
		Play.Run(1);
		Assert.True(coins == null);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void ActivationBySmsSendsTheChosenNetworksSyntax()
	{
		Lobby();
		// Reply 26 gives the SMS number in 'a' and one syntax per network in 'b' and 'c'; each
		// network button sends its own.
		Play.Reply("{\"0\":26,\"9\":1,\"2\":\"Kích hoạt tài khoản\",\"a\":\"8085\",\"b\":\"VT KH an\",\"c\":\"KH an\"}");
		Assert.True(Play.Until(() => Play.Popup("PopUpChonMang") != null));
		SelectNetworkConponent net = Play.Popup("PopUpChonMang").GetComponent<CanvasManager>().Dialog.GetComponent<SelectNetworkConponent>();
		Assert.Equal("Kích hoạt tài khoản", net.title.text);
		StandIn.Click(net.viettel.gameObject);
		StandIn.Click(net.vinaPhone.gameObject);
		Assert.Equal(new[] { "instance.sendSMS(8085,VT KH an)", "instance.sendSMS(8085,KH an)" }, StandIn.AndroidCalls.Where(a => a.Contains("sendSMS")));
	}

	[Fact]
	public void TableRepliesHandTheMatchToThePlayScene()
	{
		Lobby();
		BaseGameController.appConfig.gameID = 8;
		// Reply 58 hands the new match to the scene in GlobalData.newGame and makes me its owner.
		Play.Reply("{\"0\":58,\"9\":1,\"8\":\"m1\",\"5\":5000,\"a\":100,\"b\":4}");
		Assert.True(Play.Until(() => StandIn.ScenesLoaded.Contains("TienLen")));
		Assert.Equal(("m1", true), (GlobalData.newGame.Match_id, BaseGameController.myPlayer.Owner));
		Lobby();
		BaseGameController.myPlayer.Uid = 42;
		BaseGameController.appConfig.gameID = 8;
		// Reply 59 with 'v' 2 switches gameID from 8 to 2 and loads the Xi To scene, with me (uid
		// 42) sorted first in GlobalData.matchManager.
		Play.Reply("{\"0\":59,\"9\":1,\"v\":2,\"8\":\"m2\",\"c\":100,\"d\":4,\"e\":0,\"f\":2,\"b\":1,\"a\":7,\"t\":[{\"3\":7,\"4\":\"bo\",\"5\":900},{\"3\":42,\"4\":\"an\",\"5\":1000}]}");
		Assert.True(Play.Until(() => StandIn.ScenesLoaded.Contains("Xi To")));
		Assert.Equal(("m2", 2), (GlobalData.matchManager.Match_id, BaseGameController.appConfig.gameID));
		Assert.Equal(new[] { 42, 7 }, GlobalData.matchManager.ListPlayer.Select(p => p.Uid));
		Assert.True(BaseGameController.onChangeScene);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void OutGameActionOpensEachPopupSceneOrUrl()
	{
		BaseGameController c = Lobby();
		// With CashOut off, tags 7 and 11 only give the in-development notice and tag 3, with no
		// shop loaded, the load error; none opens a URL or the transfer popup.
		c.OutGameAction(7);
		c.OutGameAction(11);
		c.OutGameAction(3);
		Play.Run(1.5f);
		Assert.Equal(new[] { "Tính năng đang phát triển.", "Tính năng đang phát triển.", "Không tải được mệnh giá NẠP, vui lòng khởi động lại GAME!" }, Notices());
		Assert.Empty(StandIn.OpenedUrls);
		Assert.Null(Play.Popup("PopupMoveMoney"));
		BaseGameController.appConfig.gameConFig.CashOut = true;
		// Each tag's popup becomes currentPopup, a child of the named clone; 4 and 5 share the
		// friends popup and only 4 sets MsgTab.
		foreach ((int tag, string popup) in new[] { (0, "PopupTop"), (4, "PopupFriends"), (5, "PopupFriends"), (6, "PopupEvent"), (9, "PopupDoiThuong"), (11, "PopupMoveMoney") })
		{
			c.OutGameAction(tag);
			StandIn.Frame();
			Assert.Equal(popup + "(Clone)", c.currentPopup.transform.parent.name);
			Assert.True(c.currentPopup.activeInHierarchy);
			Assert.Equal(tag == 4, BaseGameController.appConfig.MsgTab);
		}
		GameObject last = c.currentPopup;
		// Tags 1, 2 and 13 leave currentPopup as it was, while the settings dialog ends up open.
		c.OutGameAction(1);
		c.OutGameAction(2);
		c.OutGameAction(13);
		Assert.True(Play.Popup("PopupSetting").GetComponent<CanvasManager>().Dialog.activeInHierarchy);
		Assert.Same(last, c.currentPopup);
		c.OutGameAction(12);
		c.HotLineAction();
		c.OutGameAction(7);
		Play.Run(1.2f);
		// The help page and hot line come from the config set in Lobby; tag 7, now that CashOut is
		// on, opens the two fan-page addresses.
		Assert.Equal(new[] { "http://127.0.0.1/help", "tel://1900", "fb://page/000000000000000", "https://www.facebook.com/examplefanpage/" }, StandIn.OpenedUrls);
		Assert.Empty(Play.Errors());
		c.OutGameAction(10);
		Assert.Equal("PopupProfile(Clone)", c.currentPopup.transform.parent.name);
		BaseGameController.ListShop.Add(new ShopModel { Type = 2 });
		c.OutGameAction(3);
		// Once a type-2 shop exists, tag 3 opens the money popup, whose ShopController points at
		// the player panel.
		Assert.Same(ui.gameObject, Play.Popup("PopUpMoney").GetComponent<ShopController>().To);
		c.OutGameAction(8);
		StandIn.Frame();
		Assert.Equal(new[] { "LuckySpinScene" }, StandIn.ScenesLoaded);
		Assert.NotNull(Play.Popup("PopUpMoney"));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void LoadingTaiXiuAndSlowNetworkPopups()
	{
		BaseGameController c = Lobby();
		c.showProgressLoading("Đang tải");
		GameObject loading = BaseGameController.popupLoading;
		c.showProgressLoading("Vào bàn...");
		// A second show reuses the same loading object and only changes its text.
		Assert.Same(loading, BaseGameController.popupLoading);
		Assert.Equal("Vào bàn...", loading.GetComponent<LoadingController>().Content.text);
		c.hideProgressLoading();
		Assert.False(loading.activeSelf);
		Play.Run(0.6f);
		Assert.True(BaseGameController.popupLoading == null);
		c.showProgressLoading("Đang tải");
		Play.Run(14.8f);
		Assert.True(BaseGameController.popupLoading.activeSelf);
		// A loading left shown survives 14.8 seconds but is gone by 15.6.
		Play.Run(0.8f);
		Assert.True(BaseGameController.popupLoading == null);
		// Shown again within the half second a hidden one has left: a loading shows and stays.
		c.showProgressLoading("Đang tải");
		c.hideProgressLoading();
		c.showProgressLoading("Vào bàn...");
		Play.Run(0.6f);
		Assert.True(BaseGameController.popupLoading.activeSelf);

		c.TaiXiuAction();
		GameObject taiXiu = BaseGameController.PopupTaiXiu;
		Assert.Same(taiXiu, Play.Popup("PopupTaiXiu"));
		Assert.True(taiXiu.GetComponent<CanvasManager>().Dialog.activeInHierarchy);
		Assert.True(BaseGameController.appConfig.TaiXiuPopup);
		// TaiXiuAction toggles: the first call opens the popup and sets TaiXiuPopup, the second
		// closes it, destroyed by the next frame.
		c.TaiXiuAction();
		StandIn.Frame();
		Assert.True(taiXiu == null);
		// With the popup open, 59 for Tai Xiu and 91 go to its controller, not to MatchManager or a scene.
		Play.Reply("{\"0\":59,\"9\":1,\"v\":18,\"8\":\"tx9\"}");
		Play.Reply("{\"0\":91,\"9\":1,\"5\":900,\"6\":800}");
		Play.Run(0.5f);
		Assert.Equal("tx9", Play.Get(Play.Popup("PopupTaiXiu").GetComponent<CanvasManager>().Dialog.GetComponent<TaiXiuPopupController>(), "matchID"));
		Assert.Null(GlobalData.matchManager);
		Assert.Empty(StandIn.ScenesLoaded);
		Assert.NotNull(Play.Popup("PopupTaiXiu"));

		// A last ping of 1500 ms brings the slow-network notice quoting that value, which closes
		// itself within three seconds.
		UDPConnection.getInstance().lastPing = 1500;
		StandIn.Frame();
		Assert.Equal("Kết nối mạng chậm(1500ms), vui lòng kiểm tra lại kết nối của bạn",
			Play.Popup("NotifiSlowNetWork").GetComponent<DialogManager>().contentText.text);
		Play.Run(3);
		Assert.Null(Play.Popup("NotifiSlowNetWork"));
		Assert.Empty(Play.Errors());
	}
}
