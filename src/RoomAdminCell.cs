using UnityEngine;
using UnityEngine.UI;

/// <summary>A row of the admin match list: match id, minimum bet and seats taken of the capacity.</summary>
public class RoomAdminCell : MonoBehaviour
{
	[SerializeField] Text txtMatchID;
	[SerializeField] Text txtMinBet;
	[SerializeField] Text txtPlayers;

	public void setPlayerdata(RoomModel room)
	{
		txtMatchID.text = room.MatchID.ToString();
		txtMinBet.text = MPHelper.FormatMoney(room.MinBet);
		txtPlayers.text = room.NumberPlayer + "/" + room.Capacity;
	}
}
