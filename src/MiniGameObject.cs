using System.Collections;

[System.Serializable]
public class MiniGameObject
{
	public int IdGame;
	public bool active;
	public string GameUrl;

	/// <summary>
	/// One mini-game of the config: "7" game id and "a" = 1 enabled are required; "b" its web
	/// address is read when present.
	/// </summary>
	public void PasterData(IDictionary response)
	{
		IdGame = int.Parse(response["7"].ToString());
		active = short.Parse(response["a"].ToString()) == 1;
		if (response["b"] != null)
		{
			GameUrl = response["b"].ToString();
		}
	}
}
