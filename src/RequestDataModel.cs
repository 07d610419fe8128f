using System;
using UnityEngine;

/// <summary>
/// Static factory for the JSON messages sent to the game server. Every message carries its command
/// code under key "0". The other single-letter keys mean different things from one command to the
/// next: "b" is the partner id in loginData but the password in RegisterAccount. Read each builder
/// on its own, and don't reuse key meanings across commands.
/// </summary>
public class RequestDataModel
{
	public static int VERSION = 1;

	/// <summary>
	/// Password login, with login mode "f" = 0. The openID and quick-play logins use "f" = 1 and 3
	/// under the same command 1.
	/// </summary>
	public static JSONObject loginData(string userName, string pass)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 1);
		jSONObject.AddField("a", userName);
		jSONObject.AddField("c", pass);
		jSONObject.AddField("e", BaseGameController.appConfig.ClientType);
		jSONObject.AddField("b", BaseGameController.appConfig.PartnerID);
		jSONObject.AddField("f", 0);
		jSONObject.AddField("d", BaseGameController.appConfig.Version.ToString());
		// DateTime.Now.Ticks counts 100-nanosecond steps of local time, so each call gives a new
		// value. The same text is hashed and also sent as "t", so both must come from this one
		// read.
		string text = DateTime.Now.Ticks.ToString();
		// The signature is SHA-1 over ticks + the fixed salt + DeviceId, joined in that order with
		// no separators. With ticks "638000000000000000", the input starts "638000000000000000"
		// and ends with the device id. Changing the order, the salt or the device id source
		// changes every signature.
		string value = TDCClientUtil.HashSHA1(text + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		jSONObject.AddField("s", value);
		jSONObject.AddField("t", text);
		return jSONObject;
	}

	public static JSONObject loginWithOpenID(string openID, string name)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 1);
		jSONObject.AddField("e", BaseGameController.appConfig.ClientType);
		jSONObject.AddField("b", BaseGameController.appConfig.PartnerID);
		jSONObject.AddField("f", 1);
		// This login sends Application.version, while the other logins send
		// appConfig.Version.ToString().
		jSONObject.AddField("d", Application.version);
		jSONObject.AddField("g", openID);
		jSONObject.AddField("h", name);
		jSONObject.AddField("i", BaseGameController.appConfig.DeviceId);
		string text = DateTime.Now.Ticks.ToString();
		string value = TDCClientUtil.HashSHA1(text + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		jSONObject.AddField("s", value);
		jSONObject.AddField("t", text);
		return jSONObject;
	}

	public static JSONObject QuickPlayLogin(string userName, string pass, bool quickPlay)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 1);
		jSONObject.AddField("e", BaseGameController.appConfig.ClientType);
		jSONObject.AddField("b", BaseGameController.appConfig.PartnerID);
		jSONObject.AddField("f", 3);
		// "h" holds Unity's SystemInfo.deviceUniqueIdentifier, and "g" holds the configured
		// DeviceId. The signature below is built only from the configured one.
		jSONObject.AddField("h", SystemInfo.deviceUniqueIdentifier);
		jSONObject.AddField("d", BaseGameController.appConfig.Version.ToString());
		jSONObject.AddField("g", BaseGameController.appConfig.DeviceId);
		jSONObject.AddField("i", BaseGameController.appConfig.CapCha);
		string text = DateTime.Now.Ticks.ToString();
		string value = TDCClientUtil.HashSHA1(text + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		jSONObject.AddField("s", value);
		jSONObject.AddField("t", text);
		return jSONObject;
	}

	/// <summary>
	/// Registration is command 2, and its key letters differ from login: "b" is the password here
	/// and "d" is the partner id.
	/// </summary>
	public static JSONObject RegisterAccount(string userName, string pass)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 2);
		jSONObject.AddField("a", userName);
		jSONObject.AddField("b", pass);
		jSONObject.AddField("c", BaseGameController.appConfig.ClientType);
		jSONObject.AddField("d", BaseGameController.appConfig.PartnerID);
		jSONObject.AddField("e", BaseGameController.appConfig.DeviceId);
		jSONObject.AddField("f", BaseGameController.appConfig.Version.ToString());
		string text = DateTime.Now.Ticks.ToString();
		string value = TDCClientUtil.HashSHA1(text + "HASH_SALT_PLACEHOLDER" + BaseGameController.appConfig.DeviceId);
		jSONObject.AddField("s", value);
		jSONObject.AddField("t", text);
		return jSONObject;
	}

	public static JSONObject PingToServer()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 0);
		return jSONObject;
	}

	public static JSONObject PingToServer2()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 0);
		return jSONObject;
	}

	/// <summary>
	/// Zone and level are sent as strings. The fixed "page" = "1" means this request only ever asks
	/// for the first page.
	/// </summary>
	public static JSONObject GetWaitingList(int type, int gameID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 83);
		jSONObject.AddField("zone", gameID.ToString());
		jSONObject.AddField("level", type.ToString());
		jSONObject.AddField("v", "1");
		jSONObject.AddField("page", "1");
		return jSONObject;
	}

	/// <summary>
	/// Command 59 is shared by every join variant below. They differ only in which optional keys
	/// they add ("3" uid, "6" money, "c" invited, "d" flag or game id).
	/// </summary>
	public static JSONObject JoinGame(bool quickPlay, string matchID, int gameID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		// The bool goes over the wire as 1 or 0, not as a JSON boolean.
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", gameID.ToString());
		return jSONObject;
	}

	public static JSONObject JoinGame2(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", gameID.ToString());
		jSONObject.AddField("6", money);
		return jSONObject;
	}

	/// <summary>
	/// Sends the player's uid under "3" in place of a match id. double.ToString() follows the
	/// current culture, so the money text depends on the device locale.
	/// </summary>
	public static JSONObject QuickPlayGame(bool quickPlay, string matchID, int gameID, double money)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		jSONObject.AddField("a", gameID.ToString());
		jSONObject.AddField("6", money.ToString());
		return jSONObject;
	}

	public static JSONObject GetTopUserInGame()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 93);
		jSONObject.AddField("a", BaseGameController.appConfig.gameID);
		return jSONObject;
	}

	/// <summary>
	/// Here uid goes as a JSON number, while most other commands send
	/// BaseGameController.myPlayer.Uid as a string.
	/// </summary>
	public static JSONObject GetTopUserInGame(int GameID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 93);
		jSONObject.AddField("a", GameID);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid);
		return jSONObject;
	}

	/// <summary>
	/// Unlike JoinGame, the game id goes under "d" rather than "a".
	/// </summary>
	public static JSONObject NewJoinGame(bool quickPlay, string matchID, int gameID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("d", gameID.ToString());
		return jSONObject;
	}

	public static JSONObject ReadyAction(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 61);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject GetProfile(int uid)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 67);
		jSONObject.AddField("3", uid);
		return jSONObject;
	}

	public static JSONObject KickOutAction(string matchID, int uid)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 63);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("3", uid);
		return jSONObject;
	}

	public static JSONObject StartMatchAction(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 62);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	/// <summary>
	/// Same command 6 as QuitMatch, with an extra "v" = 18. Dropping "v" turns this into the plain
	/// quit message.
	/// </summary>
	public static JSONObject TaiXiuQuitMatch(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 6);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("v", 18);
		return jSONObject;
	}

	public static JSONObject QuitMatch(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 6);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	/// <summary>
	/// Command 4 is the shared in-match action code. OpenXiToCard, XiToCallAction, the bet actions,
	/// PlayerPlayCard, GetPlayerCard, GetBaoSam, PhomDanhBai and GetOnHandCardPlayer all use it,
	/// told apart only by the other keys they set.
	/// </summary>
	public static JSONObject OpenXiToCard(string card, string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("d", card);
		return jSONObject;
	}

	public static JSONObject XiToCallAction(long money, string matchID, bool fold)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		jSONObject.AddField("8", matchID);
		if (fold)
		{
			jSONObject.AddField("b", 1);
		}
		else
		{
			jSONObject.AddField("b", 0);
		}
		jSONObject.AddField("6", money.ToString());
		return jSONObject;
	}

	public static JSONObject XocDiaBetAction(string matchID, int action)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		// The bet value joins match id and action with '#'. Match "123" with action 2 gives
		// "123#2". The match id also goes separately under "8".
		string value = matchID + "#" + action;
		jSONObject.AddField("a", value);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject CallBossAction(string matchID, bool giveUp)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 78);
		jSONObject.AddField("8", matchID);
		if (giveUp)
		{
			jSONObject.AddField("a", 1);
		}
		else
		{
			jSONObject.AddField("a", 0);
		}
		return jSONObject;
	}

	public static JSONObject DealerAction(string matchID, int type, int action)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 81);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", type);
		jSONObject.AddField("1", action);
		return jSONObject;
	}

	/// <summary>
	/// DealerSellPot and PlayerBuyPot build identical messages (command 79). The meaning rests
	/// entirely on type and action.
	/// </summary>
	public static JSONObject DealerSellPot(string matchID, int type, int action)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 79);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", type);
		jSONObject.AddField("1", action);
		return jSONObject;
	}

	public static JSONObject PlayerBuyPot(string matchID, int type, int action)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 79);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", type);
		jSONObject.AddField("1", action);
		return jSONObject;
	}

	public static JSONObject BauCuaBetAction(string matchID, int action)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		string value = matchID + "#" + action;
		jSONObject.AddField("a", value);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject GetShopList()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 51);
		// Uid is a JSON number here, but the version is sent as a string.
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid);
		jSONObject.AddField("c", BaseGameController.appConfig.Version.ToString());
		return jSONObject;
	}

	public static JSONObject LogOutGame()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 71);
		return jSONObject;
	}

	public static JSONObject GetNumberSpin()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 65);
		jSONObject.AddField("1", 2);
		return jSONObject;
	}

	public static JSONObject GetFreeCoinSpin(double money)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 66);
		jSONObject.AddField("1", 2);
		// The amount is converted with the current culture's double formatting.
		jSONObject.AddField("5", money.ToString());
		return jSONObject;
	}

	public static JSONObject PlayerPlayCard(string matchID, string cards, bool isGiveup)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", cards);
		if (isGiveup)
		{
			jSONObject.AddField("b", 1);
		}
		else
		{
			jSONObject.AddField("b", 0);
		}
		return jSONObject;
	}

	/// <summary>
	/// Shares command 4 with GetOnHandCardPlayer. "1" = 2 here and "1" = 1 there is the only
	/// difference.
	/// </summary>
	public static JSONObject GetPlayerCard(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("1", 2);
		return jSONObject;
	}

	public static JSONObject GetBaoSam(string match_id, bool SamCall)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		jSONObject.AddField("8", match_id);
		if (SamCall)
		{
			jSONObject.AddField("c", 1);
		}
		else
		{
			jSONObject.AddField("c", 0);
		}
		return jSONObject;
	}

	/// <summary>
	/// Lobby chat uses command 92 with the text under "a". The match overload uses command 70 with
	/// the text under "2".
	/// </summary>
	public static JSONObject UserChat(string msg)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 92);
		jSONObject.AddField("a", msg);
		return jSONObject;
	}

	public static JSONObject UserChat(string matchID, string msg)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 70);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("2", msg);
		return jSONObject;
	}

	public static JSONObject TaiXiuBetAction(string matchID, long money)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 17);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", money.ToString());
		jSONObject.AddField("uid", BaseGameController.myPlayer.Uid.ToString());
		return jSONObject;
	}

	public static JSONObject TaiXiuMatchInfo(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 48);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject GetCapCha()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 98);
		return jSONObject;
	}

	public static JSONObject GetHistoryTaiXiu(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 95);
		jSONObject.AddField("a", 18);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return jSONObject;
	}

	public static JSONObject GetAppConfig()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 50);
		jSONObject.AddField("a", BaseGameController.appConfig.PartnerID);
		jSONObject.AddField("b", BaseGameController.appConfig.ClientType);
		jSONObject.AddField("c", BaseGameController.appConfig.Version.ToString());
		jSONObject.AddField("g", 2);
		return jSONObject;
	}

	/// <summary>
	/// Flattens a message into "key=value&amp;key=value" in the object's key order. An empty object
	/// gives an empty string. {"0":83,"zone":"5"} becomes "0=83&amp;zone=5".
	/// </summary>
	public static string GetStringHttpRequest(JSONObject jsonData)
	{
		string text = string.Empty;
		for (int i = 0; i < jsonData.keys.Count; i++)
		{
			string text2 = string.Empty;
			// keys[i] and list[i] are read by the same index, so each key must line up with its
			// value in the JSONObject's parallel lists.
			text2 = jsonData.keys[i] + "=" + jsonData.list[i];
			if (i == 0)
			{
				text = text2;
			}
			else
			{
				text = text + "&" + text2;
			}
		}
		// Removes every double quote from the result, including any inside values, so string
		// values lose their JSON quoting. Nothing is URL-escaped, so a '&' or '=' inside a value
		// passes through as is.
		return text.Replace("\"", string.Empty);
	}

	public static JSONObject GetOnHandCardPlayer(string MatchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		jSONObject.AddField("8", MatchID);
		jSONObject.AddField("1", 1);
		return jSONObject;
	}

	/// <summary>
	/// "b" = 1 is added only when leaving. Entering sends no "b" at all, not "b" = 0.
	/// </summary>
	public static JSONObject EnterZone(int zoneID, bool QuitZone)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 57);
		jSONObject.AddField("a", zoneID);
		if (QuitZone)
		{
			jSONObject.AddField("b", 1);
		}
		jSONObject.AddField("v", "1");
		return jSONObject;
	}

	public static JSONObject PhomJoinGame(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", gameID.ToString());
		jSONObject.AddField("6", money);
		return jSONObject;
	}

	public static JSONObject JoinGame(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", gameID.ToString());
		jSONObject.AddField("6", money);
		return jSONObject;
	}

	/// <summary>
	/// Same as JoinGame with money, plus "d" = 1.
	/// </summary>
	public static JSONObject JoinGameTaiXiu(bool quickPlay, string matchID, int gameID, string money)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", gameID.ToString());
		jSONObject.AddField("6", money);
		jSONObject.AddField("d", 1);
		return jSONObject;
	}

	public static JSONObject PhomDanhBai(string matchID, string cards)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 4);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", cards);
		return jSONObject;
	}

	public static JSONObject PhomBocBai(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 40);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject PhomAnBai(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 41);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject PhomHaBai(string matchID, string cards)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 42);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", cards);
		return jSONObject;
	}

	public static JSONObject PhomU(string matchID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 44);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject PhomGuiBai(string matchID, string cards)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 43);
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("a", cards);
		return jSONObject;
	}

	public static JSONObject ReadMsgBox(int idMsg)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 75);
		jSONObject.AddField("7", idMsg);
		return jSONObject;
	}

	/// <summary>
	/// Admin room commands 30 to 32 take the zone id under "a" as a number. CancelMatch sends no
	/// uid.
	/// </summary>
	public static JSONObject GetListRoomAdmin(int zoneID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 30);
		jSONObject.AddField("a", zoneID);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return jSONObject;
	}

	public static JSONObject GetDetailMatchAdmin(string matchID, int zoneID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 31);
		jSONObject.AddField("a", zoneID);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject CancelMatch(string matchID, int zoneID)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 32);
		jSONObject.AddField("a", zoneID);
		jSONObject.AddField("8", matchID);
		return jSONObject;
	}

	public static JSONObject TaiXiuGetDetail()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 12);
		return jSONObject;
	}

	/// <summary>
	/// JoinGameInvited and JoinGamePhomInvited build identical messages, and "c" is 1 only when
	/// invited.
	/// </summary>
	public static JSONObject JoinGameInvited(bool quickPlay, string matchID, int gameID, bool invited)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("d", gameID.ToString());
		jSONObject.AddField("c", (!invited) ? 0 : 1);
		return jSONObject;
	}

	public static JSONObject JoinGamePhomInvited(bool quickPlay, string matchID, int gameID, bool invited)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 59);
		jSONObject.AddField("b", quickPlay ? 1 : 0);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		jSONObject.AddField("8", matchID);
		jSONObject.AddField("d", gameID.ToString());
		jSONObject.AddField("c", (!invited) ? 0 : 1);
		return jSONObject;
	}

	public static JSONObject GetListMiniPokerPrice()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 13);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return jSONObject;
	}

	/// <summary>
	/// The bet id goes under "7", the same key ReadMsgBox uses for a message id.
	/// </summary>
	public static JSONObject GetHuVangMinipoker(int betid)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 14);
		jSONObject.AddField("7", betid);
		return jSONObject;
	}

	public static JSONObject SpinMinipoker(int betid)
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 15);
		jSONObject.AddField("7", betid);
		return jSONObject;
	}

	public static JSONObject GetHistoryMiniPoker()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 16);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return jSONObject;
	}

	public static JSONObject GetHuVangMiniPokerWin()
	{
		JSONObject jSONObject = new JSONObject(JSONObject.Type.OBJECT);
		jSONObject.AddField("0", 23);
		jSONObject.AddField("3", BaseGameController.myPlayer.Uid.ToString());
		return jSONObject;
	}
}
