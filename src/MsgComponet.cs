/*
 * Represents one inbox row. setDataListMsg fills in the avatar, sender, text, date, id and unread
 * marker. deleteItem marks the message read on the server, clears the marker, and updates the
 * local unread counters.
 */
using UnityEngine;
using UnityEngine.UI;
using UIWidgetsSamples;

public class MsgComponet : MonoBehaviour
{
	[SerializeField] GameObject Avatar;
	[SerializeField] Text Sender;
	[SerializeField] Text Msg;
	[SerializeField] GameObject imgNew;
	
	[SerializeField] Text TxtTime;

	[SerializeField] public int Id;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	    
	}

	public void setDataListMsg(MsgModel userData)
    {
		ListViewImagesComponent listviewImg = Avatar.GetComponent<ListViewImagesComponent> ();

        // The avatar is requested only on LAN or Wi-Fi reachability. On mobile data the image
        // keeps whatever it showed before.
        if (Application.internetReachability == NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            ListViewImagesItem imageData = new ListViewImagesItem();
            imageData.Url = MPHelper.GetAvatarUrl(userData.Avatar);
            imageData.Height = 70;
            listviewImg.SetData(imageData);
        }
        imgNew.SetActive(!userData.Read);
        Sender.text = userData.Sender;
        Msg.text = userData.Msg;
        TxtTime.text = userData.Date;
        Id = userData.Id;
	}

	public void deleteItem()
	{
		// Sends ReadMsgBox for this Id. The row itself is not removed.
		UDPConnection.getInstance().sendRequest (RequestDataModel.ReadMsgBox (this.Id));

		// The counter is decremented on every call, even for an already-read message, but clamped
		// at zero.
		BaseGameController.myPlayer.UnreadMsg --;
		if(BaseGameController.myPlayer.UnreadMsg < 0)
			BaseGameController.myPlayer.UnreadMsg = 0;

		imgNew.SetActive (false);
		// Both the home controller and the header tagged HeaderOutGame are refreshed when present;
		// either may be absent.
		HomeController hc = BaseGameController.topController.gameObject.GetComponent<HomeController>();
		if (hc != null)
		{
			hc.UpdateUnReadMSg();
		}

		GameObject go = GameObject.FindGameObjectWithTag ("HeaderOutGame");
		if (go != null) {
			go.GetComponent<HeaderOutGameController> ().updateUnReadMsg ();
		}
	}
}
