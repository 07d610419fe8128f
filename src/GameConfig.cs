using System.Collections.Generic;

public class GameConfig
{
	public string Currency;
	public bool ForceUpdate;
	public bool HasUpdate;
	public string DownUrl;
	public int hotMSG;
	public string msgEventSafe;
	public float percentSafe;
	public bool CashOut;
	public string HelpUrl;
	public string HotLine;
	public string HeadLine;
	public string gameBet;
	public List<MiniGameObject> listMiniGame;
}
