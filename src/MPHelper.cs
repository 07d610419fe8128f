
public static class MPHelper
{
	public static bool AdminTool;
	public static void DebugLog(string msg) { }
	public static string FormatGameMoney(double money) { return default; }
	public static string FormatMoney(long money) { return default; }
	public static string FormatPotBet(double money) { return default; }
	public static string GetAvatarUrl(string avatar) { return default; }
	public static bool checkEmojiChat(string msg) { return default; }
	public static string getGameName(int gameId) { return default; }
	public static void getGameScale() { }
	public static string getMatchDetailText(int gameId, int matchNumb, string matchId, long minBet) { return default; }
	public static string getNameScenePlay(int gameId) { return default; }
}
