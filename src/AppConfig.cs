using System.Collections;

public class AppConfig
{
	public GameConfig gameConFig;
	public int gameID;
	public string Version;
	public bool InGame;
	public bool Invited;
	public bool kickOut;
	public bool BackGroundSound;
	public bool InGameSound;
	public bool MsgTab;
	public bool TaiXiuPopup;
	public bool admin;
	public bool AppStart;
	public int LastChanelLogin;
	public int configVer;
	public string ClientType;
	public string PartnerID;
	public string DeviceId;
	public string CapCha;
	public void GetAppConfig() { }
	public void PasterDataConfig(IDictionary response) { }
	public void SaveAppConfig() { }
	public bool checkGameID(int gameId) { return default; }
	public int GetCapacityGame(int gameId) { return default; }
}
