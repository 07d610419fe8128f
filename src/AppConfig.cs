using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The app's settings: what the player chose (kept in PlayerPrefs by SaveAppConfig and read back
/// by GetAppConfig) and the server's config from reply 50 (gameConFig, filled by PasterDataConfig).
/// </summary>
public class AppConfig
{
	public GameConfig gameConFig;
	public int gameID;
	public string Version;
	public bool InGame;
	public bool Invited = true;
	public bool kickOut;
	public bool BackGroundSound = true;
	public bool InGameSound = true;
	public bool MsgTab;
	public bool TaiXiuPopup;
	public bool admin;
	public bool AppStart;
	public int LastChanelLogin;
	public int configVer;
	public string ClientType = "android";
	public string PartnerID = "1";
	public string DeviceId = SystemInfo.deviceUniqueIdentifier;
	public string CapCha = string.Empty;

	public void GetAppConfig()
	{
		configVer = PlayerPrefs.GetInt("configVer", configVer);
		LastChanelLogin = PlayerPrefs.GetInt("LastChanelLogin", LastChanelLogin);
		BackGroundSound = PlayerPrefs.GetInt("BackGroundSound", BackGroundSound ? 1 : 0) == 1;
		InGameSound = PlayerPrefs.GetInt("InGameSound", InGameSound ? 1 : 0) == 1;
		Invited = PlayerPrefs.GetInt("Invited", Invited ? 1 : 0) == 1;
	}

	public void SaveAppConfig()
	{
		PlayerPrefs.SetInt("configVer", configVer);
		PlayerPrefs.SetInt("LastChanelLogin", LastChanelLogin);
		PlayerPrefs.SetInt("BackGroundSound", BackGroundSound ? 1 : 0);
		PlayerPrefs.SetInt("InGameSound", InGameSound ? 1 : 0);
		PlayerPrefs.SetInt("Invited", Invited ? 1 : 0);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Reads reply 50: "a" forced update (1), "b" optional update (1), "c" download URL, "d" currency,
	/// "e" cash-out on (1), "f" help URL, "g" hotline, "h" headline, "i" bet levels ("#"-separated),
	/// "j" the enabled games, each {"7": game id, "c": seats}, "k" the mini-games, each {"7": id,
	/// "a": active (1), "b": URL}. An absent key leaves its default.
	/// </summary>
	public void PasterDataConfig(IDictionary response)
	{
		GameConfig config = new GameConfig();
		config.ForceUpdate = Flag(response["a"]);
		config.HasUpdate = Flag(response["b"]);
		config.DownUrl = Text(response["c"]);
		config.Currency = Text(response["d"]);
		config.CashOut = Flag(response["e"]);
		config.HelpUrl = Text(response["f"]);
		config.HotLine = Text(response["g"]);
		config.HeadLine = Text(response["h"]);
		config.gameBet = Text(response["i"]);
		if (response["j"] != null)
		{
			foreach (IDictionary game in (IList)response["j"])
			{
				config.listGame[int.Parse(game["7"].ToString())] = game["c"] != null ? int.Parse(game["c"].ToString()) : 0;
			}
		}
		if (response["k"] != null)
		{
			foreach (IDictionary game in (IList)response["k"])
			{
				MiniGameObject mini = new MiniGameObject();
				mini.IdGame = int.Parse(game["7"].ToString());
				mini.active = Flag(game["a"]);
				mini.GameUrl = Text(game["b"]);
				config.listMiniGame.Add(mini);
			}
		}
		gameConFig = config;
	}

	static bool Flag(object value)
	{
		return value != null && value.ToString() == "1";
	}

	static string Text(object value)
	{
		return value != null ? value.ToString() : string.Empty;
	}

	public bool checkGameID(int gameId)
	{
		return gameConFig != null && gameConFig.listGame.ContainsKey(gameId);
	}

	public int GetCapacityGame(int gameId)
	{
		int capacity;
		return gameConFig != null && gameConFig.listGame.TryGetValue(gameId, out capacity) ? capacity : 0;
	}
}
