using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start countdown (UI/CounterTime): counts the seconds down, and at zero the table's owner starts
/// the match. Also shows the wait for the next match.
/// </summary>
public class AutoStartGameComponent : MonoBehaviour
{
	[SerializeField]
	Text txtTime;

	public void ShowCouterTime<T>(int time, bool show, BaseGamePlayController<T> controller) where T : IngamePlayerController
	{
		gameObject.SetActive(show);
		if (show)
		{
			StopAllCoroutines();
			StartCoroutine(CountDown(time, controller));
		}
	}

	IEnumerator CountDown<T>(int time, BaseGamePlayController<T> controller) where T : IngamePlayerController
	{
		for (; time > 0; time--)
		{
			txtTime.text = time.ToString();
			yield return new WaitForSeconds(1f);
		}
		gameObject.SetActive(false);
		if (!controller._MatchManager.IsPlaying && controller._MatchManager.OwnerID == BaseGameController.myPlayer.Uid)
		{
			controller.StartAction();
		}
	}

	public void ShowWaittingText()
	{
		StopAllCoroutines();
		gameObject.SetActive(true);
		txtTime.text = "Chờ ván tiếp theo...";
	}
}
