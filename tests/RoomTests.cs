/*
 * Builds a room scene by hand: a RoomController wired by field name to cell templates, three type
 * buttons, a notice and an admin detail popup. Tests then check the level list, the admin match
 * list, quick play and the kick notices. Room resets the static app config and player each call,
 * so tests don't share bet levels or admin mode. Replies are queued by request code, and requests
 * are read back with Play.Sent or Play.Requests.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>The game room.</summary>
public class RoomTests
{
	/// <summary>
	/// Adds a Text on a new child; the name matters where the code looks a label up by name, as
	/// with Players.
	/// </summary>
	static Text Label(GameObject parent, string name = "Text")
	{
		return Play.Add<Text>(Play.Obj(name, parent));
	}

	// The room scene as Unity holds it: the controller with its cell templates, type buttons and admin detail popup.
	static RoomController Room(int gameID, bool admin, out GameObject list)
	{
		// gameBet lists the levels unsorted, split by #. listGame gives this game 4 seats, which
		// is shown after the slash when a row's d is missing or zero.
		GameConfig config = BaseGameController.appConfig.gameConFig = new GameConfig { gameBet = "5000#1000#20000", HeadLine = "Tin" };
		config.listGame[gameID] = 4;
		BaseGameController.appConfig.gameID = gameID;
		BaseGameController.appConfig.admin = admin;
		BaseGameController.myPlayer = new UserModel();
		GameObject room = Play.Obj("Room");
		list = Play.Obj("List");
		GameObject cell = Play.Obj("Cell");
		Play.Add<Button>(cell);
		Play.Add<CanvasGroup>(cell);
		Play.Add<TableCellItemController>(cell, "Money", Label(cell));
		GameObject adminCell = Play.Obj("AdminCell");
		Play.Add<Button>(adminCell);
		Play.Add<RoomAdminCell>(adminCell, "txtMatchID", Label(adminCell), "txtMinBet", Label(adminCell), "txtPlayers", Label(adminCell, "Players"));
		GameObject detail = Play.Obj("Detail");
		Play.Add<CanvasManager>(detail, "Dialog", Play.Obj("Dialog", detail));
		Play.Add<DialogManager>(detail.transform.GetChild(0).gameObject);
		Play.Add<DetailMatchComponent>(detail, "txtMatchID", Label(detail), "txtPlayers", Label(detail, "Players"));
		detail.SetActive(false);
		GameObject[] types = new[] { "BtnTapSu", "BtnDaiGia", "BtnVip" }.Select(n => Play.Obj(n)).ToArray();
		foreach (GameObject type in types)
		{
			Play.Add<Image>(type);
			Label(type);
		}
		GameObject notice = Play.Obj("ThongBao");
		Label(notice);
		return Play.Add<RoomController>(room, "BtnTypes", types, "ListMatchUI", list, "RoomCellItem", cell, "RoomCellAdmin", adminCell,
			"lblGameNames", Label(room), "ThongBao", notice, "detailMatchPopup", detail);
	}

	static Transform[] Cells(GameObject list)
	{
		return list.transform.Cast<Transform>().ToArray();
	}

	static bool Shown(string msg)
	{
		return StandIn.FindAll<DialogManager>().Any(d => d.contentText != null && d.contentText.text == msg);
	}

	[Fact]
	public void LevelsAreSortedFadedOutsideTheZoneAndJoinedFromTheMinBetWhileThePlaySceneWaits()
	{
		Play.Begin();
		Play.Answer(57, "{\"0\":57,\"9\":1,\"b\":2000,\"c\":10000}");
		Room(4, false, out GameObject list);
		Assert.True(Play.Until(() => list.transform.childCount == 3));
		Assert.Equal(4L, Play.Sent(57).Single()["a"]);
		Transform[] cells = Cells(list);
		Assert.Equal(new[] { "1000", "5000", "20000" }, cells.Select(c => c.name));
		Assert.Equal(new[] { "1K", "5K", "20K" }, cells.Select(c => c.GetComponent<TableCellItemController>().Money.text));
		// Reply 57's zone runs from 2000 to 10000: 5000 lies inside and stays opaque, while 1000
		// below and 20000 above fade to 0.7.
		Assert.Equal(new[] { 0.7f, 1f, 0.7f }, cells.Select(c => c.GetComponent<CanvasGroup>().alpha));
		StandIn.Click(cells[0].gameObject);
		// A faded level is refused with a message and sends no join.
		Assert.True(Shown("Bạn không được vào mức cược này."));
		StandIn.Click(cells[1].gameObject);
		BaseGameController.topController.GetComponent<RoomController>().QuickPlayAction();
		Assert.True(Play.Until(() => Play.Sent(59).Length == 2));
		// The level click joins with b=0, the game id and the bet 5000; quick play sends b=1 with
		// 0 under key 3.
		Assert.Equal(new object[] { 0L, "4", "5000" }, new[] { "b", "a", "6" }.Select(k => Play.Sent(59)[0][k]));
		Assert.Equal(new object[] { 1L, "0" }, new[] { "b", "3" }.Select(k => Play.Sent(59)[1][k]));
		Assert.True(Play.Until(() => StandIn.ScenesLoaded.Contains("Phom")));
		// The play scene loads but stays inactive until reply 58 arrives, and it is loaded only
		// once.
		Assert.NotEqual("Phom", SceneManager.GetActiveScene().name);
		Play.Reply("{\"0\":58,\"9\":1,\"8\":\"77\",\"5\":9000,\"a\":5000,\"b\":4}");
		Assert.True(Play.Until(() => SceneManager.GetActiveScene().name == "Phom"));
		Assert.Single(StandIn.ScenesLoaded, "Phom");
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void SelectTypeAsksForTheWaitingListOnlyOnAChange()
	{
		Play.Begin();
		RoomController room = Room(8, false, out GameObject list);
		StandIn.Frame();
		StandIn.Click(StandIn.Find("BtnTapSu"));
		// Only one request 83 is sent, with level 3 from BtnVip. The half-second run gives any
		// duplicate time to appear before Single checks.
		room.SelectType();
		StandIn.Click(StandIn.Find("BtnVip"));
		room.SelectType();
		Assert.True(Play.Until(() => Play.Sent(83).Length > 0));
		Play.Run(0.5f);
		Assert.Equal("3", Play.Sent(83).Single()["level"]);
		Assert.Equal(new[] { 0f, 0f, 1f }, new[] { "BtnTapSu", "BtnDaiGia", "BtnVip" }.Select(n => StandIn.Find(n).GetComponent<Image>().color.a));
	}

	[Fact]
	public void AdminRowsSortByPlayersThenMinBetAndTheDetailsCancelReloadsThem()
	{
		Play.Begin();
		Play.Answer(30, "{\"0\":30,\"9\":1,\"l\":[{\"8\":11,\"c\":1000,\"n\":1},{\"8\":12,\"c\":500,\"n\":3,\"d\":6},{\"8\":13,\"c\":200,\"n\":1,\"d\":0}]}");
		Play.Answer(31, "{\"0\":31,\"9\":1,\"l\":[{\"4\":\"an\",\"5\":1500}]}");
		Play.Answer(32, "{\"0\":32,\"9\":1}");
		Room(8, true, out GameObject list);
		Assert.True(Play.Until(() => list.transform.childCount == 3));
		Transform[] cells = Cells(list);
		// Rows sort by players descending, then min bet ascending: 12 has 3 players, and of the
		// two rows with 1, 13 at 200 comes before 11 at 1000.
		Assert.Equal(new[] { "12", "13", "11" }, cells.Select(c => c.name));
		// Row 12 shows its own 6 seats, while 13 with d=0 and 11 without d fall back to the game's
		// 4.
		Assert.Equal(new[] { "3/6", "1/4", "1/4" }, cells.Select(c => c.Find("Players").GetComponent<Text>().text));
		StandIn.Click(cells[0].gameObject);
		// Reply 31 shows and fills the detail on the main thread.
		Assert.True(Play.Until(() => StandIn.Find("Detail") != null && StandIn.Find("Detail").transform.Find("Players").GetComponent<Text>().text == "an - 1,500\n"));
		GameObject detail = StandIn.Find("Detail");
		detail.GetComponent<DetailMatchComponent>().CancelAction();
		// Cancel sends request 32 with the game id under a and the match id under 8, reloads the
		// list with a second request 30, and hides the detail.
		Assert.True(Play.Until(() => Play.Requests().Count(r => r.StartsWith("http 0=30&")) == 2 && !detail.activeInHierarchy));
		Assert.Contains("http 0=32&a=8&8=12", Play.Requests());
		// The closed detail opens again for the next match.
		StandIn.Click(Cells(list)[1].gameObject);
		Assert.True(Play.Until(() => StandIn.Find("Detail") == detail));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AReturnAfterAKickOffersATopUpOrTellsOfIdling()
	{
		Play.Begin();
		Room(8, false, out _);
		BaseGameController.myPlayer.IsOutGame = true;
		BaseGameController.myPlayer.kickOutMsg = "het tien";
		StandIn.Frame();
		DialogManager offer = Play.Popup("Popup").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>();
		Assert.Equal("Bạn bị kick ra vì hết tiền, bạn có muốn nạp thêm tiền không?", offer.contentText.text);
		// btn1 accepts the top-up offer; with no top-up amounts loaded a message says so, and the
		// kick flag is cleared.
		StandIn.Click(offer.btn1);
		Assert.True(Shown("Không tải được mệnh giá NẠP, vui lòng khởi động lại GAME!"));
		Assert.False(BaseGameController.myPlayer.IsOutGame);

		// Without a kick message, the idle-kick notice is shown instead.
		Play.Begin();
		Room(8, false, out _);
		BaseGameController.myPlayer.IsOutGame = true;
		StandIn.Frame();
		Assert.True(Shown("Bạn đã bị kick khỏi bàn chơi vì không tương tác."));
	}
}
