using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One Mini Poker card: its face (sprite "Card/c&lt;code&gt;") and its mark (the card's Toggle, which the
/// controller turns off when a spin starts).
/// </summary>
public class CardMiniPokerComponent : MonoBehaviour
{
	public FinishChangeCard finishChangeCard;
	public int cardValue;
	public delegate void FinishChangeCard();

	public void ChangeCard(int cardValue)
	{
		this.cardValue = cardValue;
		GetComponent<Image>().sprite = Resources.Load("Card/c" + cardValue, typeof(Sprite)) as Sprite;
		if (finishChangeCard != null)
			finishChangeCard();
	}

	/// <summary>Marks the card when its code is one of the "#"-separated focus codes.</summary>
	public void ShowFocusCard(string focusCards)
	{
		GetComponent<Toggle>().isOn = Array.IndexOf(focusCards.Split('#'), cardValue.ToString()) >= 0;
	}
}
