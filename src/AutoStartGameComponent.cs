using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class AutoStartGameComponent : MonoBehaviour
{
	public void ShowCouterTime<T>(int time, bool show, BaseGamePlayController<T> controller) where T : IngamePlayerController { }
	public void ShowWaittingText() { }
}
