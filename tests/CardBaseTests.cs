/*
 * Enters a table through the room's reply 58 or 59 and checks what the table read from it, which
 * reply codes reach which handler, and what the table's own actions send and show. Table's
 * overrides record each handler's name with the reply's "0" value in Got, and Enter waits until
 * the scene builder has made the table and SetupUIStart has set Ready.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The card table base (CardBaseGame), library-style, through a minimal table of the test's own.</summary>
public class CardBaseTests
{
	class Table : CardBaseGame
	{
		public readonly List<string> Got = new List<string>();
		public bool Ready;
		public MatchManager Match { get { return _MatchManager; } }
		public (bool, int, int) State { get { return (isPlaying, currentTurnId, currentOwnerId); } }
		/// <summary>
		/// For a reply whose "0" is 4, MATCH_TURN adds "MATCH_TURN4", so Got shows both the handler
		/// and the code, in arrival order.
		/// </summary>
		void On(string handler, IDictionary r) { lock (Got) Got.Add(handler + r["0"]); }
		protected override void SetupMusic() { }
		protected override void SetupUIStart() { Ready = true; }
		protected override void MATCH_READY(IDictionary r) { On("MATCH_READY", r); }
		protected override void MATCH_JOINED(IDictionary r) { On("MATCH_JOINED", r); }
		protected override void KICK_OUT(IDictionary r) { On("KICK_OUT", r); }
		protected override void MATCH_CANCEL(IDictionary r) { On("MATCH_CANCEL", r); }
		protected override void GET_POKER(IDictionary r) { On("GET_POKER", r); }
		protected override void MATCH_TURN(IDictionary r) { On("MATCH_TURN", r); }
		protected override void MATCH_END(IDictionary r) { On("MATCH_END", r); }
	}

	static Table table;

	/// <summary>
	/// Lets JSON be written with single quotes: {'0':4} becomes {"0":4} before it goes to
	/// Play.Reply.
	/// </summary>
	static void R(string json) { Play.Reply(json.Replace('\'', '"')); }

	/// <summary>From the room, reply 58 or 59 loads the game's scene, which holds the table.</summary>
	static void Enter(string reply)
	{
		Play.Begin();
		// Cleared so that, when a test enters twice, the wait below sees only the newly built
		// table.
		table = null;
		BaseGameController.myPlayer = new UserModel { Uid = 11, UserName = "me" };
		BaseGameController.appConfig.gameID = 8;
		BaseGameController.ListShop.Add(new ShopModel());
		StandIn.RegisterScene("TienLen", () =>
		{
			// The scene sets the table's notice template and in-game loading popup.
			GameObject scene = Play.Obj("Table"), notice = Play.Obj("Notice", scene);
			notice.SetActive(false);
			Play.Add<NotificationController>(notice, "contentText", Play.Add<Text>(Play.Obj("Text", notice)));
			table = Play.Add<Table>(scene, "notification", notice, "LoadingIngame", Object.Instantiate(Resources.Load<GameObject>("Popups/PopUpLoading")));
		});
		Play.Add<BaseGameController>(Play.Obj("Room"));
		R(reply);
		Assert.True(Play.Until(() => table != null && table.Ready));
	}

	[Fact]
	public void TheTableComesFrom58Or59()
	{
		Enter("{'0':58,'9':1,'8':'77','5':2000,'a':1000,'b':4}");
		UserModel owner = table.Match.ListPlayer.Single();
		// Reply 58 makes me (uid 11) the lone owner: '8' gives the match id, 'a' the minimum bet,
		// 'b' the capacity and '5' my money.
		Assert.Equal(("77", 1000L, 4, 11, 2000L), (table.Match.Match_id, table.Match.MinBet, table.Match.Capacity, table.Match.OwnerID, BaseGameController.myPlayer.Money));
		Assert.Equal((11, true, true, 2000L), (owner.Uid, owner.Owner, owner.Ready, owner.Money));
		Assert.Null(GlobalData.newGame);

		Enter("{'0':59,'9':1,'8':'78','c':500,'d':4,'e':1,'f':8,'b':3,'a':10,'g':12,'t':[{'3':10,'4':'an','5':50},{'3':11,'4':'me','5':60}]}");
		Assert.Equal(("78", (true, 12, 10)), (table.Match.Match_id, table.State));
		Assert.Equal(new[] { 11, 10 }, table.Match.ListPlayer.Select(p => p.Uid));
		Assert.Null(GlobalData.matchManager);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void EachActionReachesItsHandlerAndTheRequestsGoOut()
	{
		Enter("{'0':58,'9':1,'8':'77','5':2000,'a':1000,'b':4}");
		// Codes 70 and 77 add nothing to Got, and neither does the closing 4 with '9' 0, so Got
		// holds one entry per handled code in sending order.
		foreach (int action in new[] { 60, 63, 6, 61, 3, 4, 5, 70, 77 }) R("{'0':" + action + ",'9':1}");
		R("{'0':4,'9':0}");
		Play.Run(2);
		Assert.Equal(new[] { "MATCH_JOINED60", "KICK_OUT63", "MATCH_CANCEL6", "MATCH_READY61", "GET_POKER3", "MATCH_TURN4", "MATCH_END5" }, table.Got);

		table.SendReady();
		table.SendStart();
		table.ShowPopupExit();
		StandIn.Click(Play.Popup("Popup").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1);
		Assert.True(Play.Until(() => Play.Sent(6).Length == 1));
		// Ready, start and the confirmed exit go out as 61, 62 and 6, each once, with the match id
		// from the entry reply.
		Assert.Equal(new[] { "77", "77", "77" }, new[] { 61, 62, 6 }.Select(c => Play.Sent(c).Single()["8"].ToString()));
		Assert.Equal("Thoát game...", BaseGameController.popupLoading.GetComponent<LoadingController>().Content.text);
		table.ShowNotificatonOnGame("Hết lượt");
		table.ShowProgressLoadingIngame("Đang tải");
		Assert.Equal("Hết lượt", StandIn.Find("Notice(Clone)").GetComponentInChildren<Text>().text);
		Assert.True(Play.Said("Đang tải"));
		Assert.Empty(Play.Errors());
	}
}
