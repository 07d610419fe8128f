
/// <summary>
/// Serializable chat line: the sender's user name and the message text.
/// </summary>
[System.Serializable]
public class RoomChatModel
{
	public string userName;
	public string msg;
}
