using UnityEngine;

public class CoinAnim : MonoBehaviour
{
	public GameObject from;
	public GameObject to;
	public void StartInit(float uiScale) { }
	public void ShowCoins_2_() { }
}
