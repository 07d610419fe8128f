/*
 * Feeds MatchManager the join data of each game type, parsed by MiniJSON from single-quoted JSON,
 * and checks the fields, players and game components it fills, then its re-sorting of players and
 * its card sounds. Table resets appConfig and my player (uid 11) before each new MatchManager, so
 * no test sees another's gameID.
 */
using System.Collections;
using System.Linq;
using Xunit;

public class MatchManagerTests
{
	static IDictionary J(string json) { return (IDictionary)MiniJSON.Json.Deserialize(json.Replace('\'', '"')); }

	static MatchManager Table(int gameId)
	{
		BaseGameController.appConfig = new AppConfig { gameID = 0 };
		BaseGameController.myPlayer = new UserModel { Uid = 11 };
		return new MatchManager { GameId = gameId };
	}

	/// <summary>
	/// Two seats for the join tests: uid 10 with bet 200, level, avatar and 7 cards left, and me
	/// (uid 11) with bet 300 and 'a' and 'e' set.
	/// </summary>
	const string Players = "'t':[{'3':10,'4':'an','5':5000,'6':200,'b':2,'c':'a1','f':7},{'3':11,'4':'me','5':900,'6':300,'a':1,'e':1}]";

	[Fact]
	public void TienLenJoinReadsTheTableThePlayersAndTheHandInPlay()
	{
		MatchManager match = Table(8);
		match.pasterDataMatch(J("{'8':'77','c':1000,'d':4,'e':1,'f':8,'b':12,'a':10,'g':11,'k':500,'l':9000,'n':'3#16#29','o':'5#18'," + Players + "}"));
		// 'c' gives the minimum bet, 'd' the capacity, 'e' 1 playing, 'b' the match number, 'a'
		// the owner, 'g' the turn, 'k' and 'l' the bet limits; gameID, 0 before, becomes 8.
		Assert.Equal(("77", 1000L, 4, true, 12, 10, 11, 500L, 9000L), (match.Match_id, match.MinBet, match.Capacity, match.IsPlaying, match.MatchNumb, match.OwnerID, match.curTurnId, match.minOnBet, match.maxOnbet));
		Assert.Equal(8, BaseGameController.appConfig.gameID);
		Assert.Equal(("3#16#29", "5#18"), (match.TienLenComponent.cards, match.TienLenComponent.lastCards));
		UserModel owner = match.ListPlayer[0], me = match.ListPlayer[1];
		Assert.Equal((10, "an", 5000L, 200L, 2, "a1", 7, true, true, false), (owner.Uid, owner.UserName, owner.Money, owner.MoneyBet, owner.Level, owner.Avatar, owner.remainCard, owner.Owner, owner.Ready, owner.IsObserve));
		// Player 10 is owner because it matches 'a'; ReSortPlayer below then seats me first, from
		// seat 0.
		Assert.Equal((false, true, true), (me.Owner, me.Ready, me.IsObserve));

		match.ReSortPlayer();
		Assert.Equal(new[] { 11, 10 }, match.ListPlayer.Select(p => p.Uid));
		Assert.Equal(new[] { 0, 1 }, match.ListPlayer.Select(p => p.Seat));
	}

	[Fact]
	public void XiToJoinZeroesGameOneBetsBeforeARoundAndKeepsTheHandInPlay()
	{
		MatchManager match = Table(1);
		match.pasterDataMatch(J("{'8':'5','c':100,'d':6,'e':0,'f':1,'b':1,'a':10,'m':2," + Players + "}"));
		// For game 1 with 'e' 0 the bets are zeroed, XitoComponent stays null and matchStatus 0
		// though 'm' is 2; game 2 while playing keeps bets, 'n' cards and 'm'.
		Assert.Equal(new[] { 0L, 0L }, match.ListPlayer.Select(p => p.MoneyBet));
		Assert.Null(match.XitoComponent);
		Assert.Equal(0, match.matchStatus);

		match = Table(2);
		match.pasterDataMatch(J("{'8':'5','c':100,'d':6,'e':1,'f':2,'b':1,'a':10,'m':2,'n':'1#40'," + Players + "}"));
		Assert.Equal(new[] { 200L, 300L }, match.ListPlayer.Select(p => p.MoneyBet));
		Assert.Equal(("1#40", 2), (match.XitoComponent.cards, match.matchStatus));
	}

