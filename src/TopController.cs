using System.Collections;
using Assets.Script.PopularGame.DataModel;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The top players popup (Popups/PopupTop): asks for the list when it opens (52), one
/// TopCellComponent row per player; a row opens that player's profile (67).
/// </summary>
public class TopController : MonoBehaviour
{
	public GameObject ListTopUI;
	public GameObject TopCell;

	void Start()
	{
		UDPConnection.getInstance().sendRequest(GetTopUser());
	}

	public static JSONObject GetTopUser()
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 52);
		return data;
	}

	/// <summary>52: the players of list "l" (TopUserModel, balance "5"); 67: the user-profile popup.</summary>
	public void pasterDataResponse(IDictionary response)
	{
		switch (int.Parse(response["0"].ToString()))
		{
			case 52:
				foreach (Transform child in ListTopUI.transform)
				{
					Destroy(child.gameObject);
				}
				foreach (IDictionary item in (IList)response["l"])
				{
					TopUserModel user = new TopUserModel();
					user.PasterDataInGame(item, 1);
					GameObject cell = Instantiate(TopCell);
					cell.transform.SetParent(ListTopUI.transform);
					cell.transform.localScale = Vector3.one;
					cell.GetComponent<TopCellComponent>().setDataTopUser(user);
					cell.GetComponent<Button>().onClick.AddListener(() => UDPConnection.getInstance().sendRequest(RequestDataModel.GetProfile(user.Id)));
				}
				break;
			case 67:
				ShowProfile(response);
				break;
		}
	}

	public static void ShowProfile(IDictionary response)
	{
		ProfileModel profile = new ProfileModel();
		profile.PasterDataInGame(response);
		GameObject popup = Instantiate(GameUIInstance.GetPopupUserProfile());
		popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
		popup.GetComponent<CanvasManager>().Dialog.GetComponent<ProfileCompoment>().setDataProfile(profile);
	}
}
