/*
 * Drives the Tien Len play screen through server replies and button actions, then checks what the
 * seats, hands, centre cards, buttons and popups show. Enter resets the shared statics, registers
 * Build as the builder for the game's play scene and sends the first reply. Build fills the static
 * view, table and seats fields that every helper reads, so Enter must run before any helper is
 * used. Joined, Dealt, Deal and Turn add further replies on top of that. Every test that enters a
 * table ends by asserting Play.Errors is empty, and the last test builds a single Phom seat
 * without entering.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The Tien Len table (PlayTienLenController on BaseGamePlayController, the seats, hands and centre).</summary>
public class TienLenTests
{
	/// <summary>
	/// Enter clears this before its reply, so its wait on view and isFinishLoad can only be met by
	/// the controller built for that reply.
	/// </summary>
	static BaseGamePlayController<IngamePlayerController> view;
	/// <summary>
	/// The same object as view, cast with as, so it is null when the Xi To controller was built and
	/// the Tien Len buttons can't be reached through it then.
	/// </summary>
	static PlayTienLenController table;
	/// <summary>
	/// The four seat objects in build order, handed to the controller as ListPlayerUI. The
	/// assertions read index 0 as the local player's seat.
	/// </summary>
	static GameObject[] seats;

	/// <summary>
	/// Lets replies be written with single quotes inside C# strings. Every single quote becomes a
	/// double quote, so a reply written this way can't carry a literal apostrophe.
	/// </summary>
	static void R(string json) { Play.Reply(json.Replace('\'', '"')); }

	/// <summary>
	/// Builds one seat under t with the children and texts that a player controller is wired to.
	/// With phom set, it adds a PhomPlayerController with an extra hand named Phom; otherwise it
	/// adds an IngamePlayerController.
	/// </summary>
	internal static GameObject Seat(GameObject t, int i, bool phom = false)
	{
		GameObject s = Play.Obj("Seat" + i, t);
		GameObject O(string n) { return Play.Obj(n, s); }
		Text T(string n) { return Play.Add<Text>(O(n)); }
		GameObject H(string n) { return Play.Add<OnhandCardController>(O(n)).gameObject; }
		// These are name and value pairs for Play.Add. Each O, T or H call makes a new child under
		// the seat with the given name, which is how Txt, On and Hand later find these children.
		object[] f = { "UserUI", O("User"), "OnHandCardView", H("Hand"), "FullCards", H("Full"), "txtName", T("Name"), "txtMoney", T("Money"),
			"txtNumberCard", T("Count"), "txtStatus", T("Status"), "txtRank", T("Rank"), "txtChat", T("Chat"), "OwnerIcon", O("Owner"), "ReadyIcon", O("Ready"), "Thinking", O("Thinking") };
		// The Phom variant keeps every shared pair and appends PhomCards as a one-element array
		// holding the hand controller on the Phom child.
		if (phom) Play.Add<PhomPlayerController>(s, f.Concat(new object[] { "PhomCards", new[] { H("Phom").GetComponent<OnhandCardController>() } }).ToArray());
		else Play.Add<IngamePlayerController>(s, f);
		// These indicators start hidden so that On(i, name) turns true only once the game shows
		// them. User, Hand, Full, Name and Money stay active.
		foreach (string n in new[] { "Count", "Status", "Rank", "Chat", "Owner", "Ready", "Thinking" }) s.transform.Find(n).gameObject.SetActive(false);
		return s;
	}

	/// <summary>The play scene as Unity's would hold it: seats, deck, centre, buttons, notice, loading and chat.</summary>
	static void Build<T>() where T : BaseGamePlayController<IngamePlayerController>
	{
		// The table is the root that the controller is added to. Detail and the Chat lookups later
		// search its children by the names given here.
		GameObject t = Play.Obj("Table");
		// Four seats are built even where only one to three players join, because the full-table
		// test fills the fourth.
		seats = Enumerable.Range(0, 4).Select(i => Seat(t, i)).ToArray();
		GameObject B(string n) { return Play.Add<Button>(Play.Obj(n, t)).gameObject; }
		GameObject loading = Play.Obj("Loading", t), note = Play.Obj("Notice", t), chat = Play.Obj("Chat", t);
		// The loading object carries both a CanvasManager whose Dialog is the object itself and a
		// DialogManager with its own text child.
		Play.Add<CanvasManager>(loading, "Dialog", loading);
		Play.Add<DialogManager>(loading, "contentText", Play.Add<Text>(Play.Obj("Text", loading)));
		Play.Add<NotificationController>(note, "contentText", Play.Add<Text>(Play.Obj("Text", note)));
		note.SetActive(false);
		Play.Add<ChatInGameController>(chat, "Content", Play.Obj("Content", chat), "inputChat", Play.Add<InputField>(Play.Obj("Input", chat)));
		// Wires every object the controller reads by field name. CenterPlayingCard is a
		// CenterCardPlaying object, whose children are the card objects that Cards joins by name.
		view = Play.Add<T>(t, "ListPlayerUI", seats, "CenterCard", Play.Obj("Deck", t), "CenterPlayingCard", Play.Add<CenterCardPlaying>(Play.Obj("Centre", t)).gameObject,
			"BtnStart", B("Start"), "BtnReady", B("Ready"), "btnTemd", B("Temp"), "notification", note, "LoadingIngame", loading, "PopupChatInGame", chat, "TxtMatchDetail", Play.Add<Text>(Play.Obj("Detail", t)));
		table = view as PlayTienLenController;
		// Only the Tien Len controller has these four buttons, so they are set after the cast and
		// skipped for Xi To.
		if (table != null) foreach (string b in new[] { "BtnDanh", "BtnXepBai", "BtnBoLuot", "BtnBoChon" }) Play.Set(table, b, B(b));
	}

	/// <summary>From the room: reply 58 or 59 loads the game's play scene and the table is built from it.</summary>
	static void Enter(string reply, int game = 8)
	{
		// The static fields below outlive a test, so each one is set again after Play.Begin.
		// Without that, a previous test's player, game id or dealing flag would carry over.
		Play.Begin();
		view = null;
		// Deal waits for this flag to be false, so it must not start out true from an earlier
		// test.
		OnhandCardController.IsChiaBai = false;
		// The local player is uid 11. Reply 58 later shows 2,000 on seat 0 rather than this 900,
		// so the seat's money comes from the reply.
		BaseGameController.myPlayer = new UserModel { Uid = 11, UserName = "me", Money = 900 };
		BaseGameController.appConfig.gameID = game;
		BaseGameController.appConfig.gameConFig = new GameConfig { Currency = "Gold" };
		BaseGameController.ListShop.Add(new ShopModel());
		// Keyed by the scene name MPHelper returns for the game. Game 8 builds the Tien Len
		// controller and any other id builds the Xi To controller, which is why the Xi To test
		// passes 2.
		StandIn.RegisterScene(MPHelper.getNameScenePlay(game), game == 8 ? Build<PlayTienLenController> : Build<PlayXiToViewController>);
		// Per the summary, the reply reaches the room, and this separate Room object's
		// BaseGameController is what loads the play scene from it.
		Play.Add<BaseGameController>(Play.Obj("Room"));
		R(reply);
		// isFinishLoad is checked as well as view, so no helper reads the table before the
		// controller reports it has finished loading.
		Assert.True(Play.Until(() => view != null && view.isFinishLoad));
	}

	/// <summary>
	/// Three players listed with the local uid 11 second. After reply 59 the seats read uid 11,
	/// then 12, then wrap to 10, giving me, binh and an in seats 0 to 2.
	/// </summary>
	const string Three = "'t':[{'3':10,'4':'an','5':5000,'f':13},{'3':11,'4':'me','5':900,'f':13},{'3':12,'4':'binh','5':700,'f':13}]";

	/// <summary>
	/// playing goes straight into the reply. The first test passes 1 with extra card fields in more
	/// to join a running match, and the others pass 0 to join between rounds.
	/// </summary>
	static void Joined(int playing, string more = "")
	{
		Enter("{'0':59,'9':1,'8':'77','c':1000,'d':4,'e':" + playing + ",'f':8,'b':5,'a':10," + Three + more + "}");
	}

	static string Detail() { return view.transform.Find("Detail").GetComponent<Text>().text; }
	static string Txt(int i, string n) { return seats[i].transform.Find(n).GetComponent<Text>().text; }
	static bool On(int i, string n) { return seats[i].transform.Find(n).gameObject.activeSelf; }
	static OnhandCardController Hand(int i) { return seats[i].transform.Find("Hand").GetComponent<OnhandCardController>(); }
	/// <summary>
	/// Joins the child names with '#' in sibling order, the same form as the card strings in
	/// replies. A parent with no children gives "".
	/// </summary>
	static string Cards(Transform t) { return string.Join("#", t.Cast<Transform>().Select(c => c.name)); }

	[Fact]
	public void TableFrom58SeatsTheOwnerAloneAndFrom59EveryoneFromTheLocalPlayer()
	{
		// Reply 58 seats only the local player, marked as owner and not ready. Seats 1 to 3 keep
		// their user UI hidden.
		Enter("{'0':58,'9':1,'8':'77','5':2000,'a':1000,'b':4}");
		Assert.Equal(new[] { "TienLen" }, StandIn.ScenesLoaded);
		Assert.Equal(("me", "2,000", true, false), (Txt(0, "Name"), Txt(0, "Money"), On(0, "Owner"), On(0, "Ready")));
		Assert.Equal(new[] { true, false, false, false }, seats.Select(s => s.GetComponent<IngamePlayerController>().UserUI.activeSelf));
		Assert.Equal("Tiến Lên Miền Nam - Bàn 0 - Cược 1,000", Detail());
		// The play button stays hidden while no match runs.
		Assert.False(table.BtnDanh.activeSelf);

		// Joining a running match: the hand string '3#16#29' gives three cards in hand, and '5#18'
		// is drawn in the centre.
		Joined(1, ",'g':10,'n':'3#16#29','o':'5#18'");
		Assert.Equal(new[] { "me", "binh", "an" }, Enumerable.Range(0, 3).Select(i => Txt(i, "Name")));
		Assert.True(On(2, "Owner"));
		// The count is polled because the hand is drawn over frames rather than at once.
		Assert.True(Play.Until(() => Hand(0).ListCard.Count == 3));
		Assert.Equal("5#18", Cards(table.CenterPlayingCard.transform));
		// Another seat's Count shows its number, the seat whose turn it is shows Thinking, and the
		// play button can't be pressed meanwhile.
		Assert.Equal(("13", true, true, false), (Txt(1, "Count"), On(1, "Count"), On(2, "Thinking"), table.BtnDanh.GetComponent<Button>().interactable));
		Assert.Empty(Play.Errors());
	}

	/// <summary>
	/// Thirteen card ids in dealt order. The first round test checks both this order and the
	/// resorted one.
	/// </summary>
	const string Hand13 = "1#3#16#41#5#6#7#8#9#10#11#12#13";

	/// <summary>Joined between rounds, then dealt (3): "an" begins, seats follow the order 12, 11, 10.</summary>
	static void Dealt()
	{
		Joined(0);
		Deal();
	}

	static void Deal()
	{
		// The reply lists uids 12, 11 and 10. Starting from the local uid 11 and wrapping gives
		// 11, 10, 12, so the seats then read me, an and binh.
		R("{'0':3,'9':1,'a':6,'b':'" + Hand13 + "','c':10,'d':[{'7':12},{'7':11},{'7':10}]}");
		// Waiting for the dealing flag as well as the count keeps later clicks from landing while
		// cards are still being dealt.
		Assert.True(Play.Until(() => Hand(0).ListCard.Count == 13 && !OnhandCardController.IsChiaBai));
	}

	static void Turn(string json, System.Func<bool> done)
	{
		// Every turn reply shares this prefix. done is how the caller tells that the reply has
		// been applied.
		R("{'0':4,'9':1," + json + "}");
		Assert.True(Play.Until(done));
	}

	[Fact]
	public void ARoundDealsPlaysPassesStartsANewRoundRanksAndChops()
	{
		Dealt();
		Assert.Equal(new[] { "me", "an", "binh" }, Enumerable.Range(0, 3).Select(i => Txt(i, "Name")));
		Assert.Equal((Hand13, "13", "13", true), (string.Join("#", Hand(0).ListCard.Select(c => c.name)), Txt(1, "Count"), Txt(2, "Count"), On(1, "Thinking")));
		// The play button is shown once cards are dealt but can't be pressed while seat 1 is
		// thinking.
		Assert.Equal((true, false), (table.BtnDanh.activeSelf, table.BtnDanh.GetComponent<Button>().interactable));
		Assert.Contains("Sound/chiabai", StandIn.Sounds);
		// Resorting moves 1 and 41 behind 13 and starts with 3 and 16: 1#3#16#41#5…13 becomes
		// 3#16#5…13#1#41.
		table.ResortCardAction();
		Assert.Equal("3#16#5#6#7#8#9#10#11#12#13#1#41", string.Join("#", Hand(0).ListCard.Select(c => c.name)));

		// Playing with nothing selected sends nothing. That is why the later count is exactly two:
		// the selected pair and the pass.
		table.DanhAction();
		Assert.Empty(Play.Sent(4));
		// These select the first two resorted cards, 3 and 16.
		StandIn.Click(Hand(0).ListCard[0]);
		StandIn.Click(Hand(0).ListCard[1]);
		table.DanhAction();
		table.BoLuotAction();
		Assert.True(Play.Until(() => Play.Sent(4).Length == 2));
		// The play carries its cards with 0, and the pass carries no cards with 1.
		Assert.Equal(new[] { "3#16:0", ":1" }, Play.Sent(4).Select(d => d["a"] + ":" + d["b"]));

		// After seat 1 plays 4#17, the turn moves to the local seat. Seat 1's count drops to 11,
		// the play button becomes pressable, and the reply's '5#6' comes back as the selected
		// cards.
		Turn("'3':10,'a':'4#17','d':11,'c':11,'e':13,'f':'5#6'", () => On(0, "Thinking"));
		Assert.Equal(("4#17", "11", false, true), (Cards(table.CenterPlayingCard.transform), Txt(1, "Count"), On(1, "Thinking"), table.BtnDanh.GetComponent<Button>().interactable));
		Assert.Equal("5#6", Hand(0).GetListCardSelect());
		// Playing 5#6 takes the hand from 13 to 11 cards, and the centre keeps the earlier pair
		// ahead of the new one.
		Turn("'3':11,'a':'5#6','d':11,'c':12,'e':13", () => Hand(0).ListCard.Count == 11);
		Assert.Equal("4#17#5#6", Cards(table.CenterPlayingCard.transform));
		// A pass puts the status text on the passing seat and plays the fold sound.
		Turn("'3':12,'b':1,'c':10,'e':11", () => On(2, "Status"));
		Assert.Equal(("Bỏ lượt", true), (Txt(2, "Status"), StandIn.Sounds.Contains("Sound/fold")));
		// A pass that ends the round clears the centre and hides the earlier pass status.
		Turn("'3':10,'b':1,'c':11,'e':11,'g':1", () => !On(2, "Status"));
		Assert.Equal("", Cards(table.CenterPlayingCard.transform));
		// The finishing play shows a rank on seat 1, +500 and -500 under seats 0 and 2, and a
		// single coin animation.
		Turn("'3':11,'a':'41','d':10,'c':12,'e':13,'h':[{'3':10,'d':1}],'i':1,'j':11,'k':12,'6':500", () => On(1, "Rank"));
		Assert.Equal(("41", "Nhất", "Sound/HaiCo"), (Cards(table.CenterPlayingCard.transform), Txt(1, "Rank"), StandIn.Sounds.Last()));
		Assert.Equal(new[] { "+500", "-500" }, new[] { 0, 2 }.Select(i => seats[i].transform.Find("money_text").GetComponent<Text>().text));
		Assert.Single(StandIn.FindAll<CoinAnim>());
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void ACountMismatchAsksForTheHandAndTheResentHandReplacesIt()
	{
		Dealt();
		// The test's name calls this a count mismatch. The client answers with one message of its
		// own, carrying 77 from the join reply, and neither Start nor Ready is shown.
		Turn("'3':10,'a':'4','d':12,'c':11,'e':12", () => Play.Sent(4).Length == 1);
		Assert.Equal(("1", "77"), (Play.Sent(4)[0]["1"].ToString(), Play.Sent(4)[0]["8"].ToString()));
		Assert.False(table.BtnStart.activeSelf || table.BtnReady.activeSelf);
		// A resent hand replaces the current one outright: 13 cards plus one gives 14, and the
		// four-card string then leaves exactly those four, in the given order.
		Turn("'1':1,'a':'" + Hand13 + "#2'", () => Hand(0).ListCard.Count == 14);
		Turn("'1':1,'a':'1#3#2#50'", () => Hand(0).ListCard.Count == 4);
		Assert.Equal("1#3#2#50", string.Join("#", Hand(0).ListCard.Select(c => c.name)));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AnObserverSeesAPassByAnUnseatedPlayerEndTheRound()
	{
		// The local player's entry is changed so it lacks the card count the other two carry,
		// which the test's name treats as an observer.
		Enter("{'0':59,'9':1,'8':'77','c':1000,'d':4,'e':1,'f':8,'b':5,'a':10,'g':10," + Three.Replace("'me','5':900,'f':13", "'me','5':900,'e':1") + ",'o':'5#18'}");
		// Uid 99 holds no seat, yet its pass that ends the round must still clear the centre and
		// give seat 1 the turn without any error.
		Turn("'3':99,'b':1,'c':12,'e':11,'g':1", () => On(1, "Thinking") && Cards(table.CenterPlayingCard.transform) == "");
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void MatchEndsShowRanksAndMoneyAndTheLeaverGoesThenAPerfectWin()
	{
		Dealt();
		// A match end with a result entry for each of the three uids. The third entry's player
		// leaves, as the hidden seat UI shows below.
		R("{'0':5,'9':1,'3':10,'a':'4#17','b':10,'d':[{'3':10,'5':5600,'6':600,'a':0,'d':1},{'3':11,'5':600,'6':-300,'a':0,'b':'1#3','d':2},{'3':12,'5':400,'6':-300,'a':1,'b':'5#6','c':'Thối 2'}]}");
		Assert.True(Play.Until(() => On(2, "Rank")));
		Assert.Equal(new[] { "Nhì", "Nhất", "Bét" }, Enumerable.Range(0, 3).Select(i => Txt(i, "Rank")));
		// Each seat's delta is signed and grouped: +600 for the winner in seat 1 and -300 for the
		// other two.
		Assert.Equal(new[] { "-300", "+600", "-300" }, Enumerable.Range(0, 3).Select(i => seats[i].transform.Find("money_text").GetComponent<Text>().text));
		Assert.Equal(("4#17", "5#6", "Thối 2", "Sound/thua"), (Cards(table.CenterPlayingCard.transform), Cards(Hand(2).transform), Txt(2, "Chat"), StandIn.Sounds.Last()));
		// After the end, the play button and seat 1's count are hidden, and two coin animations
		// exist.
		Assert.Equal((false, false, 2), (table.BtnDanh.activeSelf, On(1, "Count"), StandIn.FindAll<CoinAnim>().Count));
		Assert.True(Play.Until(() => !seats[2].GetComponent<IngamePlayerController>().UserUI.activeSelf));
		// Balances take the reply's totals: seat 0 and myPlayer.Money become 600, and the winner
		// shows 5,600.
		Assert.Equal(("600", "5,600", 600L), (Txt(0, "Money"), Txt(1, "Money"), BaseGameController.myPlayer.Money));
		// The ranks and centre clear only later, so this wait is given 6 as its second argument,
		// more than the other waits in the file.
		Assert.True(Play.Until(() => !On(0, "Rank") && table.CenterPlayingCard.transform.childCount == 0, 6));

		// A second deal, with only the two remaining players listed.
		R("{'0':3,'9':1,'a':7,'b':'" + Hand13 + "','c':11,'d':[{'7':11},{'7':10}]}");
		Assert.True(Play.Until(() => Hand(0).ListCard.Count == 13));
		// A perfect win: the local seat reads Thua trắng, the other reads Tới trắng, and the local
		// hand is replaced by the 1#3 listed for uid 11.
		R("{'0':5,'9':1,'3':10,'c':-1,'d':[{'3':10,'5':6200,'6':600,'a':0},{'3':11,'5':0,'6':-600,'a':0,'b':'1#3'}]}");
		Assert.True(Play.Until(() => On(0, "Rank")));
		Assert.Equal(("Thua trắng", "Tới trắng", "1#3"), (Txt(0, "Rank"), Txt(1, "Rank"), string.Join("#", Hand(0).ListCard.Select(c => c.name))));
		Assert.Empty(Play.Errors());
	}

	/// <summary>
	/// The text of the last NotificationController found, or null when there is none.
	/// </summary>
	static string Notice() { return StandIn.FindAll<NotificationController>().Select(n => ((Text)Play.Get(n, "contentText")).text).LastOrDefault(); }
	/// <summary>
	/// The content text of the last clone of the named popup.
	/// </summary>
	static string Popup(string name) { return StandIn.FindAll<CanvasManager>().Last(c => c.name == name + "(Clone)").Dialog.GetComponent<DialogManager>().contentText.text; }

	[Fact]
	public void AtTheOwnersTablePlayersJoinGetReadyAreKickedAndQuitAndOwnershipMoves()
	{
		Enter("{'0':58,'9':1,'8':'77','5':2000,'a':1000,'b':4}");
		R("{'0':60,'9':1,'3':12,'4':'binh','5':700}");
		R("{'0':60,'9':1,'3':13,'4':'cuong','5':800}");
		R("{'0':61,'9':1,'3':12}");
		// The joined players fill seats 1 and 2 in join order, and the ready reply lights seat 1's
		// Ready.
		Assert.True(Play.Until(() => On(1, "Ready") && Txt(2, "Name") == "cuong"));
		Assert.Equal(("binh", "700"), (Txt(1, "Name"), Txt(1, "Money")));
		R("{'0':67,'9':1,'3':12,'4':'binh','5':700}");
		Assert.True(Play.Until(() => Play.Popup("PopupUserProfile") != null));
		// As owner, the local player sees the kick button on another player's profile. At a table
		// it doesn't own, the button stays hidden, as checked in a later test.
		Assert.True(Play.Popup("PopupUserProfile").transform.Find("Dialog/BtnKick").gameObject.activeSelf);
		StandIn.Click(Play.Popup("PopupUserProfile").transform.Find("Dialog/BtnKick").gameObject);
		Assert.True(Play.Until(() => Play.Sent(63).Length == 1));
		// The kick message carries 77 and the kicked uid 12.
		Assert.Equal(("77", "12"), (Play.Sent(63)[0]["8"].ToString(), Play.Sent(63)[0]["3"].ToString()));
		R("{'0':8,'9':1,'a':2}");
		// The countdown of 2 shows in Time. When it runs out, one message is recorded under 62 and
		// Time is removed.
		Assert.True(Play.Until(() => StandIn.Find("Time") != null));
		Assert.Equal("2", StandIn.Find("Time").GetComponent<Text>().text);
		Assert.True(Play.Until(() => Play.Sent(62).Length == 1 && StandIn.Find("Time") == null, 3));

		// Removing uid 13 empties seat 2 and shows the kick notice with that player's name.
		R("{'0':63,'9':1,'8':77,'3':13}");
		Assert.True(Play.Until(() => !seats[2].GetComponent<IngamePlayerController>().UserUI.activeSelf));
		Assert.Equal("Người chơi cuong bị kick ra khỏi bàn.", Notice());
		// The extra field naming 12 moves the owner mark to seat 1, and the local player gets a
		// popup saying it lost ownership.
		R("{'0':63,'9':1,'8':77,'3':11,'z':12}");
		Assert.True(Play.Until(() => On(1, "Owner")));
		Assert.Equal(("Bạn đã mất quyền chủ bàn vì không bắt đầu trận đấu.", false), (Popup("NotificationOutGame"), On(0, "Owner")));
		// The seat-1 player leaves and names 11, so ownership returns to the local player.
		R("{'0':6,'9':1,'3':12,'z':11}");
		Assert.True(Play.Until(() => !seats[1].GetComponent<IngamePlayerController>().UserUI.activeSelf));
		Assert.Equal(("Bạn trở thành chủ bàn mới.", true), (Popup("NotificationOutGame"), BaseGameController.myPlayer.Owner));

		// Back asks for confirmation first. Only after btn1 is clicked is one leave message sent.
		table.BackAction();
		StandIn.Click(Play.Popup("Popup").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1);
		Assert.True(Play.Until(() => Play.Sent(6).Length == 1));
		// The reply with 1500 takes the game back to RoomScene and sets the local balance to that
		// sum.
		R("{'0':6,'9':1,'3':11,'5':1500}");
		Assert.True(Play.Until(() => StandIn.ScenesLoaded.Last() == "RoomScene"));
		Assert.Equal(1500L, BaseGameController.myPlayer.Money);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AnOwnerLosingTheTableAtAMatchEndIsToldAndOthersHearOfTheNextOne()
	{
		Enter("{'0':58,'9':1,'8':'77','5':2000,'a':1000,'b':4}");
		R("{'0':60,'9':1,'3':12,'4':'binh','5':700}");
		R("{'0':60,'9':1,'3':13,'4':'cuong','5':800}");
		Assert.True(Play.Until(() => Txt(2, "Name") == "cuong"));
		// A match end with no results still hands ownership on, and here the local player is told
		// by a notice rather than a popup.
		R("{'0':5,'9':1,'3':11,'d':[],'z':12}");
		Assert.True(Play.Until(() => Notice() == "Bạn đã mất quyền chủ bàn."));
		// The new owner is given by uid 13 and announced by that player's name.
		R("{'0':80,'9':1,'a':13}");
		Assert.True(Play.Until(() => Notice() == "Người chơi cuong đã trở thành chủ bàn."));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AJoinAtAFullTableListsThePlayerWithoutASeat()
	{
		Enter("{'0':58,'9':1,'8':'77','5':2000,'a':1000,'b':4}");
		// Four joins after the owner make five players for four seats.
		foreach (int uid in new[] { 12, 13, 14, 15 }) R("{'0':60,'9':1,'3':" + uid + ",'4':'p" + uid + "','5':700}");
		Assert.True(Play.Until(() => view._MatchManager.ListPlayer.Count == 5));
		// After 0.2 seconds, p14 sits in the last seat and p15 is listed without a seat.
		Play.Run(0.2f);
		Assert.Equal("p14", Txt(3, "Name"));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AtAJoinedTableChatGiftsProfilesAndCountdownsShow()
	{
		Joined(0);
		R("{'0':70,'9':1,'a':'an','2':'hi'}");
		Assert.True(Play.Until(() => On(2, "Chat")));
		// Chat shows both in the sender's bubble on seat 2 and as "name: message" in the chat
		// list.
		Assert.Equal(("hi", "an: hi"), (Txt(2, "Chat"), StandIn.Find("Msg").GetComponent<Text>().text));
		InputField input = StandIn.Find("Input").GetComponent<InputField>();
		input.text = "hello";
		table.transform.Find("Chat").GetComponent<ChatInGameController>().SendChatAction();
		Assert.True(Play.Until(() => Play.Sent(70).Length == 1));
		// Sending carries the same 77 as other messages and clears the input.
		Assert.Equal(("77", "hello", ""), (Play.Sent(70)[0]["8"].ToString(), Play.Sent(70)[0]["2"].ToString(), input.text));

		table.ChatAction();
		Assert.False(table.transform.Find("Chat").gameObject.activeSelf);
		table.ReadyAction();
		R("{'0':61,'9':1,'3':11}");
		Assert.True(Play.Until(() => On(0, "Ready") && Play.Sent(61).Length == 1));
		// Once Ready has been sent and confirmed, the Ready button can't be pressed again.
		Assert.False(table.BtnReady.GetComponent<Button>().interactable);
		R("{'0':67,'9':1,'3':10,'4':'an','5':5000}");
		Assert.True(Play.Until(() => Play.Popup("PopupUserProfile") != null));
		Assert.False(Play.Popup("PopupUserProfile").transform.Find("Dialog/BtnKick").gameObject.activeSelf);
		// A gift between rounds updates seat 0's money at once, and the popup states the new
		// balance.
		R("{'0':97,'9':1,'5':1900,'6':1000}");
		Assert.True(Play.Until(() => Txt(0, "Money") == "1,900"));
		Assert.Equal("Bạn đã nhận được 1,000Gold. Số dư hiện tại là 1,900Gold", Popup("NotificationOutGame"));

		// The waiting text fills Time until the countdown of 5 replaces it.
		R("{'0':9,'9':1}");
		Assert.True(Play.Until(() => StandIn.Find("Time") != null));
		Assert.Equal("Chờ ván tiếp theo...", StandIn.Find("Time").GetComponent<Text>().text);
		R("{'0':8,'9':1,'a':5}");
		Assert.True(Play.Until(() => StandIn.Find("Time").GetComponent<Text>().text == "5"));
		Deal();
		// The deal removes Time before the countdown ends.
		Assert.Null(StandIn.Find("Time"));
		R("{'0':97,'9':1,'5':2900,'6':1000}");
		Assert.True(Play.Until(() => BaseGameController.myPlayer.Money == 2900));
		// During a match, a gift raises myPlayer.Money but seat 0 keeps 1,900, and the popup says
		// the display updates after the round.
		Assert.Equal(("1,900", "Bạn đã nhận được 1,000 Gold, số tiền sẽ được cập nhật sau khi kết thúc ván chơi."), (Txt(0, "Money"), Popup("NotificationOutGame")));
		// No 62 message goes out because the deal cut the countdown short.
		Assert.Empty(Play.Sent(62));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AJoinIntoTheOpenXiToTableRedrawsItInPlace()
	{
		// Game 2 loads the Xi To scene with its own controller. table is null from here on, so
		// only the seat and detail helpers are used.
		Enter("{'0':58,'9':1,'8':'77','5':2000,'a':1000,'b':4}", 2);
		// A join into the open Xi To table redraws it in place: no second scene load, and the
		// detail and seats take the new values.
		R("{'0':59,'9':1,'8':'79','c':200,'d':4,'e':0,'f':2,'b':9,'a':10," + Three + "}");
		Assert.True(Play.Until(() => Txt(2, "Name") == "an"));
		Assert.Equal(new[] { "Xi To" }, StandIn.ScenesLoaded);
		Assert.Equal(("Xì Tố - Bàn 9 - Cược 200", "binh"), (Detail(), Txt(1, "Name")));
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void APhomPlayerLeavingEmptiesTheSeatAndTheCardsLaidByIt()
	{
		// No Enter here: a single Phom seat is built directly, with only Play.Begin before it.
		Play.Begin();
		GameObject seat = Seat(Play.Obj("Table"), 0, true);
		OnhandCardController laid = seat.transform.Find("Phom").GetComponent<OnhandCardController>();
		// Three cards are laid on the Phom hand of this seat.
		laid.DrawCardEndGame("1#14#27", seat);
		UserModel user = new UserModel { Uid = 12, PlayerUI = seat };
		MatchManager match = new MatchManager { GameId = 4, ListPlayer = { user } };
		// Removing the player clears the list, the cards it laid and its seat's user UI.
		match.RemovePlayerOut(user);
		Assert.Equal((0, 0, false), (match.ListPlayer.Count, laid.ListCard.Count, seat.GetComponent<IngamePlayerController>().UserUI.activeSelf));
	}
}
