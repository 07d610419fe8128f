using System.Collections;

[System.Serializable]
public class TransfersMoneyModel
{
	public int Rank;
	public string UserName;
	public string PhoneNumber;

	/// <summary>
	/// One agency of reply 21's list "l": "4" user name (the transfer's receiver) and "m" phone
	/// number (the key the transfer request uses).
	/// </summary>
	public void PasterDataInGame(IDictionary response)
	{
		UserName = response["4"].ToString();
		PhoneNumber = response["m"].ToString();
	}
}
