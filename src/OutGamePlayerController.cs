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

	/// <summary>Mini Poker's balance update, shown the same way.</summary>
	public void UpdatePlayerMoney2(UserModel user)
	{
		UpdatePlayerMoney(user);
	}
}
