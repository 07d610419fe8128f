using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A countdown label: CounterToGameStart shows the seconds left on its Text, one less each second,
/// then calls myMultiDelegate. A new start replaces the running countdown.
/// </summary>
public class CounterLabel : MonoBehaviour
{
	public delegate void MultiDelegate();
	public MultiDelegate myMultiDelegate;
	public Text CounterTime;

	public void CounterToGameStart(int time)
	{
		StopAllCoroutines();
		StartCoroutine(CountDown(time));
	}

	IEnumerator CountDown(int time)
	{
		for (; time > 0; time--)
		{
			CounterTime.text = time.ToString();
			yield return new WaitForSeconds(1);
		}
		CounterTime.text = "0";
		if (myMultiDelegate != null)
		{
			myMultiDelegate();
		}
	}
}
