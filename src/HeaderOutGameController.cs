using UnityEngine;
using UnityEngine.UI;

/// <summary>The header outside the tables (tag "HeaderOutGame"): the unread-message badge.</summary>
public class HeaderOutGameController : MonoBehaviour
{
	public GameObject badgeUnread;
	public Text txtUnread;

	public void updateUnReadMsg()
	{
		int unread = BaseGameController.myPlayer.UnreadMsg;
		badgeUnread.SetActive(unread > 0);
		txtUnread.text = unread.ToString();
	}
}
