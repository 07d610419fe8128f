using System.Collections;

public class RoomModel
{
	public int MatchID;
	public int Capacity;
	public long MinBet;
	public int NumberPlayer;
	public void PasterDataAdminTool(IDictionary response) { }
}
