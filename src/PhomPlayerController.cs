using UnityEngine;

/// <summary>A phom seat: the Tien Len seat plus the rows of cards a phom round lays down by it.</summary>
public class PhomPlayerController : IngamePlayerController
{
	[SerializeField]
	OnhandCardController[] PhomCards;

	public void ResetPhomPlayer()
	{
		foreach (OnhandCardController cards in PhomCards)
		{
			cards.ClearOnHandCard();
		}
	}
}
