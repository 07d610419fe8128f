/*
 * Builds the request payloads the client sends to its server, one static method per request, plus
 * one helper that flattens a payload into a query string. Each builder creates a new JSONObject of
 * type OBJECT, sets key "0" first to a numeric code, then adds short-named fields taken from its
 * arguments and from the shared static state in BaseGameController.appConfig and
 * BaseGameController.myPlayer. The class holds no per-call state, so builders can be called in any
 * order, but those that read myPlayer.Uid need myPlayer assigned first or the property access
 * throws NullReferenceException. The same key letter means different things in different requests,
 * so a field's meaning depends on the method that built it. Login and registration payloads carry
 * a SHA-1 signature over the current tick count, a fixed string and the device id, and they send
 * the tick count beside it.
 */
using System;
using UnityEngine;

public class RequestDataModel
{
	public static int VERSION = 1;

	/// <summary>
	/// Username/password login: key "f" is 0 here, 1 in loginWithOpenID and 3 in QuickPlayLogin,
	/// and this is the only one of the three that sends the username and password. The device id
	/// goes into the signature but not into any field.
	/// </summary>
	public static JSONObject loginData(string userName, string pass)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 1);
		data.AddField("a", userName);
		data.AddField("c", pass);
		data.AddField("e", BaseGameController.appConfig.ClientType);
		data.AddField("b", BaseGameController.appConfig.PartnerID);
		data.AddField("f", 0);
		data.AddField("d", BaseGameController.appConfig.Version.ToString());
		// One captured tick string is used both in the hash and under "t". Reading DateTime.Now
		// twice would let the two values differ and the receiver could not rebuild the same hash
		// input.
		string ticks = DateTime.Now.Ticks.ToString();
		// The hash input is ticks, then the fixed string, then DeviceId, in that order. For ticks
		// "638000000000000000" and device id "X1", the input is that tick string, the fixed string
		// and "X1" joined with no separators.
		string signature = TDCClientUtil.HashSHA1(ticks + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		data.AddField("s", signature);
		data.AddField("t", ticks);
		return data;
	}

	/// <summary>
	/// Unlike loginData, the version under "d" comes from Unity's Application.version rather than
	/// appConfig.Version, and the device id is sent in clear under "i" as well as hashed.
	/// </summary>
	public static JSONObject loginWithOpenID(string openID, string name)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 1);
		data.AddField("e", BaseGameController.appConfig.ClientType);
		data.AddField("b", BaseGameController.appConfig.PartnerID);
		data.AddField("f", 1);
		data.AddField("d", Application.version);
		data.AddField("g", openID);
		data.AddField("h", name);
		data.AddField("i", BaseGameController.appConfig.DeviceId);
		string ticks = DateTime.Now.Ticks.ToString();
		string signature = TDCClientUtil.HashSHA1(ticks + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		data.AddField("s", signature);
		data.AddField("t", ticks);
		return data;
	}

	/// <summary>
	/// This builder puts two device identifiers in the payload: Unity's
	/// SystemInfo.deviceUniqueIdentifier under "h" and appConfig.DeviceId under "g". The value
	/// under "i" comes from appConfig.CapCha, so GetCapCha's reply has to be stored there before
	/// this is called.
	/// </summary>
	public static JSONObject QuickPlayLogin(string userName, string pass, bool quickPlay)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 1);
		data.AddField("e", BaseGameController.appConfig.ClientType);
		data.AddField("b", BaseGameController.appConfig.PartnerID);
		data.AddField("f", 3);
		data.AddField("h", SystemInfo.deviceUniqueIdentifier);
		data.AddField("d", BaseGameController.appConfig.Version.ToString());
		data.AddField("g", BaseGameController.appConfig.DeviceId);
		data.AddField("i", BaseGameController.appConfig.CapCha);
		string ticks = DateTime.Now.Ticks.ToString();
		string signature = TDCClientUtil.HashSHA1(ticks + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		data.AddField("s", signature);
		data.AddField("t", ticks);
		return data;
	}

	/// <summary>
	/// The keys here do not line up with loginData's: "b" holds the password, "c" ClientType, "d"
	/// PartnerID, "e" DeviceId and "f" the version.
	/// </summary>
	public static JSONObject RegisterAccount(string userName, string pass)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 2);
		data.AddField("a", userName);
		data.AddField("b", pass);
		data.AddField("c", BaseGameController.appConfig.ClientType);
		data.AddField("d", BaseGameController.appConfig.PartnerID);
		data.AddField("e", BaseGameController.appConfig.DeviceId);
		data.AddField("f", BaseGameController.appConfig.Version.ToString());
		string ticks = DateTime.Now.Ticks.ToString();
		string signature = TDCClientUtil.HashSHA1(ticks + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		data.AddField("s", signature);
		data.AddField("t", ticks);
		return data;
	}

	/// <summary>
	/// PingToServer and PingToServer2 build identical single-field payloads.
	/// </summary>
	public static JSONObject PingToServer()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 0);
		return data;
	}

	public static JSONObject PingToServer2()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 0);
		return data;
	}

	/// <summary>
	/// Every value is sent as a string, including the numeric zone and level. "v" and "page" are
	/// always "1", so only the first page is ever requested.
	/// </summary>
	public static JSONObject GetWaitingList(int type, int gameID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 83);
		data.AddField("zone", gameID.ToString());
		data.AddField("level", type.ToString());
		data.AddField("v", "1");
		data.AddField("page", "1");
		return data;
	}

	/// <summary>
	/// The join builders all use the same code under "0" and differ only in their other keys. This
	/// one sends the game id under "a" and no uid or stake.
	/// </summary>
	public static JSONObject JoinGame(bool quickPlay, string matchID, int gameID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("8", matchID);
		data.AddField("a", gameID.ToString());
		return data;
	}

	/// <summary>
	/// Produces the same payload as PhomJoinGame and the four-argument JoinGame. The stake string
	/// under "6" is passed through unchanged.
	/// </summary>
	public static JSONObject JoinGame2(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("8", matchID);
		data.AddField("a", gameID.ToString());
		data.AddField("6", money);
		return data;
	}

	/// <summary>
	/// Sends the caller's uid under "3" instead of a match id under "8". The matchID argument is
	/// not written. double.ToString() formats with the current culture, so 1.5 can become "1,5" on
	/// some locales.
	/// </summary>
	public static JSONObject QuickPlayGame(bool quickPlay, string matchID, int gameID, double money)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		data.AddField("a", gameID.ToString());
		data.AddField("6", money.ToString());
		return data;
	}

	/// <summary>
	/// Takes the game id from appConfig.gameID and sends no uid. The overload below sends uid as a
	/// number, not a string.
	/// </summary>
	public static JSONObject GetTopUserInGame()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 93);
		data.AddField("a", BaseGameController.appConfig.gameID);
		return data;
	}

	public static JSONObject GetTopUserInGame(int GameID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 93);
		data.AddField("a", GameID);
		data.AddField("3", BaseGameController.myPlayer.Uid);
		return data;
	}

	/// <summary>
	/// Same code as JoinGame, but the game id goes under "d" rather than "a", and the uid is added
	/// under "3".
	/// </summary>
	public static JSONObject NewJoinGame(bool quickPlay, string matchID, int gameID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		data.AddField("8", matchID);
		data.AddField("d", gameID.ToString());
		return data;
	}

	public static JSONObject ReadyAction(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 61);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject GetProfile(int uid)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 67);
		data.AddField("3", uid);
		return data;
	}

	public static JSONObject KickOutAction(string matchID, int uid)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 63);
		data.AddField("8", matchID);
		data.AddField("3", uid);
		return data;
	}

	public static JSONObject StartMatchAction(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 62);
		data.AddField("8", matchID);
		return data;
	}

	/// <summary>
	/// Same as QuitMatch plus a fixed "v" of 18.
	/// </summary>
	public static JSONObject TaiXiuQuitMatch(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 6);
		data.AddField("8", matchID);
		data.AddField("v", 18);
		return data;
	}

	public static JSONObject QuitMatch(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 6);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject OpenXiToCard(string card, string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		data.AddField("8", matchID);
		data.AddField("d", card);
		return data;
	}

	/// <summary>
	/// "b" is 1 for fold and 0 otherwise, and the amount under "6" is sent in both cases. A long
	/// formats without separators, so 5000 becomes "5000".
	/// </summary>
	public static JSONObject XiToCallAction(long money, string matchID, bool fold)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		data.AddField("8", matchID);
		if (fold)
		{
			data.AddField("b", 1);
		}
		else
		{
			data.AddField("b", 0);
		}
		data.AddField("6", money.ToString());
		return data;
	}

	/// <summary>
	/// "a" joins the match id and action with '#': match "m12" and action 3 give "m12#3".
	/// BauCuaBetAction builds the same payload.
	/// </summary>
	public static JSONObject XocDiaBetAction(string matchID, int action)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		string betValue = matchID + "#" + action;
		data.AddField("a", betValue);
		data.AddField("8", matchID);
		return data;
	}

	/// <summary>
	/// "a" is 1 when giving up and 0 otherwise.
	/// </summary>
	public static JSONObject CallBossAction(string matchID, bool giveUp)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 78);
		data.AddField("8", matchID);
		if (giveUp)
		{
			data.AddField("a", 1);
		}
		else
		{
			data.AddField("a", 0);
		}
		return data;
	}

	public static JSONObject DealerAction(string matchID, int type, int action)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 81);
		data.AddField("8", matchID);
		data.AddField("a", type);
		data.AddField("1", action);
		return data;
	}

	/// <summary>
	/// DealerSellPot and PlayerBuyPot produce identical payloads, and the server cannot tell which
	/// one was called. DealerAction has the same fields under a different code.
	/// </summary>
	public static JSONObject DealerSellPot(string matchID, int type, int action)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 79);
		data.AddField("8", matchID);
		data.AddField("a", type);
		data.AddField("1", action);
		return data;
	}

	public static JSONObject PlayerBuyPot(string matchID, int type, int action)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 79);
		data.AddField("8", matchID);
		data.AddField("a", type);
		data.AddField("1", action);
		return data;
	}

	public static JSONObject BauCuaBetAction(string matchID, int action)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		string betValue = matchID + "#" + action;
		data.AddField("a", betValue);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject GetShopList()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 51);
		data.AddField("3", BaseGameController.myPlayer.Uid);
		data.AddField("c", BaseGameController.appConfig.Version.ToString());
		return data;
	}

	public static JSONObject LogOutGame()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 71);
		return data;
	}

	/// <summary>
	/// GetNumberSpin and GetFreeCoinSpin both send "1" = 2. The free-coin amount goes under "5",
	/// formatted by the current culture.
	/// </summary>
	public static JSONObject GetNumberSpin()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 65);
		data.AddField("1", 2);
		return data;
	}

	public static JSONObject GetFreeCoinSpin(double money)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 66);
		data.AddField("1", 2);
		data.AddField("5", money.ToString());
		return data;
	}

	/// <summary>
	/// "b" is 1 to give up and 0 to play. The cards string is sent as given even when giving up.
	/// </summary>
	public static JSONObject PlayerPlayCard(string matchID, string cards, bool isGiveup)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		data.AddField("8", matchID);
		data.AddField("a", cards);
		if (isGiveup)
		{
			data.AddField("b", 1);
		}
		else
		{
			data.AddField("b", 0);
		}
		return data;
	}

	/// <summary>
	/// Shares the "0" value of PlayerPlayCard and differs only by "1" = 2. GetOnHandCardPlayer
	/// sends "1" = 1.
	/// </summary>
	public static JSONObject GetPlayerCard(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		data.AddField("8", matchID);
		data.AddField("1", 2);
		return data;
	}

	/// <summary>
	/// "c" is 1 when calling Sam and 0 otherwise.
	/// </summary>
	public static JSONObject GetBaoSam(string match_id, bool SamCall)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		data.AddField("8", match_id);
		if (SamCall)
		{
			data.AddField("c", 1);
		}
		else
		{
			data.AddField("c", 0);
		}
		return data;
	}

	/// <summary>
	/// The one-argument chat has no match id and puts the text under "a". The match overload below
	/// uses a different code and puts the text under "2".
	/// </summary>
	public static JSONObject UserChat(string msg)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 92);
		data.AddField("a", msg);
		return data;
	}

	public static JSONObject UserChat(string matchID, string msg)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 70);
		data.AddField("8", matchID);
		data.AddField("2", msg);
		return data;
	}

	/// <summary>
	/// Unlike most builders, this one uses the full key name "uid" for the player id, and it sends
	/// the stake as a decimal string.
	/// </summary>
	public static JSONObject TaiXiuBetAction(string matchID, long money)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 17);
		data.AddField("8", matchID);
		data.AddField("a", money.ToString());
		data.AddField("uid", BaseGameController.myPlayer.Uid.ToString());
		return data;
	}

	public static JSONObject TaiXiuMatchInfo(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 48);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject GetCapCha()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 98);
		return data;
	}

	public static JSONObject GetHistoryTaiXiu(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 95);
		data.AddField("a", 18);
		data.AddField("8", matchID);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return data;
	}

	/// <summary>
	/// The key letters are swapped relative to login: PartnerID is under "a" and ClientType under
	/// "b". "g" is always 2.
	/// </summary>
	public static JSONObject GetAppConfig()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 50);
		data.AddField("a", BaseGameController.appConfig.PartnerID);
		data.AddField("b", BaseGameController.appConfig.ClientType);
		data.AddField("c", BaseGameController.appConfig.Version.ToString());
		data.AddField("g", 2);
		return data;
	}

	/// <summary>
	/// Joins keys[i] and list[i] by position, so it relies on keys and list having the same length
	/// and order. For keys "0","8" with values 0 and a value that renders as "\"abc\"", the loop
	/// gives 0=0&amp;8="abc", and the final Replace turns that into 0=0&amp;8=abc. A payload with
	/// no keys returns the empty string.
	/// </summary>
	public static string GetStringHttpRequest(JSONObject jsonData)
	{
		string query = string.Empty;
		for (int i = 0; i < jsonData.keys.Count; i++)
		{
			string pair = jsonData.keys[i] + "=" + jsonData.list[i];
			if (i == 0)
			{
				query = pair;
			}
			else
			{
				query = query + "&" + pair;
			}
		}
		// Removes every double-quote character, including any inside a value's own text.
		return query.Replace("\"", string.Empty);
	}

	public static JSONObject GetOnHandCardPlayer(string MatchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		data.AddField("8", MatchID);
		data.AddField("1", 1);
		return data;
	}

	/// <summary>
	/// "b" = 1 is added only when quitting. On entry the key is left out entirely rather than sent
	/// as 0.
	/// </summary>
	public static JSONObject EnterZone(int zoneID, bool QuitZone)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 57);
		data.AddField("a", zoneID);
		if (QuitZone)
		{
			data.AddField("b", 1);
		}
		data.AddField("v", "1");
		return data;
	}

	public static JSONObject PhomJoinGame(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("8", matchID);
		data.AddField("a", gameID.ToString());
		data.AddField("6", money);
		return data;
	}

	public static JSONObject JoinGame(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("8", matchID);
		data.AddField("a", gameID.ToString());
		data.AddField("6", money);
		return data;
	}

	/// <summary>
	/// Same as JoinGame with a stake, plus "d" = 1. In NewJoinGame the key "d" carries the game id
	/// instead.
	/// </summary>
	public static JSONObject JoinGameTaiXiu(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("8", matchID);
		data.AddField("a", gameID.ToString());
		data.AddField("6", money);
		data.AddField("d", 1);
		return data;
	}

	/// <summary>
	/// Discarding uses the shared card-action code with the cards under "a". Drawing, taking,
	/// laying down, U and sending cards each have their own code and need only the match id, except
	/// lay-down and send, which also carry cards.
	/// </summary>
	public static JSONObject PhomDanhBai(string matchID, string cards)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 4);
		data.AddField("8", matchID);
		data.AddField("a", cards);
		return data;
	}

	public static JSONObject PhomBocBai(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 40);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject PhomAnBai(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 41);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject PhomHaBai(string matchID, string cards)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 42);
		data.AddField("8", matchID);
		data.AddField("a", cards);
		return data;
	}

	public static JSONObject PhomU(string matchID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 44);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject PhomGuiBai(string matchID, string cards)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 43);
		data.AddField("8", matchID);
		data.AddField("a", cards);
		return data;
	}

	public static JSONObject ReadMsgBox(int idMsg)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 75);
		data.AddField("7", idMsg);
		return data;
	}

	public static JSONObject GetListRoomAdmin(int zoneID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 30);
		data.AddField("a", zoneID);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return data;
	}

	public static JSONObject GetDetailMatchAdmin(string matchID, int zoneID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 31);
		data.AddField("a", zoneID);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		data.AddField("8", matchID);
		return data;
	}

	/// <summary>
	/// Unlike the two admin queries before it, cancelling sends no uid.
	/// </summary>
	public static JSONObject CancelMatch(string matchID, int zoneID)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 32);
		data.AddField("a", zoneID);
		data.AddField("8", matchID);
		return data;
	}

	public static JSONObject TaiXiuGetDetail()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 12);
		return data;
	}

	/// <summary>
	/// "c" is 1 when invited and 0 otherwise. JoinGamePhomInvited builds an identical payload.
	/// </summary>
	public static JSONObject JoinGameInvited(bool quickPlay, string matchID, int gameID, bool invited)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		data.AddField("8", matchID);
		data.AddField("d", gameID.ToString());
		data.AddField("c", (!invited) ? 0 : 1);
		return data;
	}

	public static JSONObject JoinGamePhomInvited(bool quickPlay, string matchID, int gameID, bool invited)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 59);
		data.AddField("b", quickPlay ? 1 : 0);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		data.AddField("8", matchID);
		data.AddField("d", gameID.ToString());
		data.AddField("c", (!invited) ? 0 : 1);
		return data;
	}

	public static JSONObject GetListMiniPokerPrice()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 13);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return data;
	}

	/// <summary>
	/// GetHuVangMinipoker and SpinMinipoker both send the bet id under "7" and differ only in the
	/// code under "0". ReadMsgBox also uses "7", for a message id.
	/// </summary>
	public static JSONObject GetHuVangMinipoker(int betid)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 14);
		data.AddField("7", betid);
		return data;
	}

	public static JSONObject SpinMinipoker(int betid)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 15);
		data.AddField("7", betid);
		return data;
	}

	public static JSONObject GetHistoryMiniPoker()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 16);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return data;
	}

	public static JSONObject GetHuVangMiniPokerWin()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 23);
		data.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return data;
	}
}
