using UnityEngine;

public class ChatInGameController : MonoBehaviour
{
	public string _matchID;
	public void UpdateChat(RoomChatModel chat) { }
}
