using System.Collections;

[System.Serializable]
public class PhomComponent
{
	public string lastCard = string.Empty;

	/// <summary>
	/// Phom join reply: "o", when present, the last card thrown, which the next player may take.
	/// </summary>
	public void pasterDataMatch(IDictionary response)
	{
		if (response["o"] != null)
		{
			lastCard = response["o"].ToString();
		}
	}
}
