using UnityEngine;

public class CardMiniPokerComponent : MonoBehaviour
{
	public FinishChangeCard finishChangeCard;
	public int cardValue;
	public void ChangeCard(int cardValue) { }
	public void ShowFocusCard(string focusCards) { }
	public delegate void FinishChangeCard();
}
