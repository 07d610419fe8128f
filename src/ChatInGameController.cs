using UnityEngine;
using UnityEngine.UI;

/// <summary>The table's chat popup: a row (prefab/RoomChatItem) per message, and the send box.</summary>
public class ChatInGameController : MonoBehaviour
{
	public string _matchID;
	[SerializeField]
	GameObject Content;
	[SerializeField]
	InputField inputChat;

	public void UpdateChat(RoomChatModel chat)
	{
		GameObject row = Instantiate(Resources.Load<GameObject>("prefab/RoomChatItem"));
		row.transform.SetParent(Content.transform);
		row.GetComponent<RoomChatItemController>().SetDataChat(chat);
	}

	/// <summary>Sends the typed message to the table; an empty box sends nothing.</summary>
	public void SendChatAction()
	{
		if (inputChat.text.Length == 0)
		{
			return;
		}
		UDPConnection.getInstance().sendRequest(RequestDataModel.UserChat(_matchID, inputChat.text));
		inputChat.text = string.Empty;
	}
}
