/*
 * A menu of mini-game buttons plus a countdown for the current Tài Xỉu round. Start dims the
 * buttons whose game id is inactive in appConfig's listMiniGame and requests the round details.
 * PasterDataTimeTaiXiu and SetCounterTime store time and status in _txMatchDetail and queue the
 * countdown UI on the main thread. When the countdown's delegate calls finishCounterTime, a
 * coroutine waits two seconds and requests the details again, so the timer keeps refreshing while
 * this object is active.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

[SelectionBase]
public class TaiXiuMatchDetail
{
	/// <summary>
	/// Status 1 colours the countdown yellow, status 2 green, and any other value red.
	/// </summary>
	public int matchStatus = 0;
	public int timeRemain = 0;
}

public class MinigameComponent : MonoBehaviour {
	[SerializeField] Button BtnGameTaiXiu;
	[SerializeField] Button BtnGameMiniPoker;
	[SerializeField] Button BtnGameBanCa;
	[SerializeField] Button BtnGameCaoThap;
	[SerializeField] Button BtnVongQuay;

	[SerializeField] GameObject TimeTaiXiu;

	[SerializeField] TaiXiuMatchDetail _txMatchDetail;

	private bool checkMiniGame(int gameId)
	{
		List<MiniGameObject> listMiniGame = BaseGameController.appConfig.gameConFig.listMiniGame;
		// The first entry with a matching IdGame decides. An id that is not listed counts as
		// inactive.
		for(int i=0;i<listMiniGame.Count;i++)
		{
			if(gameId == listMiniGame[i].IdGame)
			{
				return listMiniGame[i].active;
			}
		}
		return false;
	}

	private MiniGameObject GetMiniGameSelect(int gameId)
	{
		List<MiniGameObject> listMiniGame = BaseGameController.appConfig.gameConFig.listMiniGame;
		for(int i=0;i<listMiniGame.Count;i++)
		{
			if(gameId == listMiniGame[i].IdGame)
			{
				return listMiniGame[i];
			}
		}
		return null;
	}

	void Start()
	{
		// With an empty list no button is dimmed, yet MiniGameAction rejects every game because
		// checkMiniGame finds no match.
		if(BaseGameController.appConfig.gameConFig.listMiniGame != null 
			&& BaseGameController.appConfig.gameConFig.listMiniGame.Count > 0)
		{
			if(!checkMiniGame(18))
			{
				// Dimming only changes CanvasGroup alpha, and each button needs a CanvasGroup. The
				// button stays clickable, and MiniGameAction repeats the check.
				BtnGameTaiXiu.GetComponent<CanvasGroup>().alpha = 0.5f;
			}

			if(!checkMiniGame(25))
			{
				BtnVongQuay.GetComponent<CanvasGroup>().alpha = 0.5f;
			}

			if(!checkMiniGame(19))
			{
				BtnGameMiniPoker.GetComponent<CanvasGroup>().alpha = 0.5f;
			}

			if(!checkMiniGame(26))
			{
				BtnGameBanCa.GetComponent<CanvasGroup>().alpha = 0.5f;
			}

			if(!checkMiniGame(20))
			{
				BtnGameCaoThap.GetComponent<CanvasGroup>().alpha = 0.5f;
			}
		}

		// The counter stays hidden until the first detail reply shows it.
		TimeTaiXiu.SetActive(false);
		UDPConnection.getInstance().sendRequest(RequestDataModel.TaiXiuGetDetail());

		TimeTaiXiu.GetComponent<CounterLabel>().myMultiDelegate += finishCounterTime;
	}

	IEnumerator getTaixiuMatchDetail()
	{
		// Waits two seconds before asking for the next round's details.
		yield return new WaitForSeconds(2);
		UDPConnection.getInstance().sendRequest(RequestDataModel.TaiXiuGetDetail());
	}

	#region Main method

	void finishCounterTime()
	{
		MPHelper.DebugLog("finishCounterTime");
		// Unity cannot start a coroutine on an inactive GameObject, so polling pauses while the
		// menu is hidden.
		if(gameObject.activeSelf)
		{
			StartCoroutine(getTaixiuMatchDetail());
		}
	}

	public void MiniGameAction(int action)
	{
		// Every case first rejects a game that is inactive in the config. Cases 2 and 4 do nothing
		// further after that check.
		switch (action) {
		case 1: //tai xiu
			if(!checkMiniGame(18))
			{
				BaseGameController.topController.showNotificationmsg("Game đang được phát triển");
				return;
			}
				
			if(BaseGameController.topController != null) 
				BaseGameController.topController.TaiXiuAction();
			break;
		case 2:  //mini poker
			if(!checkMiniGame(19))
			{
				BaseGameController.topController.showNotificationmsg("Game đang được phát triển");
				return;
			}
			break;
		case 4: //cao thap
			if(!checkMiniGame(20))
			{
				BaseGameController.topController.showNotificationmsg("Game đang được phát triển");
				return;
			}
			break;
		case 5: //vong quay
			if(!checkMiniGame(25))
			{
				BaseGameController.topController.showNotificationmsg("Game đang được phát triển");
				return;
			}

			// The wheel is blocked during a game. Otherwise the free-chip screen opens through
			// OutGameAction.
			if(BaseGameController.appConfig.InGame )
			{
				BaseGameController.topController.showNotificationmsg("Bạn đang chơi game, vui lòng ra màn hình home để sử dụng tính năng này.");
				return;
			}
			BaseGameController.topController.OutGameAction((int)GameTagAction.TagFreeChip);
			break;
		case 3: //ban ca
			if(!checkMiniGame(26))
			{
				BaseGameController.topController.showNotificationmsg("Game đang được phát triển");
				return;
			}

			// Ban ca opens the configured GameUrl with Application.OpenURL instead of an in-app
			// screen.
			MiniGameObject miniGameSelect = GetMiniGameSelect(26);
			if(miniGameSelect != null)
			{
				UnityEngine.Application.OpenURL(miniGameSelect.GameUrl);
			}
			break;
		default:
			
			break;
		}
	}
	#endregion

	#region Method Drag
	public void OnDragButtonMiniGame(Button _btn)
	{
		// Disabling the Button while dragging stops onClick from firing. EndDragButtonMiniGame
		// turns it back on.
		_btn.enabled = false;
	}

	public void EndDragButtonMiniGame(Button _btn)
	{
		_btn.enabled = true;
	}
	#endregion

	#region TAILXIU
	public void SetCounterTime(int _time, int matchStatus)
	{
		if(_txMatchDetail == null)
		{
			_txMatchDetail = new TaiXiuMatchDetail();
		}

		// The values are stored at once, and the queued closure reads _txMatchDetail later. Two
		// calls before it runs therefore both use the newer values.
		_txMatchDetail.timeRemain = _time;
		_txMatchDetail.matchStatus = matchStatus;
		UnityMainThreadDispatcher.Instance().Enqueue(() => { 
			this.TimeTaiXiu.SetActive(true);
			if (_txMatchDetail.matchStatus == 1)
			{
				TimeTaiXiu.GetComponent<CounterLabel>().CounterTime.color = Color.yellow;
			}
			else if (_txMatchDetail.matchStatus == 2)
			{
				TimeTaiXiu.GetComponent<CounterLabel>().CounterTime.color = Color.green;
			}
			else {
				TimeTaiXiu.GetComponent<CounterLabel>().CounterTime.color = Color.red;
			}
			if (this.TimeTaiXiu != null)
				this.TimeTaiXiu.GetComponent<CounterLabel>().CounterToGameStart(_txMatchDetail.timeRemain);	
		});
	}
	#endregion
	public void PasterDataTimeTaiXiu(IDictionary respone)
	{
		if(_txMatchDetail == null)
		{
			_txMatchDetail = new TaiXiuMatchDetail();
		}

		// Key b holds the seconds remaining and key a holds the status. Both are required.
		_txMatchDetail.timeRemain = short.Parse(respone ["b"].ToString());
		_txMatchDetail.matchStatus = short.Parse(respone ["a"].ToString());
		UnityMainThreadDispatcher.Instance().Enqueue(() => 
			{ 
				TimeTaiXiu.SetActive(true);
				if (_txMatchDetail.matchStatus == 1)
				{
					TimeTaiXiu.GetComponent<CounterLabel>().CounterTime.color = Color.yellow;
				}
				else if (_txMatchDetail.matchStatus == 2)
				{
					TimeTaiXiu.GetComponent<CounterLabel>().CounterTime.color = Color.green;
				}
				else {
					TimeTaiXiu.GetComponent<CounterLabel>().CounterTime.color = Color.red;
				}
				// Unlike SetCounterTime, this also requires the menu to be active before
				// restarting the countdown.
				if (this.TimeTaiXiu != null && this.gameObject.activeSelf)
					this.TimeTaiXiu.GetComponent<CounterLabel>().CounterToGameStart(_txMatchDetail.timeRemain);
				
			});

	}
}
