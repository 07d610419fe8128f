using UnityEngine;

public class IngamePlayerController : MonoBehaviour
{
	public GameObject UserUI;
	public GameObject OnHandCardView;
	public GameObject FullCards;
	public void UpdateData(UserModel user) { }
	public void ResetUI() { }
	public void UserReady(bool ready) { }
	public void PlayerChat(string msg) { }
	public void UpdatePlayerMoney(UserModel user) { }
	public void PlayerThingking(bool thinking) { }
	public void SetNumberCardOnhand(int count) { }
	public void ShowCardTlmn(bool show) { }
	public void UpdateBetStatus(int status) { }
	public void RemoveBetStatus() { }
	public void TLMNEndRank(int rank) { }
	public void ShowMoney(long money) { }
	public void EndgameStatus(long money) { }
}
