using UnityEngine;

public class OutGamePlayerController : MonoBehaviour
{
	public void LoadPlayerData(UserModel user) { }
	public void UpdatePlayerMoney(UserModel user) { }
	public void UpdatePlayerMoney2(UserModel user) { }
}
