using System.Collections;

[System.Serializable]
public class RoomModel
{
	public int MatchID;
	public int Capacity;
	public long MinBet;
	public int NumberPlayer;

	/// <summary>
	/// One entry of reply 30's list "l": "8" match id, "c" minimum bet and "n" players seated are
	/// required; "d" capacity is read when present (0 = the game's own).
	/// </summary>
	public void PasterDataAdminTool(IDictionary response)
	{
		MatchID = int.Parse(response["8"].ToString());
		MinBet = long.Parse(response["c"].ToString());
		NumberPlayer = int.Parse(response["n"].ToString());
		if (response["d"] != null)
		{
			Capacity = int.Parse(response["d"].ToString());
		}
	}
}
