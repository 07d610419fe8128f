using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The cards played on the table's centre: each play lies on the ones before it until a new round
/// clears them.
/// </summary>
public class CenterCardPlaying : MonoBehaviour
{
	List<GameObject> ListCardPlaying = new List<GameObject>();
	List<GameObject> LastCardPlay = new List<GameObject>();
	const float CardSpace = 40, MoveTime = 0.3f;

	/// <summary>
	/// Puts a play on the centre: the player's own hand cards when given, else new face-up cards
	/// coming from the player's seat.
	/// </summary>
	public void SetPlayingCard(string cards, List<GameObject> listCard, Vector3 fromPosition)
	{
		if (listCard == null)
		{
			listCard = new List<GameObject>();
			foreach (string code in cards.Split(new[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries))
			{
				listCard.Add(OnhandCardController.CreateCard(int.Parse(code), fromPosition, transform));
			}
		}
		for (int i = 0; i < listCard.Count; i++)
		{
			listCard[i].transform.SetParent(transform);
			TweenPosition.Begin(listCard[i], MoveTime, new Vector3((i - (listCard.Count - 1) / 2f) * CardSpace, 0, 0));
		}
		ListCardPlaying.AddRange(listCard);
		LastCardPlay = listCard;
	}

	/// <summary>Clears the centre but for the last play.</summary>
	public void RemoveCardTLMN()
	{
		foreach (GameObject card in ListCardPlaying)
		{
			if (!LastCardPlay.Contains(card))
			{
				Destroy(card);
			}
		}
		ListCardPlaying = new List<GameObject>(LastCardPlay);
	}

	public void ResetCardPlay()
	{
		foreach (GameObject card in ListCardPlaying)
		{
			Destroy(card);
		}
		ListCardPlaying.Clear();
		LastCardPlay = new List<GameObject>();
	}
}
