using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CenterCardPlaying : MonoBehaviour
{
	public void ResetCardPlay() { }
	public void SetPlayingCard(string cards, List<GameObject> listCard, Vector3 fromPosition) { }
	public void RemoveCardTLMN() { }
}
