using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A player's profile card (the profile popup and Popups/PopupUserProfile): name, id, balance and VIP
/// points, with the transfer and kick buttons the callers show or hide.
/// </summary>
public class ProfileCompoment : MonoBehaviour
{
	public Text txtName;
	public Text txtUid;
	public Text txtMoney;
	public Text txtVipPoint;
	public GameObject btnChuyenGem;
	public GameObject btnKick;
	public string _matchID;
	public string VP;

	public void setDataProfile(ProfileModel profile)
	{
		VP = profile.VipPoint;
		txtName.text = profile.UserName;
		txtUid.text = profile.Uid.ToString();
		txtMoney.text = MPHelper.FormatGameMoney(profile.Money);
		txtVipPoint.text = VP;
	}

	public void KickAction()
	{
		UDPConnection.getInstance().sendRequest(RequestDataModel.KickOutAction(_matchID, int.Parse(txtUid.text)));
	}
}
