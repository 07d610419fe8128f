using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CoinAnim : MonoBehaviour
{
	public GameObject from;
	public GameObject to;
	public void StartInit(float uiScale) { }
	public void ShowCoins_2_() { }
}
