using System.Collections;

[System.Serializable]
public class XiToComponent
{
	public string cards = string.Empty;

	/// <summary>
	/// Join reply of a round in play: "n", when present, the local player's cards.
	/// </summary>
	public void PasterDataMatchJoind(IDictionary response)
	{
		if (response["n"] != null)
		{
			cards = response["n"].ToString();
		}
	}
}
