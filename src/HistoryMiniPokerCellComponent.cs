using UnityEngine;
using UnityEngine.UI;

/// <summary>A spin-history row: time, bet, win and the five cards of the "#"-separated card string.</summary>
public class HistoryMiniPokerCellComponent : MonoBehaviour
{
	[SerializeField] Text TxtTime;
	[SerializeField] Text TxtBet;
	[SerializeField] Text TxtWinMoney;
	[SerializeField] Image[] Cards;

	public void SetHistoryData(HistoryMiniPokerModel data)
	{
		TxtTime.text = data.time;
		TxtBet.text = MPHelper.FormatGameMoney(data.betMoney);
		TxtWinMoney.text = MPHelper.FormatGameMoney(data.winMoney);
		string[] codes = data.card.Split('#');
		for (int i = 0; i < Cards.Length; i++)
			Cards[i].sprite = Resources.Load("Card/c" + codes[i], typeof(Sprite)) as Sprite;
	}
}
