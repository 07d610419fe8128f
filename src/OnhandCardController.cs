using System.Collections.Generic;
using UnityEngine;

public class OnhandCardController : MonoBehaviour
{
	public static bool IsChiaBai;
	public List<GameObject> ListCard;
	public void DrawCard(GameObject centerCard, string cards) { }
	public void DrawBlindCardTienLen(GameObject centerCard, int count) { }
	public void DrawCardEndGame(string cards, GameObject centerCard) { }
	public string GetListCardSelect() { return default; }
	public List<GameObject> GetListCardPlay(string cards) { return default; }
	public void RemoveCardOtherPlayer(string cards) { }
	public void ShowSuguestCard(string cards) { }
	public void ClearOnHandCard() { }
	public void DeSelectListCardSelect() { }
	public void ResortListCardPlayer() { }
	public void CheckTlmnCard(string[] cards) { }
}
