using System.Collections;

[System.Serializable]
public class PokerComponent
{
	public long DealerId;
	public long SBId;
	public long BBId;

	/// <summary>
	/// Poker join reply: "i" dealer, "j" small blind and "k" big blind uids, each read when present.
	/// </summary>
	public void pasterDataMatch(IDictionary response)
	{
		if (response["i"] != null)
		{
			DealerId = long.Parse(response["i"].ToString());
		}
		if (response["j"] != null)
		{
			SBId = long.Parse(response["j"].ToString());
		}
		if (response["k"] != null)
		{
			BBId = long.Parse(response["k"].ToString());
		}
	}
}
