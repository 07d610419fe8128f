using System.Collections.Generic;
using UnityEngine;

public class CenterCardPlaying : MonoBehaviour
{
	public void ResetCardPlay() { }
	public void SetPlayingCard(string cards, List<GameObject> listCard, Vector3 fromPosition) { }
	public void RemoveCardTLMN() { }
}
