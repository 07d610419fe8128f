/*
 * Feeds MiniJSON dictionaries straight into the models' PasterData* methods and pins which keys
 * each reads, which defaults stay when keys are missing, and where missing or out-of-range values
 * throw. J lets the literals use single quotes.
 */
using System;
using System.Collections;
using Xunit;

public class ModelTests
{
	/// <summary>
	/// Every single quote becomes a double quote, so test data can't hold an apostrophe inside a
	/// value.
	/// </summary>
	static IDictionary J(string json) { return (IDictionary)MiniJSON.Json.Deserialize(json.Replace('\'', '"')); }

	[Fact]
	public void ListRowsReadTheirKeysAndOptionalFlags()
	{
		var ev = new EventModel();
		ev.PasterDataInGame(J("{'a':'Khuyen mai','b':'01/08','7':5}"));
		Assert.Equal(("Khuyen mai", "01/08", 5), (ev.Comment, ev.Date, ev.Id));
		var detail = new EventDetailModel();
		detail.PasterDataInGame(J("{'title':'T','date':'D','content':'C'}"));
		Assert.Equal(("T", "D", "C"), (detail.Title, detail.Date, detail.Content));
		// A detail without "date" or "content" throws NullReferenceException.
		Assert.Throws<NullReferenceException>(() => detail.PasterDataInGame(J("{'title':'T'}")));

		var friend = new FriendModel();
		friend.PasterDataInGame(J("{'7':9,'b':3,'5':1500,'c':'av','4':'lan'}"));
		// Without "a", Online stays 0; the next call with "a" 1 sets it.
		Assert.Equal((9, 3, 1500L, "av", "lan", 0), (friend.Id, friend.Level, friend.Money, friend.Avatar, friend.UserName, friend.Online));
		friend.PasterDataInGame(J("{'7':9,'b':3,'5':1500,'c':'av','4':'lan','a':1}"));
		Assert.Equal(1, friend.Online);

		var msg = new MsgModel();
		msg.PasterDataInGame(J("{'7':2,'b':'admin','c':'av','h':'hello','d':'today'}"));
		// Read is true only when "a" is 1: absent or 2 both leave it false.
		Assert.Equal((2, "admin", "hello", "today", false), (msg.Id, msg.Sender, msg.Msg, msg.Date, msg.Read));
		msg.PasterDataInGame(J("{'7':2,'b':'admin','c':'av','h':'hello','d':'today','a':2}"));
		Assert.False(msg.Read);
		msg.PasterDataInGame(J("{'7':2,'b':'admin','c':'av','h':'hello','d':'today','a':1}"));
		Assert.True(msg.Read);
	}

	[Fact]
	public void CashOutRewardReadsTheInGameAndVipPointForms()
	{
		var reward = new CashOutModel();
		reward.PasterDataInGame(J("{'7':4,'c':50000,'a':'The 50k'}"));
		// The in-game form reads the id from "7" and leaves Url null.
		Assert.Equal((4, 50000L, "The 50k", (string)null), (reward.Id, reward.Price, reward.Name, reward.Url));
		// The VIP-point form reads the id from "id" and the image from "i", and ignores "b".
		reward.PasterDataVipPoint(J("{'id':6,'c':200,'a':'Ao','i':'http://img','b':'x'}"));
		Assert.Equal((6, 200L, "Ao", "http://img"), (reward.Id, reward.Price, reward.Name, reward.Url));
		reward.PasterDataInGame(J("{'7':4,'c':3000000000,'a':'x'}"));
		reward.PasterDataVipPoint(J("{'id':6,'c':3000000000,'a':'x'}"));
		// 3000000000 is above the int range, and both forms keep it in the long Price.
		Assert.Equal(3000000000L, reward.Price);
	}

	[Fact]
	public void EndAndDrawModelsReadFlagsOnlyWhenOne()
	{
		var end = new BacayEndModel { kickOutMsg = "old" };
		end.PasterDataMatchEnd(J("{'3':7,'b':'1#14#27','5':9000,'a':1,'6':-500,'c':'9 nut'}"));
		// kickOutMsg keeps its old value when "2" is absent, and OutGame is true for "a" 1.
		Assert.Equal((7, "1#14#27", 9000L, true, -500L, "9 nut", "old"), (end.Uid, end.cards, end.Cash, end.OutGame, end.WinMoney, end.Point, end.kickOutMsg));
		end.PasterDataMatchEnd(J("{'3':7,'b':'','5':9000,'a':0,'6':0,'c':'','2':'het tien'}"));
		Assert.Equal((false, "het tien"), (end.OutGame, end.kickOutMsg));

		var draw = new PhomBocBaiModel();
		draw.PasterDataModel(J("{'3':5,'a':'12','b':20}"));
		// Without "c", "d" and "e", isU and isHabai stay false and phom stays "".
		Assert.Equal((5, "12", 20, false, false, ""), (draw.uid, draw.card, draw.cardRemain, draw.isU, draw.isHabai, draw.phom));
		draw.PasterDataModel(J("{'3':5,'a':'12','b':19,'c':1,'d':1,'e':'1#2#3'}"));
		Assert.Equal((true, true, "1#2#3"), (draw.isU, draw.isHabai, draw.phom));
	}

