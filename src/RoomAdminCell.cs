using UnityEngine;

public class RoomAdminCell : MonoBehaviour
{
	public void setPlayerdata(RoomModel room) { }
}
