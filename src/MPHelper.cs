using System.Globalization;
using System.Text.RegularExpressions;
using UnityEngine;

/// <summary>
/// The game's shared helpers: log lines, money formats, game and play-scene names.
/// </summary>
public static class MPHelper
{
	/// <summary>Admin view: the other players' cards are asked for and shown.</summary>
	public static bool AdminTool;
	/// <summary>Screen width over height, set by getGameScale.</summary>
	public static float GameScale = 1;

	public static void DebugLog(string msg)
	{
		Debug.Log(msg);
	}

	/// <summary>Whole money with thousands grouped: 1234567 gives "1,234,567".</summary>
	public static string FormatGameMoney(double money)
	{
		return money.ToString("#,##0", CultureInfo.InvariantCulture);
	}

	/// <summary>Short money for bet levels: 500 gives "500", 1500 "1.5K", 2000000 "2M", 3000000000 "3B".</summary>
	public static string FormatMoney(long money)
	{
		return FormatShort(money);
	}

	/// <summary>Short money for the Tai Xiu pots, as FormatMoney.</summary>
	public static string FormatPotBet(double money)
	{
		return FormatShort(money);
	}

	// The unit follows the value's size; only a value that would show as 1000 of a unit moves up one.
	static string FormatShort(double money)
	{
		string[] units = { "", "K", "M", "B" };
		int i = 0;
		double shown = System.Math.Round(money, 0, System.MidpointRounding.AwayFromZero);
		while (i + 1 < units.Length && System.Math.Abs(shown) >= 1000)
		{
			i++;
			shown = System.Math.Round(money / System.Math.Pow(1000, i), 1, System.MidpointRounding.AwayFromZero);
		}
		return shown.ToString("0.#", CultureInfo.InvariantCulture) + units[i];
	}

	/// <summary>An avatar given as a URL stays; a name becomes the server's avatar URL.</summary>
	public static string GetAvatarUrl(string avatar)
	{
		if (avatar.StartsWith("http"))
		{
			return avatar;
		}
		string web = UDPConnection.WebHandlerUrl;
		return web.Substring(0, web.IndexOf('/', "http://".Length) + 1) + "avatar/" + avatar + ".png";
	}

	/// <summary>True when the chat text is one emoji code such as "[smile]".</summary>
	public static bool checkEmojiChat(string msg)
	{
		return Regex.IsMatch(msg, @"^\[\w+\]$");
	}

	public static string getGameName(int gameId)
	{
		switch (gameId)
		{
			case 1: return "Ba Cây";
			case 2: return "Xì Tố";
			case 3: return "Poker";
			case 4: return "Phỏm";
			case 7: return "Tiến Lên Đếm Lá";
			case 8: return "Tiến Lên Miền Nam";
			case 10: return "Bầu Cua";
			case 12: return "Sâm Lốc";
			case 13: return "Liêng";
			case 17: return "Xóc Đĩa";
			case 18: return "Tài Xỉu";
			default: return string.Empty;
		}
	}

	public static void getGameScale()
	{
		GameScale = (float)Screen.width / Screen.height;
	}

	public static string getMatchDetailText(int gameId, int matchNumb, string matchId, long minBet)
	{
		return getGameName(gameId) + " - Bàn " + matchNumb + " - Cược " + FormatGameMoney(minBet);
	}

	/// <summary>The play scene of a game: "Xi To" for Xi To, "TienLen" for the Tien Len family, else the game's own.</summary>
	public static string getNameScenePlay(int gameId)
	{
		switch (gameId)
		{
			case 2: return "Xi To";
			case 7:
			case 8:
			case 12: return "TienLen";
			case 4: return "Phom";
			case 10: return "BauCua";
			case 17: return "XocDia";
			case 18: return "Tai Xiu";
			default: return "Game" + gameId;
		}
	}
}