	[Fact]
	public void BauCuaAndXocDiaJoinsReadTimeAndDoorBets()
	{
		MatchManager match = Table(10);
		match.pasterDataMatch(J("{'8':'9','c':100,'d':8,'e':1,'f':10,'b':3,'a':10,'q':25,'r':'100#0#50'," + Players + "}"));
		// For game 10 'q' gives both RemainTime and potMoney, and the '#' list of door bets fills
		// the first three of six entries.
		Assert.Equal((25, 25L), (match.RemainTime, match.potMoney));
		Assert.Equal(new[] { 100L, 0L, 50L, 0L, 0L, 0L }, match.BauCuaComponent.ListBet);
		Assert.Equal(2, match.ListPlayer.Count);

		match = Table(17);
		match.pasterDataMatch(J("{'8':'9','c':100,'d':8,'e':0,'f':17,'b':3,'a':10,'p':12," + Players + "}"));
		Assert.Equal((12, 0L), (match.RemainTime, match.potMoney));
		// Game 17 reads its time from 'p' instead and, not playing, leaves all six bets at 0.
		Assert.Equal(new long[6], match.XocdiaComponent.ListBet);
	}

	[Fact]
	public void PokerJoinReadsBlindsAndPokerSeats()
	{
		MatchManager match = Table(3);
		match.pasterDataMatch(J("{'8':'3','c':50,'d':9,'e':1,'f':3,'b':4,'a':11,'g':10,'i':10,'j':11,'k':10,'l':999," + Players + "}"));
		Assert.Equal((10L, 11L, 10L), (match.pokerComponent.DealerId, match.pokerComponent.SBId, match.pokerComponent.BBId));
		Assert.Equal((10, 0L), (match.curTurnId, match.maxOnbet));
		UserModel other = match.ListPlayer[0], me = match.ListPlayer[1];
		Assert.Equal((200L, false, false), (other.MoneyBet, other.Ready, other.Owner));
		Assert.Equal((300L, true, true, true), (me.MoneyBet, me.Ready, me.Owner, me.IsObserve));
	}

	[Fact]
	public void PhomJoinReadsItsOwnKeys()
	{
		MatchManager match = Table(4);
		match.PasterDataPhomJoin(J("{'8':'44','j':2000,'l':4,'g':1,'k':6,'m':10,'n':'1#2#3','h':11,'o':'27','f':[{'3':10,'4':'an','5':5000},{'3':11,'4':'me','5':900,'a':1}]}"));
		// Phom reads 'j' bet, 'l' capacity, 'g' playing, 'k' number, 'm' owner, 'n' my hand, 'h'
		// turn, 'o' last card and 'f' players.
		Assert.Equal(("44", 2000L, 4, true, 6, 10, "1#2#3", 11), (match.Match_id, match.MinBet, match.Capacity, match.IsPlaying, match.MatchNumb, match.OwnerID, match.onHandCard, match.curTurnId));
		Assert.Equal("27", match.phomComponent.lastCard);
		Assert.Equal((true, true, false, true), (match.ListPlayer[0].Owner, match.ListPlayer[0].Ready, match.ListPlayer[1].Owner, match.ListPlayer[1].Ready));
	}

	[Fact]
	public void ResortWithOrderDropsTheAbsentPlayerAndSeatsMeFirst()
	{
		UnityEngine.StandIn.Reset();
		MatchManager match = Table(8);
		foreach (int uid in new[] { 10, 11, 12 })
		{
			match.ListPlayer.Add(new UserModel { Uid = uid, IsObserve = true, PlayerUI = TienLenTests.Seat(Play.Obj("Table"), uid) });
		}
		UserModel absent = match.ListPlayer[0];
		match.ResortPlayerWithOrder((IList)MiniJSON.Json.Deserialize("[{'7':12},{'7':11}]".Replace('\'', '"')));
		Assert.Equal(new[] { 11, 12 }, match.ListPlayer.Select(p => p.Uid));
		Assert.Equal(new[] { 0, 1 }, match.ListPlayer.Select(p => p.Seat));
		Assert.All(match.ListPlayer, p => Assert.False(p.IsObserve));
		Assert.False(absent.PlayerUI.GetComponent<IngamePlayerController>().UserUI.activeSelf);
	}

	[Fact]
	public void CardPlaySoundFollowsWhatIsPlayed()
	{
		UnityEngine.StandIn.Reset();
		MatchManager match = Table(8);
		BaseGameController.appConfig.InGameSound = true;
		foreach (string cards in new[] { "15", "41", "5", "1#14#27#40", "1#14#27#41", "3#4", "3#4#5#6#7#8" })
		{
			match.CheckCardPlaySound(cards, 0);
		}
		match.CheckCardPlaySound("3#4#5#6#7#8", 2);
		BaseGameController.appConfig.InGameSound = false;
		match.CheckCardPlaySound("41", 0);
		// Each cards string gives one sound, a second argument of 2 turns the six-card play's
		// BoNay into ChatNay, and with InGameSound off nothing plays.
		Assert.Equal(new[] { "Heo", "HaiCo", "myturn", "tuquy", "myturn", "myturn", "BoNay", "ChatNay" }.Select(n => "Sound/" + n), UnityEngine.StandIn.Sounds);
	}
}
