using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CardMiniPokerComponent : MonoBehaviour
{
	public FinishChangeCard finishChangeCard;
	public int cardValue;
	public void ChangeCard(int cardValue) { }
	public void ShowFocusCard(string focusCards) { }
	public delegate void FinishChangeCard();
}
