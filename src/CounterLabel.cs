using UnityEngine;
using UnityEngine.UI;

public class CounterLabel : MonoBehaviour
{
	public MultiDelegate myMultiDelegate;
	public Text CounterTime;
	public void CounterToGameStart(int time) { }
	public delegate void MultiDelegate();
}
