using System.Collections;
using UnityEngine;

/// <summary>The events popup (Popups/PopupEvent): the replies routed to it, 73 and 74.</summary>
public class EventController : MonoBehaviour
{
	/// <summary>73: the thank-you message "2"; 74: the lucky wheel's result, message "2" and balance "5".</summary>
	public void pasterDataResponse(IDictionary response)
	{
		switch (int.Parse(response["0"].ToString()))
		{
			case 73:
				BaseGameController.topController.showNotificationmsg(response["2"].ToString());
				break;
			case 74:
				OutGamePlayerController.SetMyMoney(long.Parse(response["5"].ToString()));
				BaseGameController.topController.showNotificationmsg(response["2"].ToString());
				break;
		}
	}
}
