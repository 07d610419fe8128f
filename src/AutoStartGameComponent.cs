using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start countdown (UI/CounterTime): its CounterLabel counts the seconds down, and at zero the
/// table's owner starts the match. Also shows the wait for the next match.
/// </summary>
public class AutoStartGameComponent : MonoBehaviour
{
	[SerializeField]
	Text txtTime;
	[SerializeField]
	CounterLabel counter;

	public void ShowCouterTime<T>(int time, bool show, BaseGamePlayController<T> controller) where T : IngamePlayerController
	{
		gameObject.SetActive(show);
		if (show)
		{
			counter.myMultiDelegate = () => TimeUp(controller);
			counter.CounterToGameStart(time);
		}
	}

	void TimeUp<T>(BaseGamePlayController<T> controller) where T : IngamePlayerController
	{
		gameObject.SetActive(false);
		if (!controller._MatchManager.IsPlaying && controller._MatchManager.OwnerID == BaseGameController.myPlayer.Uid)
		{
			controller.StartAction();
		}
	}

	public void ShowWaittingText()
	{
		counter.StopAllCoroutines();
		gameObject.SetActive(true);
		txtTime.text = "Chờ ván tiếp theo...";
	}
}
