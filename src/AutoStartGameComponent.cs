using UnityEngine;

public class AutoStartGameComponent : MonoBehaviour
{
	public void ShowCouterTime<T>(int time, bool show, BaseGamePlayController<T> controller) where T : IngamePlayerController { }
	public void ShowWaittingText() { }
}
