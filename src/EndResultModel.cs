using System.Collections;

[System.Serializable]
public class EndResultModel
{
	public long uid;
	public bool outGame;
	public long cash;
	public string kickOutMsg = string.Empty;
	public string cards = string.Empty;
	public long money;
	public string note = string.Empty;
	public int rank;

	/// <summary>
	/// One entry of reply 5's list "d": "3" uid, "5" balance, "6" money won (negative lost) and
	/// "a" = 1 leaving are required; "b" cards left, "c" note, "2" kick message and "d" rank
	/// (0 = none) are read when present.
	/// </summary>
	public void PasterDataMatchEnd(IDictionary response)
	{
		uid = long.Parse(response["3"].ToString());
		cash = long.Parse(response["5"].ToString());
		money = long.Parse(response["6"].ToString());
		outGame = short.Parse(response["a"].ToString()) == 1;
		if (response["b"] != null)
		{
			cards = response["b"].ToString();
		}
		if (response["c"] != null)
		{
			note = response["c"].ToString();
		}
		if (response["2"] != null)
		{
			kickOutMsg = response["2"].ToString();
		}
		if (response["d"] != null)
		{
			rank = int.Parse(response["d"].ToString());
		}
	}
}
