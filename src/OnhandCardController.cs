using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A hand of card objects (prefab/Card, named after their code 1..52). The local player's cards are
/// selected by a click, which raises them; opponents' hands are face down or, at the end, face up.
/// </summary>
public class OnhandCardController : MonoBehaviour
{
	/// <summary>True while a deal is flying in, so the hand count is not final yet.</summary>
	public static bool IsChiaBai;
	public List<GameObject> ListCard = new List<GameObject>();
	List<GameObject> ListCardSelect = new List<GameObject>();
	const float CardSpace = 40, SelectUp = 30, DealTime = 0.5f;

	/// <summary>A card object: face "Card/c&lt;code&gt;", or face down for code 0.</summary>
	public static GameObject CreateCard(int code, Vector3 position, Transform parent)
	{
		GameObject card = Instantiate(Resources.Load<GameObject>("prefab/Card"), position, Quaternion.identity);
		card.name = code.ToString();
		card.GetComponent<Image>().sprite = Resources.Load<Sprite>(code > 0 ? "Card/c" + code : "Card/card_default");
		card.transform.SetParent(parent);
		return card;
	}

	/// <summary>Tien Len order: rank 3 lowest ... king, ace, two highest, then by suit (hearts highest).</summary>
	static int CardOrder(int code)
	{
		int rank = code % 13;
		return (rank < 3 ? rank + 13 : rank) * 4 + (code - 1) / 13;
	}

	static int[] Codes(string cards)
	{
		return cards.Split(new[] { '#' }, System.StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).ToArray();
	}

	/// <summary>The local player's hand, dealt face up from the centre in the given order.</summary>
	public void DrawCard(GameObject centerCard, string cards)
	{
		ClearOnHandCard();
		foreach (int code in Codes(cards))
		{
			AddCard(code, centerCard.transform.position);
		}
		StartCoroutine(Deal());
	}

	/// <summary>A card of the local player's hand, selected by a click.</summary>
	void AddCard(int code, Vector3 position)
	{
		GameObject card = CreateCard(code, position, transform);
		card.GetComponent<Button>().onClick.AddListener(() => SelectCard(card));
		ListCard.Add(card);
	}

	IEnumerator Deal()
	{
		IsChiaBai = true;
		ArrangeCard(DealTime);
		yield return new WaitForSeconds(DealTime);
		IsChiaBai = false;
	}

	/// <summary>Face-down cards fly from the centre to the seat and go; the seat shows the count.</summary>
	public void DrawBlindCardTienLen(GameObject centerCard, int count)
	{
		for (int i = 0; i < count; i++)
		{
			GameObject card = CreateCard(0, centerCard.transform.position, transform);
			TweenPosition.Begin(card, DealTime, Vector3.zero);
			Destroy(card, DealTime);
		}
	}

	/// <summary>Another player's cards shown face up, not selectable.</summary>
	public void DrawCardEndGame(string cards, GameObject centerCard)
	{
		ClearOnHandCard();
		foreach (int code in Codes(cards))
		{
			ListCard.Add(CreateCard(code, centerCard.transform.position, transform));
		}
		ArrangeCard(DealTime);
	}

	void SelectCard(GameObject card)
	{
		if (ListCardSelect.Contains(card))
		{
			ListCardSelect.Remove(card);
		}
		else
		{
			ListCardSelect.Add(card);
		}
		ArrangeCard(0);
	}

	void ArrangeCard(float time)
	{
		for (int i = 0; i < ListCard.Count; i++)
		{
			TweenPosition.Begin(ListCard[i], time, new Vector3(i * CardSpace, ListCardSelect.Contains(ListCard[i]) ? SelectUp : 0, 0));
		}
	}

	/// <summary>The selected cards' codes, "#"-joined in hand order; empty when none.</summary>
	public string GetListCardSelect()
	{
		return string.Join("#", ListCard.Where(ListCardSelect.Contains).Select(c => c.name));
	}

	/// <summary>Takes the played cards out of the hand and hands them over (to the centre).</summary>
	public List<GameObject> GetListCardPlay(string cards)
	{
		List<GameObject> play = Codes(cards).Select(code => ListCard.Find(c => c.name == code.ToString())).Where(c => c != null).ToList();
		foreach (GameObject card in play)
		{
			ListCard.Remove(card);
			ListCardSelect.Remove(card);
			card.GetComponent<Button>().onClick.RemoveAllListeners();
		}
		ArrangeCard(0);
		return play;
	}

	public void RemoveCardOtherPlayer(string cards)
	{
		foreach (GameObject card in GetListCardPlay(cards))
		{
			Destroy(card);
		}
	}

	/// <summary>Selects exactly the suggested cards.</summary>
	public void ShowSuguestCard(string cards)
	{
		int[] codes = Codes(cards);
		ListCardSelect = ListCard.Where(c => codes.Contains(int.Parse(c.name))).ToList();
		ArrangeCard(0);
	}

	public void ClearOnHandCard()
	{
		foreach (GameObject card in ListCard)
		{
			Destroy(card);
		}
		ListCard.Clear();
		ListCardSelect.Clear();
	}

	public void DeSelectListCardSelect()
	{
		ListCardSelect.Clear();
		ArrangeCard(0);
	}

	public void ResortListCardPlayer()
	{
		ListCard = ListCard.OrderBy(c => CardOrder(int.Parse(c.name))).ToList();
		ArrangeCard(0);
	}

	/// <summary>Keeps the hand to the cards the server resent: extra cards go, missing ones are added.</summary>
	public void CheckTlmnCard(string[] cards)
	{
		foreach (GameObject card in ListCard.Where(c => !cards.Contains(c.name)).ToList())
		{
			ListCard.Remove(card);
			ListCardSelect.Remove(card);
			Destroy(card);
		}
		foreach (string code in cards.Where(code => !ListCard.Exists(c => c.name == code)))
		{
			AddCard(int.Parse(code), transform.position);
		}
		ArrangeCard(0);
	}
}
