using System.Collections.Generic;

/// <summary>
/// The server's config (reply 50, see AppConfig.PasterDataConfig); reply 51 sets msgEventSafe and
/// percentSafe, reply 84 counts hotMSG.
/// </summary>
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
	public List<MiniGameObject> listMiniGame = new List<MiniGameObject>();
	/// <summary>The enabled games: game id → seats at a table.</summary>
	public Dictionary<int, int> listGame = new Dictionary<int, int>();
}
