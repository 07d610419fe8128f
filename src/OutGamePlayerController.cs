using UnityEngine;
using UnityEngine.UI;

/// <summary>The player's panel outside the tables: name and balance.</summary>
public class OutGamePlayerController : MonoBehaviour
{
	public Text txtName;
	public Text txtMoney;

	public void LoadPlayerData(UserModel user)
	{
		txtName.text = user.UserName;
		UpdatePlayerMoney(user);
	}

	public void UpdatePlayerMoney(UserModel user)
	{
		txtMoney.text = MPHelper.FormatGameMoney(user.Money);
	}

	/// <summary>The player's new balance from a reply, shown on the current screen's panel.</summary>
	public static void SetMyMoney(long money)
	{
		BaseGameController.myPlayer.Money = money;
		if (BaseGameController.topController.PlayerUI != null)
		{
			BaseGameController.topController.PlayerUI.GetComponent<OutGamePlayerController>().UpdatePlayerMoney(BaseGameController.myPlayer);
		}
	}

	/// <summary>Mini Poker's balance update, shown the same way.</summary>
	public void UpdatePlayerMoney2(UserModel user)
	{
		UpdatePlayerMoney(user);
	}
}
