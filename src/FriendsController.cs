using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The friends and messages popup (Popups/PopupFriends): opens on messages when appConfig.MsgTab is
/// set, else on friends, and asks for that list (54 or 53).
/// </summary>
public class FriendsController : MonoBehaviour
{
	public GameObject ListUI;
	public GameObject FriendCell;
	public GameObject MsgCell;

	void Start()
	{
		UDPConnection.getInstance().sendRequest(BaseGameController.appConfig.MsgTab ? GetListMsg() : GetListFriend());
	}

	public static JSONObject GetListFriend()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 53);
		return data;
	}

	public static JSONObject GetListMsg()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 54);
		return data;
	}

	/// <summary>
	/// 53: the friends of list "l" (FriendModel), a row opens the friend's profile; 54: the messages
	/// of list "l" (MsgModel) in MsgComponet rows; 55: the result message "2"; 67: the user-profile popup.
	/// </summary>
	public void pasterDataResponse(IDictionary response)
	{
		switch (int.Parse(response["0"].ToString()))
		{
			case 53:
				ClearList();
				foreach (IDictionary item in (IList)response["l"])
				{
					FriendModel friend = new FriendModel();
					friend.PasterDataInGame(item);
					GameObject cell = AddCell(FriendCell);
					cell.GetComponentInChildren<Text>().text = friend.UserName;
					cell.GetComponent<Button>().onClick.AddListener(() => UDPConnection.getInstance().sendRequest(RequestDataModel.GetProfile(friend.Id)));
				}
				break;
			case 54:
				ClearList();
				foreach (IDictionary item in (IList)response["l"])
				{
					MsgModel msg = new MsgModel();
					msg.PasterDataInGame(item);
					AddCell(MsgCell).GetComponent<MsgComponet>().setDataListMsg(msg);
				}
				break;
			case 55:
				BaseGameController.topController.showNotificationmsg(response["2"].ToString());
				break;
			case 67:
				TopController.ShowProfile(response);
				break;
		}
	}

	void ClearList()
	{
		foreach (Transform child in ListUI.transform)
		{
			Destroy(child.gameObject);
		}
	}

	GameObject AddCell(GameObject template)
	{
		GameObject cell = Instantiate(template);
		cell.transform.SetParent(ListUI.transform);
		cell.transform.localScale = Vector3.one;
		return cell;
	}
}
