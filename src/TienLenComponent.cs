using System.Collections;

[System.Serializable]
public class TienLenComponent
{
	public string cards = string.Empty;
	public string lastCards = string.Empty;

	/// <summary>
	/// Join reply of a round in play: "n" the local hand and "o" the cards on the table, each read
	/// when present.
	/// </summary>
	public void PasterDataMatchJoind(IDictionary response)
	{
		if (response["n"] != null)
		{
			cards = response["n"].ToString();
		}
		if (response["o"] != null)
		{
			lastCards = response["o"].ToString();
		}
	}
}
