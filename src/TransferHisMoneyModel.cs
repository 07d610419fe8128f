using System.Collections;

[System.Serializable]
public class TransferHisMoneyModel
{
	public string Time;
	public string UserName;
	public long Money;
	public string Note = string.Empty;

	/// <summary>
	/// One transfer of reply 22's list "l": "t" time, "4" the other party and "6" amount (negative
	/// sent, positive received) are required; "n" note is read when present.
	/// </summary>
	public void PasterDataInGame(IDictionary response)
	{
		Time = response["t"].ToString();
		UserName = response["4"].ToString();
		Money = long.Parse(response["6"].ToString());
		if (response["n"] != null)
		{
			Note = response["n"].ToString();
		}
	}
}