	[Fact]
	public void InvitationsKeepDefaultsForMissingKeys()
	{
		var invite = new InvitedModel();
		invite.PasterDataRespone(J("{'a':8,'2':'Moi choi','8':'321'}"));
		Assert.Equal((8, "Moi choi", "321"), (invite.gameId, invite.content, invite.matchId));
		invite.PasterDataRespone(J("{'2':'khac'}"));
		// Keys left out keep their earlier values: gameId 8 and matchId "321".
		Assert.Equal((8, "khac", "321"), (invite.gameId, invite.content, invite.matchId));
		// 40000 in "a" throws OverflowException when converted for gameId.
		Assert.Throws<OverflowException>(() => invite.PasterDataRespone(J("{'a':40000}")));

		var player = new InvitedPlayerModel();
		player.PasterDataRespone(J("{'30':7000,'level':3,'username':'binh'}"));
		// This model reads the keys "30", "level" and "username"; avatar and matchID stay "".
		Assert.Equal((7000L, 3, "binh", "", ""), (player.money, player.level, player.userName, player.avatar, player.matchID));
	}

	[Fact]
	public void ShopItemReadsTheSmsBlockOnlyForTypeOne()
	{
		string json = "{'7':1,'d':'Goi 10k','6':10000,'e':12000,'a':1.5,'i':{'h':'NAP A','k':'NAP B','g':8785}}";
		var card = new ItemShopModel();
		// Type 2 skips the nested "i" block, leaving Syntax1 null and Number 0, while type 1 reads
		// it.
		card.PasterDataSMS(J(json), 2);
		Assert.Equal((1, "Goi 10k", 10000L, 12000L, 1.5f, (string)null, 0L), (card.Id, card.Name, card.Money, card.VirtualAmt, card.percentRate, card.Syntax1, card.Number));
		var sms = new ItemShopModel();
		sms.PasterDataSMS(J(json), 1);
		Assert.Equal(("NAP A", "NAP B", 8785L), (sms.Syntax1, sms.Syntax2, sms.Number));
	}

	[Fact]
	public void NewTableReadsItsFourKeys()
	{
		var table = new NewGameModel();
		table.pasterData(J("{'8':'1001','5':250000,'a':1000,'b':4}"));
		Assert.Equal(("1001", 250000L, 1000L, 4), (table.Match_id, table.OwnerCash, table.MinBet, table.Capacity));
	}

	[Fact]
	public void MiniPokerTablePutsTheJackpotFirstAndASecondReplyReplacesIt()
	{
		string json = "{'b':'http://help','a':[{'3':1,'6':100},{'3':2,'6':1000}],'l':[{'3':1,'6':5,'a':'Thung'},{'3':2,'6':-1,'a':'No hu'},{'3':3,'6':50,'a':'Tu quy'}]}";
		var table = new MiniPokerModel();
		table.PasterData(J(json));
		Assert.Equal("http://help", table.helpUrl);
		Assert.Equal(new[] { 100L, 1000L }, table.listBetModel.ConvertAll(b => b.moneyBet));
		// The jackpot row, "6" -1, moves to the front with rate 100000, and the rest follow by
		// falling rate: 50 before 5.
		Assert.Equal(new[] { "No hu", "Tu quy", "Thung" }, table.listPriceModel.ConvertAll(p => p.name));
		Assert.Equal(100000, table.listPriceModel[0].rate);
		table.PasterData(J(json));
		// A second parse replaces both lists rather than adding to them: 2 bets and 3 prizes
		// again.
		Assert.Equal((2, 3), (table.listBetModel.Count, table.listPriceModel.Count));

		var bet = new MiniPokerBetModel();
		bet.PasterData(J("{'3':2,'6':1000}"));
		bet.PasterData(J("{}"));
		// An empty object keeps the bet's earlier values.
		Assert.Equal((2, 1000L), (bet.idBet, bet.moneyBet));
	}

	[Fact]
	public void MiniPokerSpinJackpotAndHistoryRowsReadTheirOwnKeys()
	{
		var spin = new MiniPokerSpinModel();
		spin.PasterDataRespone(J("{'c':3,'a':'1#2#3#4#5','d':'1#2','5':98000,'b':2000}"));
		Assert.Equal((3, "1#2#3#4#5", "1#2", 98000d, 2000d), (spin.idPrice, spin.card, spin.forcusCard, spin.money, spin.winMoney));
		spin.PasterDataRespone(J("{'a':'9#10#11#12#13'}"));
		// A partial reply keeps idPrice and money from the earlier one.
		Assert.Equal((3, 98000d), (spin.idPrice, spin.money));

		var winner = new MiniPokerHuVangWinModel();
		winner.PasterData(J("{'4':'lan','c':'10:00','6':500000,'b':1000}"));
		Assert.Equal(("lan", "10:00", 500000d, 1000d), (winner.Name, winner.time, winner.winMoney, winner.betMoney));

		var history = new HistoryMiniPokerModel();
		history.PasterData(J("{'a':'1#2#3#4#5','t':'09:00','8':100,'b':300}"));
		Assert.Equal(("1#2#3#4#5", "09:00", 100d, 300d), (history.card, history.time, history.betMoney, history.winMoney));
	}

	[Fact]
	public void GameTimesKeepValuesForAbsentKeys()
	{
		var times = new GameTimeObject { WaitingTime = 4 };
		times.PasterData(J("{'c':30,'d':5,'e':8}"));
		times.PasterData(J("{'d':6}"));
		// Only present keys are written: DealerTime becomes 6, GameTime and EndTime keep 30 and 8,
		// and WaitingTime keeps its starting 4.
		Assert.Equal((30, 6, 8, 4), (times.GameTime, times.DealerTime, times.EndTime, times.WaitingTime));
	}
}
