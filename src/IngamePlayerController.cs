using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One seat at a card table: the player's panel (UserUI) with name, balance, owner and ready marks,
/// the turn indicator, the card count, the pass status, the finishing rank, the chat bubble and the
/// hand (OnHandCardView; FullCards is the admin view of another player's cards).
/// </summary>
public class IngamePlayerController : MonoBehaviour
{
	public GameObject UserUI;
	public GameObject OnHandCardView;
	public GameObject FullCards;
	[SerializeField]
	Text txtName, txtMoney, txtNumberCard, txtStatus, txtRank, txtChat;
	[SerializeField]
	GameObject OwnerIcon, ReadyIcon, Thinking;

	public void UpdateData(UserModel user)
	{
		txtName.text = user.UserName;
		UpdatePlayerMoney(user);
		OwnerIcon.SetActive(user.Owner);
		UserReady(user.Ready && !user.Owner);
	}

	/// <summary>Clears what a round left on the seat: marks, counts, bubbles and cards.</summary>
	public void ResetUI()
	{
		PlayerThingking(false);
		ShowCardTlmn(false);
		RemoveBetStatus();
		txtRank.gameObject.SetActive(false);
		txtChat.gameObject.SetActive(false);
		OnHandCardView.GetComponent<OnhandCardController>().ClearOnHandCard();
		FullCards.GetComponent<OnhandCardController>().ClearOnHandCard();
	}

	public void UserReady(bool ready)
	{
		ReadyIcon.SetActive(ready);
	}

	/// <summary>A chat bubble (or end-of-round note) for 3 seconds; an empty text shows none.</summary>
	public void PlayerChat(string msg)
	{
		StopAllCoroutines();
		txtChat.text = msg;
		txtChat.gameObject.SetActive(msg.Length > 0);
		StartCoroutine(HideChat());
	}

	IEnumerator HideChat()
	{
		yield return new WaitForSeconds(3f);
		txtChat.gameObject.SetActive(false);
	}

	public void UpdatePlayerMoney(UserModel user)
	{
		txtMoney.text = MPHelper.FormatGameMoney(user.Money);
	}

	public void PlayerThingking(bool thinking)
	{
		Thinking.SetActive(thinking);
	}

	public void SetNumberCardOnhand(int count)
	{
		txtNumberCard.text = count.ToString();
		ShowCardTlmn(true);
	}

	public void ShowCardTlmn(bool show)
	{
		txtNumberCard.gameObject.SetActive(show);
	}

	/// <summary>Status 5: the player passed this round.</summary>
	public void UpdateBetStatus(int status)
	{
		txtStatus.text = status == 5 ? "Bỏ lượt" : string.Empty;
		txtStatus.gameObject.SetActive(true);
	}

	public void RemoveBetStatus()
	{
		txtStatus.gameObject.SetActive(false);
	}

	/// <summary>1..4 the finishing place; 100 a perfect win, 101 a loss to one.</summary>
	public void TLMNEndRank(int rank)
	{
		txtRank.text = rank == 100 ? "Tới trắng" : rank == 101 ? "Thua trắng" : new[] { "Nhất", "Nhì", "Ba", "Bét" }[rank - 1];
		txtRank.gameObject.SetActive(true);
	}

	/// <summary>The amount won (+) or lost (-), rising from the seat (prefab/money_text) for 4 seconds.</summary>
	public void ShowMoney(long money)
	{
		GameObject moneyText = Instantiate(Resources.Load<GameObject>("prefab/money_text"), transform.position, Quaternion.identity);
		moneyText.name = "money_text";
		moneyText.transform.SetParent(transform);
		moneyText.GetComponent<NumberController>().Init(money);
		Destroy(moneyText, 4);
	}

	/// <summary>The round's outcome for games other than Tien Len: won or lost.</summary>
	public void EndgameStatus(long money)
	{
		txtStatus.text = money >= 0 ? "Thắng" : "Thua";
		txtStatus.gameObject.SetActive(true);
	}
}
