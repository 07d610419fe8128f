using System.Collections;

[System.Serializable]
public class HistoryTXModel
{
	public int MatchNum;
	public string Time;
	public string Result;
	public long WinMoney;
	public string MatchID;
	public long ReturnMoney;
	public long MoneyBet;
	public int Pot;
	public string txDatCua = string.Empty;
	public string txTraVe = string.Empty;

	/// <summary>
	/// One row of the Tai Xiu history (reply 95): "b" round number, "8" match id, "t" time,
	/// "c" result, "6" bet (positive Tai, negative Xiu), "d" won, "e" returned and "f" side
	/// returned (0 none, 1 Tai, 2 Xiu) are required; "g" bets and "h" returns per side ("Tai#Xiu")
	/// are read when present.
	/// </summary>
	public void PasterDataInGame(IDictionary response)
	{
		MatchNum = int.Parse(response["b"].ToString());
		MatchID = response["8"].ToString();
		Time = response["t"].ToString();
		Result = response["c"].ToString();
		MoneyBet = long.Parse(response["6"].ToString());
		WinMoney = long.Parse(response["d"].ToString());
		ReturnMoney = long.Parse(response["e"].ToString());
		Pot = int.Parse(response["f"].ToString());
		if (response["g"] != null)
		{
			txDatCua = response["g"].ToString();
		}
		if (response["h"] != null)
		{
			txTraVe = response["h"].ToString();
		}
	}
}
