using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The cash-out popups (Popups/PopupDoiThuong, and Popups/PopupDoiVipPoint opened from the profile):
/// the reward list (28), a reward's exchange (29) and the other cash-out results (56, 64, 25).
/// </summary>
public class CashOutController : MonoBehaviour
{
	public bool VipPoint;
	public Text txtVipPoint;
	public GameObject ListCashOutUI;
	public GameObject CashOutCell;

	void Start()
	{
		UDPConnection.getInstance().sendRequest(GetListCashOut(VipPoint));
	}

	/// <summary>Request 28, the rewards: "a" 1 for those paid with VIP points, 0 for the cash-out ones.</summary>
	public static JSONObject GetListCashOut(bool vipPoint)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 28);
		data.AddField("a", vipPoint ? 1 : 0);
		return data;
	}

	/// <summary>Request 29, the exchange of the reward "7" ("a" as in GetListCashOut).</summary>
	public static JSONObject GetCashOut(int id, bool vipPoint)
	{
		JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
		data.AddField("0", 29);
		data.AddField("7", id);
		data.AddField("a", vipPoint ? 1 : 0);
		return data;
	}

	public void SetVipPointText(string vp)
	{
		txtVipPoint.text = vp;
	}

	/// <summary>
	/// 28: the rewards of list "l", one row each; 29, 56, 64, 25: message "2", and the balance "5"
	/// when present.
	/// </summary>
	public void pasterDataResponse(IDictionary response)
	{
		switch (int.Parse(response["0"].ToString()))
		{
			case 28:
				LoadCashOutUI((IList)response["l"]);
				break;
			case 29:
			case 56:
			case 64:
			case 25:
				if (response["5"] != null)
				{
					OutGamePlayerController.SetMyMoney(long.Parse(response["5"].ToString()));
				}
				BaseGameController.topController.showNotificationmsg(response["2"].ToString());
				break;
		}
	}

	void LoadCashOutUI(IList list)
	{
		foreach (Transform child in ListCashOutUI.transform)
		{
			Destroy(child.gameObject);
		}
		foreach (IDictionary item in list)
		{
			CashOutModel cashOut = new CashOutModel();
			if (VipPoint)
			{
				cashOut.PasterDataVipPoint(item);
			}
			else
			{
				cashOut.PasterDataInGame(item);
			}
			GameObject cell = Instantiate(CashOutCell);
			cell.transform.SetParent(ListCashOutUI.transform);
			cell.transform.localScale = Vector3.one;
			cell.GetComponentInChildren<Text>().text = cashOut.Name + " - " + MPHelper.FormatGameMoney(cashOut.Price);
			int id = cashOut.Id;
			cell.GetComponent<Button>().onClick.AddListener(() => UDPConnection.getInstance().sendRequest(GetCashOut(id, VipPoint)));
		}
	}
}
