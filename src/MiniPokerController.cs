/*
 * Runs a five-card mini poker screen. On start it shows a loading message and requests the price
 * list. Server replies reach pasterDataResponse, which parses list and spin data on a worker task
 * and queues UI work back to the main thread through UnityMainThreadDispatcher. A spin result
 * starts staggered card-flip coroutines, and the fifth card's finishChangeCard event calls
 * finishSpin, which applies the server balance, highlights the winning prize row and may schedule
 * the next auto spin. The shared isSpinning flag blocks a second spin, and leaving the screen,
 * while a request is pending or cards are animating. A test mode repeats spins a typed number of
 * times with a typed delay, setting card faces without animation.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System;
using BeardedManStudios.Threading;
using UnityEngine.UI;

/// <summary>
/// Card5's reveal comes last, at 5 seconds against 1 to 4 for the others, so its completion event
/// marks the end of a whole spin.
/// </summary>
public class MiniPokerController : BaseGameController {

	[SerializeField]private GameObject Card1;
	[SerializeField]private GameObject Card2;
	[SerializeField]private GameObject Card3;
	[SerializeField]private GameObject Card4;
	[SerializeField]private GameObject Card5;
	[SerializeField]private Toggle autoSpin;
	/// <summary>
	/// Filled from the command 13 reply; it holds the prize rows, the bet list and the help URL.
	/// </summary>
	[SerializeField]private MiniPokerModel _minipokerModel;
	[SerializeField]private GameObject listPriceUI;
	[SerializeField]private GameObject priceCell;
	[SerializeField]private GameObject[] listBetUI;
	[SerializeField]private ChipController _chipController;
	[SerializeField]private Text _huvang;
	[SerializeField]private GameObject winAnimation;
	[SerializeField]private GameObject winText;
	/// <summary>
	/// Holds the latest spin result; finishSpin and showFocusCard read its money, winMoney, idPrice
	/// and forcusCard.
	/// </summary>
	[SerializeField]private MiniPokerSpinModel _minipokerSpinModel;
	[SerializeField]private GameObject popupTop;
	/// <summary>
	/// Rebuilt by loadUIMiniPoker and scanned by finishSpin for the row whose idPrice matches the
	/// spin result.
	/// </summary>
	private List<GameObject> listCellPriceObj = new List<GameObject>();
	/// <summary>
	/// The prize row highlighted after the last spin; its highlight is switched off when the next
	/// spin starts.
	/// </summary>
	private GameObject _cellTemd;
	[SerializeField]private GameObject _nohuAnimation;
	[SerializeField]private GameObject ChipsBet;
	private bool isAutoSpin;
	private bool isSpinning;
	/// <summary>
	/// True from sending a spin until any reply arrives; showProgressLoadingSenData checks it after
	/// 0.15 s, so the loading message appears only for slow replies.
	/// </summary>
	private bool sendData;
	//test spin
	[SerializeField]private InputField txtNumber;
	[SerializeField]private InputField txtDelay;
	/// <summary>
	/// Test spins still to run; StopSpintestAction sets it to -1.
	/// </summary>
	private int numberCouter;
	/// <summary>
	/// Seconds to wait before the next test spin; it is 0 for the first round.
	/// </summary>
	private float delayCounter;
	private bool testSpin;
	private Coroutine testSpinRoutine;

	protected override void Start()
	{
		base.Start();
		// Subscribed before any spin can start, because outside test mode this event is the only
		// path into finishSpin.
		Card5.GetComponent<CardMiniPokerComponent>().finishChangeCard += finishSpin;
		autoSpin.isOn = isAutoSpin;
		showProgressLoading ("Đang tải dữ liệu...");
		StartCoroutine(WaitForHttpRequest(RequestDataModel.GetListMiniPokerPrice()));
		if (_chipController != null) {
			// Picking a chip calls selectChip, which requests the jackpot for that bet.
			_chipController.selectChipDelegate += selectChip;
		}
	}

	// Update is called once per frame
	protected override void Update () {
		base.Update ();
	}

	public override void pasterDataResponse (System.Collections.IDictionary response)
	{
		base.pasterDataResponse (response);
		// Key "0" holds the command and key "9" the reply type; a reply without a type stops after
		// the base handling.
		string command = response ["0"].ToString ();
		// Any reply clears this, so a pending delayed loading message is not shown.
		sendData = false;
		if (response ["9"] == null)
			return;
		int type = Convert.ToInt32 ( response ["9"].ToString ());
		// Type 0 and type 2 replies end here without being dispatched by command (a refused spin
		// only frees the spin button and back again); type 2 also opens the money popup.
		if (type == 0 || type == 2) {
			if (short.Parse (command) == 15)
				isSpinning = false;
			if (type == 2) {
				MoneyPopupAction ();
			}
			return;
		}
        
        switch (short.Parse (command)) {
		case 13:
			// Parsing runs off the main thread, and the UI rebuild is queued back to it because
			// Unity objects may only be touched on the main thread.
			Task.Run (() => {
				if (_minipokerModel == null)
					_minipokerModel = new MiniPokerModel();
				_minipokerModel.PasterData(response);
				UnityMainThreadDispatcher.Instance().Enqueue(() => {
					loadUIMiniPoker ();
				});
			}, 0);
			break;
            case 14:
                // Key "5" carries the jackpot amount, which is formatted into the _huvang label.
                if (response["5"] != null){
                    UnityMainThreadDispatcher.Instance().Enqueue(() => {
                        _huvang.text = MPHelper.FormatGameMoney(double.Parse(response["5"].ToString()));
                    });
                }
                break;
		case 15:
			Task.Run (() => {
				if (_minipokerSpinModel == null)
					_minipokerSpinModel = new MiniPokerSpinModel();
				_minipokerSpinModel.PasterDataRespone(response);
				UnityMainThreadDispatcher.Instance().Enqueue(() => {
					showDetailSpin();
				});
			}, 0);
			break;
		// Leaderboard replies go to the popup's controller only while the popup is open; otherwise
		// they are dropped.
		case 16:
		case 23:
		case 93:
			if (popupTop != null && popupTop.activeSelf) {
				var Dialog = popupTop.GetComponent<CanvasManager> ().Dialog;
				Dialog.GetComponent <TopMiniPokerController> ().pasterDataResponse (response);
			}
			break;
		}
	}

	/// <summary>
	/// The toggle is unchecked and the back sprite is shown at 0.2 s; ChangeCard runs at delay
	/// seconds in total. For Card3, with a delay of 3, the back appears at 0.2 s and the face at
	/// 3.0 s.
	/// </summary>
	IEnumerator spinCard(GameObject card, float delay, string cardValue)
	{
		card.GetComponent<Toggle> ().isOn = false;
		yield return new WaitForSeconds(0.2f);
		var cardImage = Resources.Load ("Card/card_default", typeof(Sprite)) as Sprite;
		card.GetComponent<Image>().sprite = cardImage;
		yield return new WaitForSeconds(delay-0.2f);
        card.GetComponent<CardMiniPokerComponent>().ChangeCard (short.Parse (cardValue));
    }

    /// <summary>
    /// Used only in test mode: it loads the face sprite "Card/c" plus the value at once and stores
    /// the value, with no flip or wait.
    /// </summary>
    IEnumerator spinCard2(GameObject card, float delay, string cardValue)
    {
		var cardImage = Resources.Load ("Card/c" + cardValue, typeof(Sprite)) as Sprite;
        card.GetComponent<Image>().sprite = cardImage;
        card.GetComponent<CardMiniPokerComponent>().cardValue = short.Parse(cardValue);
        yield return true;
    }

	IEnumerator showProgressLoadingSenData()
	{
		yield return new WaitForSeconds (0.15f);
		if (sendData) {
			showProgressLoading ("Loading...");
		}
	}
	//action goi su kien
	public void StartSpinAction()
    {
		// Ignored while a request is pending or cards are animating.
		if (isSpinning) 
			return;
		StopCoroutine (playerAutoSpin ());
		winAnimation.SetActive (false);
		winText.SetActive (false);
		sendData = true;
		StartCoroutine (showProgressLoadingSenData());
		if (_cellTemd != null)
			_cellTemd.GetComponent<MiniPokerPriceComponent> ().bgImage.SetActive (false);
		// A spin is sent only when the current chip carries a MiniPokerChipcomonent, whose
		// betModel.idBet chooses the stake.
		GameObject _currentChip = ChipController.CurrentChipObject;
		if (_currentChip.GetComponent<MiniPokerChipcomonent> () != null) {
			MPHelper.DebugLog ("selectchip: " + _currentChip.GetComponent<MiniPokerChipcomonent> ().betModel.idBet);
			// Set before sending, so a second tap before the reply is ignored.
			isSpinning = true;
			UDPConnection.getInstance ().sendRequest (RequestDataModel.SpinMinipoker (_currentChip.GetComponent<MiniPokerChipcomonent> ().betModel.idBet));
		}
    }

	private void finishSpin()
	{
		MPHelper.DebugLog ("finishSpin");
		isSpinning = false;
		if (autoSpin.isOn) {
			StartCoroutine (playerAutoSpin ());
		}
		// Ends the spin sound and makes the bet chips clickable again after showDetailSpin blocked
		// them.
		gameObject.GetComponent<AudioSource> ().enabled = false;
		ChipsBet.GetComponent<CanvasGroup> ().blocksRaycasts = true;
		selectChip ();
		StartCoroutine (hideWinAnimation());
		StartCoroutine (showFocusCard());
		// The server's balance replaces the stake deducted locally in showDetailSpin.
		myPlayer.Money = (long)_minipokerSpinModel.money;
		PlayerUI.GetComponent<OutGamePlayerController> ().UpdatePlayerMoney2 (myPlayer);
		winText.GetComponent<Text> ().text = "+ " + MPHelper.FormatGameMoney(_minipokerSpinModel.winMoney);
		// A positive idPrice gets the win effect with the "+ amount" text; otherwise that text is
		// replaced by a fixed message.
		if (_minipokerSpinModel.idPrice > 0) {
			winAnimation.SetActive (true);
			winText.SetActive (true);
		} else {
			winText.SetActive (true);
			winText.GetComponent<Text> ().text = "Chúc bạn may mắn lần sau";
		}
		if (_cellTemd != null)
			_cellTemd = null;
		// If several rows match, the last one is kept; if none matches the spin's idPrice, no row
		// is highlighted.
		for(int i=0; i<listCellPriceObj.Count; i++)
		{
			var priceComponent = listCellPriceObj[i].GetComponent<MiniPokerPriceComponent> ();
			if (priceComponent.priceModel.idPrice == _minipokerSpinModel.idPrice) {
				_cellTemd = listCellPriceObj [i];
			}
		}
		if (_cellTemd != null)
			_cellTemd.GetComponent<MiniPokerPriceComponent> ().bgImage.SetActive (true);
        // An idPrice of 1 also spawns a copy of _nohuAnimation at its position, destroyed after 5
        // seconds.
        if (_minipokerSpinModel.idPrice == 1) {
            var clonePrefab = Instantiate(_nohuAnimation, _nohuAnimation.transform.position, Quaternion.identity);
            clonePrefab.SetActive(true);
            clonePrefab.transform.localScale = new Vector3(1, 1, 1);
            Destroy(clonePrefab, 5.0f);
        }
	}

	IEnumerator showFocusCard()
	{
		yield return new WaitForSeconds(0.1f);
		// Each card gets the same forcusCard value and decides for itself whether to show focus.
		Card1.GetComponent<CardMiniPokerComponent>().ShowFocusCard (_minipokerSpinModel.forcusCard );
		Card2.GetComponent<CardMiniPokerComponent>().ShowFocusCard (_minipokerSpinModel.forcusCard );
        Card3.GetComponent<CardMiniPokerComponent>().ShowFocusCard (_minipokerSpinModel.forcusCard );
        Card4.GetComponent<CardMiniPokerComponent>().ShowFocusCard (_minipokerSpinModel.forcusCard );
        Card5.GetComponent<CardMiniPokerComponent>().ShowFocusCard (_minipokerSpinModel.forcusCard );
    }
	IEnumerator hideWinAnimation()
	{
		yield return new WaitForSeconds(5f);
		winAnimation.SetActive (false);
	}

	/// <summary>
	/// The toggle is checked again after the 5-second wait, so turning it off during the wait
	/// cancels the spin.
	/// </summary>
	IEnumerator playerAutoSpin()
	{
		yield return new WaitForSeconds(5f);
		if (autoSpin.isOn) {
			StartSpinAction ();
		}
	}

	public void AutoSpinAction()
	{
		isAutoSpin = autoSpin.isOn;
		if (!isAutoSpin) {
			StopCoroutine (playerAutoSpin ());
		}
    }

	private void loadUIMiniPoker()
	{
		// Destroy takes effect at the end of the frame, so old cells are still children while this
		// loop runs; listCellPriceObj is cleared so it holds only the new cells.
		foreach (Transform child in listPriceUI.transform) {
			Destroy (child.gameObject);
		}
		listCellPriceObj.Clear ();
		// One cell is built per price model, in the model's order.
		for (int i = 0; i < _minipokerModel.listPriceModel.Count; i++) {
			GameObject cell = Instantiate (priceCell);
			cell.transform.SetParent (listPriceUI.transform);
			// The scale is reset after reparenting, because SetParent keeps the world scale and
			// the cell could otherwise come out resized.
			cell.transform.localScale = new Vector3 (1, 1, 1);
			cell.GetComponent<MiniPokerPriceComponent> ().setData (_minipokerModel.listPriceModel [i]);
			listCellPriceObj.Add (cell);
		}
		for (int i = 0; i < listBetUI.Length; i++) {
			var moneyChip = listBetUI [i];
			// Bet slots beyond the server's list are hidden: with 6 slots and 4 bets, slots 4 and
			// 5 are switched off.
			if (i >= _minipokerModel.listBetModel.Count) {
				moneyChip.SetActive (false);
			} else {
				moneyChip.GetComponent<MiniPokerChipcomonent> ().setBetMoney (_minipokerModel.listBetModel [i]);
			}
		}
		// Requests the jackpot for whichever chip is current once the chips hold their bet data.
		selectChip ();
    }
    
	/// <summary>
	/// Requests the jackpot value for the current chip's bet id; chips without
	/// MiniPokerChipcomonent send nothing.
	/// </summary>
	private void selectChip()
	{
		GameObject _currentChip = ChipController.CurrentChipObject;
		if (_currentChip.GetComponent<MiniPokerChipcomonent> () != null) {
			MPHelper.DebugLog ("selectchip: " + _currentChip.GetComponent<MiniPokerChipcomonent> ().betModel.idBet);
			UDPConnection.getInstance ().sendRequest (RequestDataModel.GetHuVangMinipoker(_currentChip.GetComponent<MiniPokerChipcomonent> ().betModel.idBet));
		}
	}

	//spin action
	private void showDetailSpin()
	{
		string[] separator = new [] { "#" };
		// A card string with four "#" separators splits into five values, one per card; any other
		// count frees the spin button and shows nothing.
		string[] list_card = _minipokerSpinModel.card.Split(separator, System.StringSplitOptions.None);  
		if (list_card.Length != 5) {
			isSpinning = false;
			return;
		}
		// isSpinning is set when the spin is sent and again once a valid five-card result has
		// arrived, and finishSpin clears it; a malformed result clears it at once.
		isSpinning = true;
		GameObject _currentChip = ChipController.CurrentChipObject;
		// The stake is taken from the local balance only when the balance covers it; finishSpin
		// later overwrites it with the server's figure.
		if (_currentChip.GetComponent<MiniPokerChipcomonent> () != null && myPlayer.Money >= _currentChip.GetComponent<MiniPokerChipcomonent> ().betModel.moneyBet) {
			myPlayer.Money = myPlayer.Money - _currentChip.GetComponent<MiniPokerChipcomonent>().betModel.moneyBet;
			PlayerUI.GetComponent<OutGamePlayerController> ().UpdatePlayerMoney2 (myPlayer);
		}
		
		// Started with 3, the replies count down to 2, 1 and 0; the first two schedule another
		// round and the third does not, so three spins run.
		if (testSpin) {
			numberCouter--;
			StartCoroutine (spinCard2 (Card1, 1f, list_card [0]));
			StartCoroutine (spinCard2 (Card2, 1f, list_card [1]));
			StartCoroutine (spinCard2 (Card3, 1f, list_card [2]));
			StartCoroutine (spinCard2 (Card4, 1f, list_card [3]));
			StartCoroutine (spinCard2 (Card5, 1f, list_card [4]));
			if (numberCouter >= 0)
				txtNumber.text = numberCouter.ToString ();
			if (numberCouter > 0) {
				testSpinRoutine = StartCoroutine(startTestSpin ());
			}
			// spinCard2 never calls ChangeCard, so finishSpin is called directly here rather than
			// through Card5's event.
			finishSpin();
		} else {
			// Chips stay unclickable until finishSpin, so the bet cannot change mid-animation.
			ChipsBet.GetComponent<CanvasGroup> ().blocksRaycasts = false;
			if (appConfig.InGameSound) {
				gameObject.GetComponent<AudioSource> ().enabled = true;
			}
			//card1
			Card1.GetComponent<Animator> ().Play ("TestCardChangeSprite");
			// Delays of 1 to 5 seconds reveal the cards one second apart, from left to right.
			StartCoroutine (spinCard (Card1, 1f, list_card [0]));
			Card1.GetComponent<Image> ().color = Color.white;
			//card2
			Card2.GetComponent<Animator> ().Play ("TestCardChangeSprite");
			StartCoroutine (spinCard (Card2, 2f, list_card [1]));
			Card2.GetComponent<Image> ().color = Color.white;

			//card3
			Card3.GetComponent<Animator> ().Play ("TestCardChangeSprite");
			StartCoroutine (spinCard (Card3, 3f, list_card [2]));
			Card3.GetComponent<Image> ().color = Color.white;

			//card4
			Card4.GetComponent<Animator> ().Play ("TestCardChangeSprite");
			StartCoroutine (spinCard (Card4, 4f, list_card [3]));
			Card4.GetComponent<Image> ().color = Color.white;
        
			//card5
			Card5.GetComponent<Animator> ().Play ("TestCardChangeSprite");
			StartCoroutine (spinCard (Card5, 5f, list_card [4]));
			Card5.GetComponent<Image> ().color = Color.white;
		}
    }

	public void TopUserAction()
	{
		popupTop.SetActive (true);
		var Dialog = popupTop.GetComponent<CanvasManager> ().Dialog;
		popupTop.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager> ().showDialog (true);
			
		// With no tab chosen yet, the default tab is opened; otherwise the current tab's data is
		// fetched again.
		if (Dialog.GetComponent<TopMiniPokerController> ().GetCurTab() == TabMiniPoker.NoOne) {
			Dialog.GetComponent<TopMiniPokerController> ().TopUserAction ();
		} else {
			Dialog.GetComponent<TopMiniPokerController> ().GetDataFromServer ();
		} 
	}

	public void HelpAction()
	{
		Application.OpenURL (_minipokerModel.helpUrl);
	}

	/// <summary>
	/// Leaving is blocked while a spin awaits its result or is animating, so finishSpin cannot run
	/// against a torn-down screen.
	/// </summary>
	public override void BackAction ()
	{
		if (isSpinning)
			return;
		base.BackAction ();
	}

	void OnDisable()
	{
		StopCoroutine (playerAutoSpin ());
	}

	/// <summary>
	/// Deactivating the object stops its coroutines, so the card flips may never finish; the flag
	/// is cleared after 2 seconds so spinning works again.
	/// </summary>
	void OnEnable()
	{
		if (isSpinning)
			StartCoroutine (Resetspinning());
	}

	IEnumerator Resetspinning()
	{
		yield return new WaitForSeconds (2.0f);
		isSpinning = false;
	}

	IEnumerator startTestSpin()
	{
		// After this wait, the delay is read from txtDelay for later rounds: with "1.5", the first
		// round is sent at once and each later one 1.5 s after the previous result.
		yield return new WaitForSeconds (delayCounter);
		winAnimation.SetActive (false);
		winText.SetActive (false);
		sendData = true;
		delayCounter = float.Parse(txtDelay.text);
		if (_cellTemd != null)
			_cellTemd.GetComponent<MiniPokerPriceComponent> ().bgImage.SetActive (false);
		GameObject _currentChip = ChipController.CurrentChipObject;
		if (_currentChip.GetComponent<MiniPokerChipcomonent> () != null) {
			MPHelper.DebugLog ("selectchip: " + _currentChip.GetComponent<MiniPokerChipcomonent> ().betModel.idBet);
			UDPConnection.getInstance ().sendRequest (RequestDataModel.SpinMinipoker (_currentChip.GetComponent<MiniPokerChipcomonent> ().betModel.idBet));
		}
	}

	public void StartSpinTestAction()
	{
		// Both the count and the delay must be filled in before test spins start.
		if (txtDelay.text.Length == 0 || txtNumber.text.Length == 0)
			return;
		delayCounter = 0f;
		// Any earlier test-spin wait is stopped before the new one starts.
		if (testSpinRoutine != null)
			StopCoroutine (testSpinRoutine);
		testSpinRoutine = StartCoroutine (startTestSpin ());
		// Set right after the first round is scheduled; that round waits at least one frame, so
		// the count is in place before any reply arrives.
		numberCouter = short.Parse (txtNumber.text);
		testSpin = true;
    }

	public void StopSpintestAction()
	{
		// The waiting round is stopped and test mode ends, so a result still on its way is shown as
		// a normal spin and schedules no other round.
		numberCouter = -1;
		if (testSpinRoutine != null)
			StopCoroutine (testSpinRoutine);
		testSpin = false;
	}
}
