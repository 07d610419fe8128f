/*
 * Base scene controller for the app's menu-style scenes, which routes every server reply to the
 * right screen. Server and HTTP replies are dictionaries in the shared GlobalData.ListRespone
 * queue. Update takes them off one at a time and hands them to pasterDataResponse, which branches
 * on the command id in key "0" and the status in key "9". Handlers change the player's money, load
 * game scenes or pass the reply to whichever popup was last opened by OutGameAction and stored in
 * currentPopup. Static fields hold the player, config, shop list and the popups kept with
 * DontDestroyOnLoad, so they carry across scene loads; each new scene's Start binds them to its
 * camera again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using System;
using MiniJSON;
using UnityEngine.UI;
using System.Collections.Generic;
using BeardedManStudios.Threading;
using UnityEngine.EventSystems;
using BeardedManStudios;

/// <summary>
/// Subclasses override Start, Update, pasterDataResponse and BackAction. Start sets topController
/// to the newest instance, so static code reaches the controller of the current scene through it.
/// </summary>
public class BaseGameController : MonoBehaviour {
	/// <summary>
	/// Set in Start to the most recently started controller. Lambdas in pasterDataResponse use it
	/// to reach the live scene's PlayerUI.
	/// </summary>
	public static BaseGameController topController;
	public static UserModel myPlayer;
	public static AppConfig appConfig;
	[SerializeField]
	protected TdcTimer pingServer;
	public static GameObject MusicBg;
	[SerializeField] public static GameObject popupLoading;
	/// <summary>
	/// Throttle accumulator for Update. It starts at 0.6, above the 0.12 threshold, so the first
	/// queued reply is handled at once.
	/// </summary>
	private float timedelayRespone = 0.6f;
	[SerializeField] public GameObject PlayerUI;
	[SerializeField] private GameObject PopupMoney;
	public static List<ShopModel> ListShop = new List<ShopModel>(); 
	[SerializeField] public Camera camera_;
	/// <summary>
	/// Dialog of the last popup opened through OutGameAction. Many response cases forward replies
	/// only to components found on this object, so a reply for a popup that was not stored here is
	/// dropped.
	/// </summary>
	public GameObject currentPopup;
	/// <summary>
	/// While true, Update stops taking replies off the queue, so they wait for the next scene's
	/// controller. Start clears it, and so does the in-place Xi To redraw.
	/// </summary>
	public static bool onChangeScene = false;
	public bool isFinishLoad;
	public static GameObject PopupTaiXiu;
	public static GameObject MiniGame;
	public GameObject PopupInvited;
	/// <summary>
	/// An optional scene load started elsewhere with activation held back. Cases 58 and 59 activate
	/// it instead of starting a fresh LoadScene, then clear it.
	/// </summary>
	public AsyncOperation loadSceneAsync;
	/// <summary>
	/// The running 15-second auto-hide timer of the loading popup, kept so that a new show or a
	/// hide can stop it.
	/// </summary>
	private Coroutine autoLoadingRoutine;

	// Use this for initialization
	protected virtual void Start () {
		// Keeps the app running and the screen awake while it is in the background, so replies
		// keep arriving.
		Application.runInBackground = true;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		gameObject.AddComponent<PingToServer> ();
		Resources.UnloadUnusedAssets();
		if (MusicBg != null) {
			// Music follows the BackGroundSound setting each time a scene starts. The persistent
			// music object is only toggled, never created here.
			if (appConfig.BackGroundSound) {
				if(!MusicBg.activeSelf)
					MusicBg.SetActive (true);
			} else {
				if(MusicBg.activeSelf)
					MusicBg.SetActive (false);
			}
		}
		topController = this;
		UnityMainThreadDispatcher dispatcher = gameObject.GetComponent<UnityMainThreadDispatcher>();
		if (dispatcher == null) {
			gameObject.AddComponent<UnityMainThreadDispatcher> ();
		}
		// The game scale is worked out before any UI data is loaded.
		MPHelper.getGameScale ();
		if (appConfig == null) {
			appConfig = new AppConfig ();
			appConfig.GetAppConfig ();
		}
		appConfig.InGame = false;
		appConfig.Version = Application.version;
		// The timer is created only when none is assigned in the inspector. It carries a ping
		// payload only if a logged-in player exists (Uid > 0); otherwise dataSend stays null.
		if (pingServer == null) {
			pingServer = gameObject.AddComponent<TdcTimer>();
			if (myPlayer != null && myPlayer.Uid > 0) {
				pingServer.dataSend = RequestDataModel.PingToServer ();
			} else {
				pingServer.dataSend = null;
			}
		}
	
		// A kick from a table is shown once after the scene change, then the flag is cleared.
		if (appConfig.kickOut) {
			appConfig.kickOut = false;
			showNotificationmsg ("Bạn đã bị kick ra khỏi bàn.");
		}
		GameUIInstance.InitInstance ();
		if (PlayerUI != null && myPlayer != null) {
			PlayerUI.GetComponent<OutGamePlayerController>().LoadPlayerData(myPlayer);
		}
		// The shop list is fetched once per session. While ListShop is empty, MoneyPopupAction
		// refuses to open the top-up popup.
		if (myPlayer != null && myPlayer.Uid > 0 && ListShop.Count == 0) {
			StartCoroutine (WaitForHttpRequest(RequestDataModel.GetShopList()));
		}
		onChangeScene = false;
		// These popups outlive scenes, so their canvases are pointed at this scene's camera.
		if (PopupTaiXiu != null) {
			PopupTaiXiu.GetComponent<Canvas> ().worldCamera = camera_;
		}
		if (MiniGame != null) {
			MiniGame.GetComponent<Canvas> ().worldCamera = camera_;
		}
	}

	void Awake(){
		Application.targetFrameRate = 60;

		// A surviving mini-game object means the Tai Xiu details are asked for again whenever a
		// scene loads.
		if (MiniGame != null) {
			UDPConnection.getInstance ().sendRequest (RequestDataModel.TaiXiuGetDetail ());
		}
	}

  
	// Update is called once per frame
	protected virtual void Update () {
		// Handles at most one reply per 0.12 seconds. At 60 fps (about 0.0167 s per frame), the
		// timer needs 8 frames to pass 0.12, so a reply is handled about every ninth frame.
		// Replies that queue up faster are held back.
		if (GlobalData.ListRespone.Count > 0 && onChangeScene == false) {
			if (timedelayRespone < 0.12f) {
				timedelayRespone+=Time.deltaTime;
			} else {
				timedelayRespone = 0;
				lock (GlobalData.ListRespone.SyncRoot) {
					pasterDataResponse ((System.Collections.IDictionary)GlobalData.ListRespone.Dequeue ());
				}
			}
		}
	}

	public void goToScecen(string scene){
		SceneManager.LoadScene (scene);
	}

	/// <summary>
	/// Each call restarts the 15-second auto-hide. If the popup already exists, only its text is
	/// changed; otherwise it is made from the Popups/PopUpLoading resource and kept across scene
	/// loads.
	/// </summary>
	public void showProgressLoading(string msg){
		if (autoLoadingRoutine != null) {
			StopCoroutine (autoLoadingRoutine);
		}
		autoLoadingRoutine = StartCoroutine(autoProgressLoading ());
		if (popupLoading != null) {
			popupLoading.GetComponent<LoadingController> ().Content.text = msg;
		} else {
			GameObject temp = (GameObject)Resources.Load ("Popups/PopUpLoading");
			popupLoading = GameObject.Instantiate (temp);
			temp.SetActive (true);
			popupLoading.GetComponent<LoadingController> ().Content.text = msg;
			popupLoading.GetComponent<LoadingController> ().ShowLoading (true);
			DontDestroyOnLoad (popupLoading);
		}
	}

	/// <summary>
	/// Safety timeout: if nothing calls hideProgressLoading within 15 seconds, the popup is hidden
	/// anyway.
	/// </summary>
	IEnumerator autoProgressLoading(){
		yield return new WaitForSeconds (15f);
		if (popupLoading != null) {
			popupLoading.GetComponent<LoadingController> ().ShowLoading (false);
			Destroy (popupLoading, 0.5f);
			popupLoading = null;
		}
	}

	/// <summary>
	/// Hides the popup, destroys it after 0.5 s and clears the static reference, so the next show
	/// builds a new one. It also cancels the pending auto-hide.
	/// </summary>
	public void hideProgressLoading(){
		if (popupLoading != null) {
			popupLoading.GetComponent<LoadingController> ().ShowLoading (false);
			Destroy (popupLoading, 0.5f);
			popupLoading = null;
		}
		if (autoLoadingRoutine != null) {
			StopCoroutine (autoLoadingRoutine);
			autoLoadingRoutine = null;
		}
	}
	/// <summary>
	/// Returns the new notification instance. Cases 69 and POPUP_MONEY use it as the canvas for the
	/// shop callback and the coin animation.
	/// </summary>
	public GameObject showNotificationmsg(string msg){
		GameUIInstance.InitInstance ();
		GameObject temp = Instantiate (GameUIInstance.GetNotificationOutGame ());
		temp.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().setNotificationText (msg);
		temp.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);

		return temp;
	}

	// Respone tu Server
	public virtual void pasterDataResponse(System.Collections.IDictionary response){
		MPHelper.DebugLog ("pasterDataResponse: " + response);
		// Key "0" holds the command id as text. It is parsed again for each check below, and a
		// non-numeric value throws.
		string key = response["0"].ToString ();

		//Tao Respone de Check Ping
		pingServer.timeRemaining = 15;
	

		//99: Bị kick ra khỏi trò chơi
		if (System.Int32.Parse (key) == 99) {
			// Command 99 is a kick from the game. The notice is kept across the scene load so that
			// it stays visible on the login scene.
			string msgt = response ["2"].ToString ();
			UnityMainThreadDispatcher.Instance().Enqueue(() => {
				GameObject notifi = Instantiate (GameUIInstance.GetNotificationOutGame ());
				notifi.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().setNotificationText (msgt);
				notifi.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);
				DontDestroyOnLoad (notifi);
				goToScecen ("LoginScene");
			});
			return;
		}
		// Key "9" is the status. Status 0 on a non-zero command, or status 2 on any command, ends
		// processing: the loader is hidden and the message in key "2" is shown. For example, key
		// "25" with status 0 never reaches the CashOutController.
		int state = Convert.ToInt32(response["9"].ToString());
		if (state == 0 && System.Int32.Parse (key) != 0) {
			UnityMainThreadDispatcher.Instance().Enqueue(() => {
				hideProgressLoading ();
				if (response["2"] != null && response["2"].ToString().Length>0) {
					showNotificationmsg (response["2"].ToString());
				}
			});
			return;
		}
		if (state == 2) {
			UnityMainThreadDispatcher.Instance ().Enqueue (() => {
				hideProgressLoading ();
				if (response ["2"] != null) {
					showNotificationmsg (response ["2"].ToString ());
				}
			});
			return;
		}
		// Any other non-zero command also clears the loader. Command 0 leaves it shown.
		if (System.Int32.Parse (key) != 0) {
			UnityMainThreadDispatcher.Instance().Enqueue(() => {
				hideProgressLoading ();
			});
		}

		switch (System.Int32.Parse (key)) {
		case 84:
			if (response ["2"] != null) {
				showNotificationmsg (response ["2"].ToString ());
				// Each hot message shown adds one to the gameConFig.hotMSG counter.
				appConfig.gameConFig.hotMSG++;
			}
			break;
		// Login reply. The player model is filled on the main thread, the connection is marked as
		// logged in, and then HomeScene loads.
		case 1: //respone dang nhap
			if (myPlayer == null) {
				myPlayer = new UserModel ();
			}
			UnityMainThreadDispatcher.Instance().Enqueue(() => {
				myPlayer.PasterDataLogin(response);
				UDPConnection.getInstance().setLogged(true);
				SceneManager.LoadScene ("HomeScene");	
			});
			break;
		case 58: //Tạo bàn
			// Table created. The game model is parsed off the main thread and the player marked as
			// owner. onChangeScene is set before the scene switch so that Update holds later
			// replies for the table scene.
			Task.Run (() => {
				NewGameModel temp = new NewGameModel ();
				temp.pasterData (response);
				GlobalData.newGame = temp;
				myPlayer.Owner = true;
				onChangeScene = true;			
				UnityMainThreadDispatcher.Instance().Enqueue(() => {
					if(loadSceneAsync != null){
						loadSceneAsync.allowSceneActivation = true;
						loadSceneAsync = null;
					}else{
						// Without a preloaded scene, the scene to load comes from the current
						// appConfig.gameID.
						string nameScene = MPHelper.getNameScenePlay(appConfig.gameID);
						SceneManager.LoadScene (nameScene);
					}
				});
			});
			break;
		case 59: //START  vao ban choi
			Task.Run (() => {
				// A game id of 18 in key "v" marks a Tai Xiu join. It goes only to the open Tai
				// Xiu popup, and no scene change happens.
				if (response ["v"] != null && short.Parse (response ["v"].ToString ()) == 18) {
					if (PopupTaiXiu != null) {
						UnityMainThreadDispatcher.Instance().Enqueue(() => {
							PopupTaiXiu.GetComponent<CanvasManager> ().Dialog.GetComponent<TaiXiuPopupController> ().pasterDataResponse (response);
						});
					}
				} else {
					MatchManager _matchManager = new MatchManager ();
					bool checkJoind = false;
					if (response ["v"] != null) {
						_matchManager.GameId = short.Parse (response ["v"].ToString ());
						// If the server names a different game than the current one, checkJoind
						// makes the code load that game's scene and store its id in
						// appConfig.gameID. Otherwise the current id is used.
						if(_matchManager.GameId != appConfig.gameID){
							checkJoind = true;
						}
					} else {
						_matchManager.GameId = appConfig.gameID;
					}
					// Phom join data is parsed by its own routine. All other games use
					// pasterDataMatch.
					if (_matchManager.GameId == (int)GameID.phom) {
						_matchManager.PasterDataPhomJoin (response);
					} else {
						_matchManager.pasterDataMatch (response);
					}

					onChangeScene = true;
					// Bau cua and xoc dia keep the server's player order. Every other game has its
					// seats reordered.
					if (_matchManager.GameId != (int)GameID.baucua && _matchManager.GameId != (int)GameID.xocdia ) {
						_matchManager.ReSortPlayer ();
					}
					GlobalData.matchManager = _matchManager;
					UnityMainThreadDispatcher.Instance().Enqueue(() => {
						if(checkJoind){
							appConfig.gameID =  _matchManager.GameId;
							string nameScene = MPHelper.getNameScenePlay(_matchManager.GameId);
							SceneManager.LoadScene(nameScene);
						}else{
							if(loadSceneAsync != null){
								loadSceneAsync.allowSceneActivation = true;
								loadSceneAsync = null;
							}else if(SceneManager.GetActiveScene().name == "Xi To" && _matchManager.GameId == (int)GameID.xito){
								PlayXiToViewController tempController = gameObject.GetComponent<PlayXiToViewController>();
								if(tempController != null){
									tempController.ReDrawXiToGame(_matchManager);
									onChangeScene = false;
								}else{
									string nameScene = MPHelper.getNameScenePlay(appConfig.gameID);
									SceneManager.LoadScene (nameScene);
								}
							}else{
								string nameScene = MPHelper.getNameScenePlay(appConfig.gameID);
								SceneManager.LoadScene (nameScene);
							}
						}
					});
				}
			});
			break;
		case 51: //Event
				// Event text and percentSafe are stored only when key "a" is present. The message
				// is then read from key "2".
				if (response ["a"] != null) {
					string message = response ["2"].ToString ();
					float percentSafe = float.Parse (response ["a"].ToString ());
					appConfig.gameConFig.msgEventSafe = message;
					appConfig.gameConFig.percentSafe = percentSafe;
				}
			Task.Run (() => {
				UnityMainThreadDispatcher.Instance().Enqueue(() => {
					// The shop list is always cleared. If key "j" is missing it stays empty, and
					// MoneyPopupAction reports it cannot load top-up amounts.
					ListShop.Clear ();
					if (response ["j"] == null) {
						return;
					}
					IList listShop = (IList)response ["j"];
					for (int i = 0; i < listShop.Count; i++) {
						IDictionary item = (IDictionary)listShop [i];
						ShopModel temp = new ShopModel ();
						temp.PasterDataInGame (item);
						ListShop.Add (temp);
					}
				});
			});
			break;
		case 69: //Nạp tiền thành công
			Task.Run (() => {
				// A successful top-up sends the new balance in key "30". Case 66 sends it in key
				// "5".
				long cash = long.Parse (response ["30"].ToString ());
				string msgU = response ["2"].ToString ();
				UnityMainThreadDispatcher.Instance ().Enqueue (() => {
					myPlayer.Money = cash;
					GameObject CanvasTop = showNotificationmsg (msgU);
					// If the top-up popup exists, its ShopController gets the notification as its
					// canvas before CardSuccess runs.
					if (PopupMoney != null) {
						PopupMoney.GetComponent<ShopController> ().Canvas = CanvasTop;
						PopupMoney.GetComponent<ShopController>().CardSuccess();
					}
					if (PlayerUI != null && myPlayer != null) {
						PlayerUI.GetComponent<OutGamePlayerController> ().LoadPlayerData (myPlayer);
					}
				});
			});
			break;

		case 66:
			UnityMainThreadDispatcher.Instance ().Enqueue (() => {

				long cash = long.Parse (response ["5"].ToString ());
				myPlayer.Money = cash;
				string msgA = response ["2"].ToString ();
				showNotificationmsg (msgA);

				//Update View
				if (PlayerUI != null && myPlayer != null) {
					PlayerUI.GetComponent<OutGamePlayerController> ().LoadPlayerData (myPlayer);
				}
			});
				
			break;

		case (int)EventID.POPUP_MONEY: //Receive Giftcode
			Task.Run (() => {
				// Key "5" is the new balance and key "6" the amount received. Both are formatted
				// into the message with the configured currency name.
				long cash = long.Parse (response ["5"].ToString ());
				long MoneyAdd = long.Parse (response ["6"].ToString ());

				UnityMainThreadDispatcher.Instance ().Enqueue (() => {
					myPlayer.Money = cash;
					//Update View

					if (topController.PlayerUI != null && myPlayer != null) {
						topController.PlayerUI.GetComponent<OutGamePlayerController> ().UpdatePlayerMoney (myPlayer);
						GameObject CanvasTop = showNotificationmsg ("Bạn đã nhận được " + MPHelper.FormatGameMoney(MoneyAdd) + " " + appConfig.gameConFig.Currency +". Số dư hiện tại là " + MPHelper.FormatGameMoney(cash) + " " + appConfig.gameConFig.Currency);
						if(PlayerUI != null){
							// The coins start from the notification's position, offset by
							// (30,70,0) scaled to the canvas, and fly to the player panel.
							ShowCoin(CanvasTop,CanvasTop,PlayerUI,new Vector3(30,70,0));
						}

					}
				});
			});

			break;
		case 20:
		case 21:
		case 22:
			// Money-transfer replies reach only a MoveMoneyController on the stored popup.
			if (currentPopup != null) {
				MoveMoneyController tempScript = currentPopup.GetComponent<MoveMoneyController> ();
				if (tempScript != null) {
					tempScript.pasterDataResponse (response);
				}
			}
			break;

		case 52:
		case 67:
		case 28: //sap xếp TOP - GROUP - GROUP PLAYS
		case 29: 
			// These commands go to every matching controller on the stored popup: top list,
			// friends, profile or cash-out, whichever are attached.
			if (currentPopup != null) {
				TopController tempCurrentPopup = currentPopup.GetComponent<TopController> ();
				if (tempCurrentPopup != null) {
					tempCurrentPopup.pasterDataResponse (response);
				}
				FriendsController friend = currentPopup.GetComponent<FriendsController> ();
				if (friend != null) {
					friend.pasterDataResponse (response);
				}

				ProfileControll Profile = currentPopup.GetComponent<ProfileControll> ();
				if (Profile != null) {
					Profile.pasterDataResponse (response);
				}
				CashOutController cashOut = currentPopup.GetComponent<CashOutController> ();
				if (cashOut != null) {
					cashOut.pasterDataResponse (response);
				}
			}
			break;
		case 56:  //GIFTCODE
		case 64:  //OTP
		case 25: //Đổi mật khẩu
			if (currentPopup != null) {
				CashOutController tempCurrentPopup = currentPopup.GetComponent<CashOutController> ();
				if (tempCurrentPopup != null) {
					tempCurrentPopup.pasterDataResponse (response);
				}
			}
			break;
		case 73: //Cảm ơn
		case 74: //Respone quay vòng quay
			if (currentPopup != null) {
				EventController TempPopup = currentPopup.GetComponent<EventController> ();
				if (TempPopup != null) {
					TempPopup.pasterDataResponse (response);
				}
			}
			break;

		case 53:
		case 54:
		case 55:
			if (currentPopup != null) {
				FriendsController friend = currentPopup.GetComponent<FriendsController> ();
				if (friend != null) {
					friend.pasterDataResponse (response);
				}
			}
			break;
		case 68:
			if (currentPopup != null) {
				ProfileControll Profile = currentPopup.GetComponent<ProfileControll> ();
				if (Profile != null) {
					Profile.pasterDataResponse (response);
				}
			}
			break;
		case 72:
			UnityMainThreadDispatcher.Instance().Enqueue(() => {
				if (response ["2"] != null) {
					string msgU = response ["2"].ToString ();
					topController.showNotificationmsg (msgU);
				}
			});
			break;

		case 48:
		case 88:
		case 89:
		case 90:
		case 93:
		case 95:
		case 17:
		case 6:
			//TAIXIU
			if (PopupTaiXiu != null) {
				if (PopupTaiXiu.activeSelf) {
					UnityMainThreadDispatcher.Instance ().Enqueue (() => {
						PopupTaiXiu.GetComponent<CanvasManager> ().Dialog.GetComponent<TaiXiuPopupController> ().pasterDataResponse (response);
					});
				}
			}
			break;
		case 91: //Hoàn tiền 
			// A refund goes to the Tai Xiu popup when it is open. Otherwise the new balance in key
			// "5" is applied to the player and shown directly.
			if (PopupTaiXiu != null && PopupTaiXiu.activeSelf) {
				UnityMainThreadDispatcher.Instance ().Enqueue (() => {
					PopupTaiXiu.GetComponent<CanvasManager> ().Dialog.GetComponent<TaiXiuPopupController> ().pasterDataResponse (response);
				});
			} else {
				long money = long.Parse (response ["5"].ToString ());
				UnityMainThreadDispatcher.Instance ().Enqueue (() => {
					myPlayer.Money = money;
					if (topController.PlayerUI != null && myPlayer != null) {
						topController.PlayerUI.GetComponent<OutGamePlayerController> ().UpdatePlayerMoney (myPlayer);
					}
				});
			}

			break;
			//MINIGAME
		case 12:
			//12 time
			if (MiniGame != null) {
				// Called directly, because Update already runs this method on the main thread.
				MiniGame.GetComponent<MinigameComponent> ().PasterDataTimeTaiXiu (response);
			}

			break;

		case 26:
			// Account activation by SMS. Key "a" is the target number. The first network button
			// sends the text in key "b"; the other two both send the text in key "c".
			Task.Run (() => {
				string msgU = response ["2"].ToString ();
				string synstaxViettel = response ["b"].ToString ();
				string synstaxOther = response ["c"].ToString ();
				string mobile = response ["a"].ToString ();

				UnityMainThreadDispatcher.Instance ().Enqueue (() => {
					GameObject tempPopup = Instantiate (GameUIInstance.GetPrefab ("Popups/PopUpChonMang"));
					tempPopup.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);
					tempPopup.GetComponent<CanvasManager> ().Dialog.GetComponent<SelectNetworkConponent> ().title.text = msgU;

					Button ViettelBUT = tempPopup.GetComponent<CanvasManager> ().Dialog.GetComponent<SelectNetworkConponent> ().viettel;
					ViettelBUT.onClick.AddListener (delegate() {
						ActiveAccount (mobile, synstaxViettel);
					});
					Button mobilephoneBUT = tempPopup.GetComponent<CanvasManager> ().Dialog.GetComponent<SelectNetworkConponent> ().mobiPhone;
					mobilephoneBUT.onClick.AddListener (delegate() {
						ActiveAccount (mobile, synstaxOther);
					});
					Button vinaphoneBUT = tempPopup.GetComponent<CanvasManager> ().Dialog.GetComponent<SelectNetworkConponent> ().vinaPhone;
					vinaphoneBUT.onClick.AddListener (delegate() {
						ActiveAccount (mobile, synstaxOther);	
					});
				});

			});

			break;
		}
	}
	/// <summary>
	/// Reaches the Android side through JNI: it gets the current Unity activity, passes it to the
	/// plugin's singleton as context, then asks the plugin to send the SMS. It depends on the
	/// Android player and on that plugin class being present.
	/// </summary>
	void ActiveAccount(string phoneNo, string msg){
		AndroidJavaObject currentActivity = null;
		AndroidJavaObject mInst = null;
		using(AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
		{ currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"); }
		using(AndroidJavaClass PluginHelper = new AndroidJavaClass("com.lorvivio.PluginHelper"))
		{if (PluginHelper!=null)
			{mInst = PluginHelper.CallStatic<AndroidJavaObject> ("instance");
				mInst.Call("setContext",currentActivity);
				mInst.Call ("sendSMS", phoneNo, msg);}
		}
	}
	public virtual void BackAction(){
		goToScecen ("HomeScene");
	}

	void OnApplicationQuit(){
		UDPConnection.getInstance().disconnectServer();
	}
	/// <summary>
	/// The int comes from UI buttons and is cast to GameTagAction. Popups whose replies come back
	/// through pasterDataResponse are stored in currentPopup. The settings popup is not stored.
	/// </summary>
	public void OutGameAction(int _action){
		GameTagAction action = (GameTagAction)_action;
		MPHelper.DebugLog ("_action === " + _action);
		switch(action){
		case GameTagAction.TagTop: 
			GameObject Top = Instantiate (GameUIInstance.GetPopupTop());
			Top.SetActive (true);
			DialogManager topManager = Top.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			topManager.showDialog (true);
			currentPopup = Top.GetComponent<CanvasManager> ().Dialog;
			break;

		case GameTagAction.TagSetting: //Cài đặt
			GameObject setting = Instantiate (GameUIInstance.GetPopupSetting ());
			setting.SetActive (true);
			DialogManager dmSetting = setting.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			dmSetting.showDialog (true);
			break;

		case GameTagAction.TagNotification:
			break;

		case GameTagAction.TagMoney: // Nạp tiền
			MoneyPopupAction ();
			break;
		case GameTagAction.TagMessages: //Tin nhắn
			// Messages and Friends open the same prefab. appConfig.MsgTab, set just before, tells
			// the popup which tab to show.
			appConfig.MsgTab = true;
			GameObject Friends1 = Instantiate (GameUIInstance.GetPopupFriends());
			Friends1.SetActive (true);
			DialogManager Friend1 = Friends1.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			Friend1.showDialog (true);
			currentPopup = Friends1.GetComponent<CanvasManager> ().Dialog;
			break;
		case GameTagAction.TagFriends: //Bạn bè 
			appConfig.MsgTab = false;
			GameObject Friends = Instantiate (GameUIInstance.GetPopupFriends());
			Friends.SetActive (true);
			DialogManager Friend = Friends.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			Friend.showDialog (true);
			currentPopup = Friends.GetComponent<CanvasManager> ().Dialog;
			break;
		case GameTagAction.TagFreeChip:
			goToScecen ("LuckySpinScene");
			break;

		case GameTagAction.TagFacebookFanpage : //Nút Facebook 
			// The fan-page and money-transfer actions share the gameConFig.CashOut switch. When it
			// is off, a notice is shown and nothing opens.
			if (!appConfig.gameConFig.CashOut) {
				showNotificationmsg ("Tính năng đang phát triển.");
				return;
			}
			StartCoroutine (OpenFacebookPage ());
			break;
		case GameTagAction.TagEvent: //Sự kiện khuyến mãi
			GameObject tempEvent = Instantiate (GameUIInstance.GetPopupEvent());
			tempEvent.SetActive (true);
			DialogManager dmEvent = tempEvent.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			dmEvent.showDialog (true);
			currentPopup = tempEvent.GetComponent<CanvasManager> ().Dialog;
			break;
		case GameTagAction.TagCashOut: //Sự kiện Đổi Thưởng
			GameObject traPhi = Instantiate (GameUIInstance.GetPopupDoiThuong());
			traPhi.SetActive (true);
			DialogManager dmTraPhi = traPhi.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			dmTraPhi.showDialog (true);
			currentPopup = traPhi.GetComponent<CanvasManager> ().Dialog;
			break;
		case GameTagAction.TagMyProfile: 
			GameObject profile = Instantiate (GameUIInstance.GetPopupProfile());
			profile.SetActive (true);
			DialogManager dmProfile = profile.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			dmProfile.showDialog (true);
			currentPopup = profile.GetComponent<CanvasManager> ().Dialog;
			break;
		case GameTagAction.TagMoveMoney: 
			if (!appConfig.gameConFig.CashOut) {
				showNotificationmsg ("Tính năng đang phát triển.");
				return;
			}
			GameObject TransferMoney = Instantiate (GameUIInstance.GetPopupMoveMoney());
			TransferMoney.SetActive (true);
			DialogManager dmTransferMoney = TransferMoney.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ();
			dmTransferMoney.showDialog (true);
			currentPopup = TransferMoney.GetComponent<CanvasManager> ().Dialog;
			break;
		case GameTagAction.TagHelp:
			Application.OpenURL(appConfig.gameConFig.HelpUrl);
			break;
		case GameTagAction.TagMiniGame:
			break;
				
		}
	}
	/// <summary>
	/// Tries the app link first, then waits one second. If the app was paused in that time, leftApp
	/// is true, the app link is taken to have opened, and the flag is reset. Otherwise the web page
	/// opens.
	/// </summary>
	IEnumerator OpenFacebookPage(){
		yield return true;
		// Cleared after the first yield, so only a pause caused by the app link counts.
		leftApp = false;
		Application.OpenURL ("fb://page/000000000000000");
		yield return new WaitForSeconds (1f);
		if (leftApp) {
			leftApp = false;
		} else {
			Application.OpenURL ("https://www.facebook.com/examplefanpage/");
		}

	}
	bool leftApp = false;
	/// <summary>
	/// Unity calls this when the application pauses. It sets the flag that OpenFacebookPage reads.
	/// </summary>
	void OnApplicationPause () {
		leftApp = true;
	}

	void UpdateMoneyIap(System.Collections.IDictionary respone){
		//Type 1 thi phai cap nhat tien
		int type = short.Parse(respone["9"].ToString());
		if(type == 1){
			//Cập nhật tiền
			string msg = respone ["2"].ToString ();
			showNotificationmsg (msg);
			if (respone ["money"] != null) {
				long money = long.Parse (respone ["money"].ToString ());
				myPlayer.Money = money;
				if (PlayerUI != null) {
					PlayerUI.GetComponent<OutGamePlayerController> ().LoadPlayerData (myPlayer);
				}
			}
		} else {
			//Có lỗi
			string msg = respone ["2"].ToString ();
			showNotificationmsg (msg);
		}
	}

	/// <summary>
	/// Entry point for in-app purchase results. The update is queued to the main thread, so it can
	/// be called from other threads.
	/// </summary>
	public void PasterDataIapMoney(System.Collections.IDictionary respone){
		UnityMainThreadDispatcher.Instance().Enqueue(() => {
			UpdateMoneyIap(respone);
		});
	}
	/* Actions Handle */
	public void MoneyPopupAction(){
		// Needs the shop list loaded by Start or by case 51. The popup is made once, kept across
		// scenes and then reused.
		if (ListShop.Count == 0) {
			showNotificationmsg ("Không tải được mệnh giá NẠP, vui lòng khởi động lại GAME!");
			return;
		}
		if (PopupMoney == null) {
			PopupMoney = Instantiate(GameUIInstance.GetPopUpMoney());
			DontDestroyOnLoad(PopupMoney);
		}
		PopupMoney.SetActive (true);
		PopupMoney.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);
		if (PlayerUI != null) {
			// The player panel is given to the shop as its To target.
			PopupMoney.GetComponent<ShopController> ().To = PlayerUI;
		}
	}
			
	#region OUTGAMECONTROLLER
	/// <summary>
	/// deltaPos is multiplied by the canvas x scale so that the offset keeps its look on any
	/// screen. With a scale of 0.5, (30,70,0) becomes (15,35,0). After parenting, the local scale
	/// is reset to one.
	/// </summary>
	public static void ShowCoin(GameObject Canvas, GameObject From, GameObject To, Vector3 deltaPos){
		float uiScale = Canvas.GetComponent<RectTransform>().localScale.x;
		GameObject item = Instantiate(GameUIInstance.GetCoinGroup(), From.transform.position + deltaPos * uiScale, Quaternion.identity);
		item.transform.SetParent(Canvas.transform);
		item.transform.localScale =  Vector3.one;
		CoinAnim script = item.GetComponent<CoinAnim> ();
		script.StartInit (uiScale);
		script.from = From;
		script.to = To;
		script.ShowCoins_2_();
	}
	/// <summary>
	/// Loads and plays the clip from Resources/Sound once per pass, with delay seconds between
	/// passes. A loop of 3 with a delay of 0.5 takes 1.5 seconds; a loop of 0 or less plays
	/// nothing.
	/// </summary>
	public IEnumerator PlaySoundWithLoop(string sound, int loop, float delay){
		int count = 0;
		while (count < loop) {
			AudioClip playSound = Resources.Load<AudioClip> ("Sound/" + sound);
			AudioSource.PlayClipAtPoint (playSound, new Vector3 (0, 0, -10), 1.0f);
			yield return new WaitForSeconds (delay);
			count++;
		}
	}
	public void HotLineAction(){
		// The tel: URL asks the device to dial the configured hotline.
		Application.OpenURL ("tel://" + appConfig.gameConFig.HotLine);
	}
	#endregion
	/// <summary>
	/// Sends the request as a GET to the web handler URL and checks it every frame until it
	/// finishes or fails. On success the JSON reply is pushed onto the shared queue, so Update
	/// handles it like a server message. On failure a generic error is shown. The loading popup is
	/// hidden either way.
	/// </summary>
	public IEnumerator WaitForHttpRequest(JSONObject form)
	{
		string _request = RequestDataModel.GetStringHttpRequest (form);
		MPHelper.DebugLog ("Http Respones: " + _request);
		WWW postRequest = new WWW (UDPConnection.WebHandlerUrl + _request);
		while (!postRequest.isDone && postRequest.error == null)
		{
			yield return null;
		}
		hideProgressLoading ();
		if (postRequest.error == null)
		{
			MPHelper.DebugLog ("WWW Ok!: " + postRequest.text);
			System.Collections.IDictionary resData = (System.Collections.IDictionary)MiniJSON.Json.Deserialize (postRequest.text);
			lock (GlobalData.ListRespone) {
				GlobalData.ListRespone.Enqueue (resData);
			}
		} else {
			MPHelper.DebugLog ("WWW Error: "+ postRequest.error);
			showNotificationmsg("Có lỗi xảy ra, vui lòng thử lại sau.");
		}
		postRequest.Dispose ();
	}

	/// <summary>
	/// Any existing Tai Xiu popup is destroyed and a fresh one is made, bound to this camera and
	/// kept across scenes. Start binds it again on later scenes.
	/// </summary>
	public void TaiXiuAction(){
		if (PopupTaiXiu != null) {
			Destroy (PopupTaiXiu);
		}
		appConfig.TaiXiuPopup = true;
		GameObject tempPrefab = Resources.Load ("Popups/PopupTaiXiu") as GameObject;
		PopupTaiXiu = Instantiate (tempPrefab);
		PopupTaiXiu.SetActive (true);
		PopupTaiXiu.GetComponent<Canvas> ().worldCamera = camera_;
		PopupTaiXiu.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);
		DontDestroyOnLoad (PopupTaiXiu);
	}
	/// <summary>
	/// Shows the measured ping in milliseconds and removes the notice after 3 seconds.
	/// </summary>
	public void ShowNotifiSlowNetwork(int _ping){
		GameObject prefab = Resources.Load("UI/NotifiSlowNetWork")as GameObject;
		GameObject notifi = Instantiate (prefab);
		notifi.GetComponent<DialogManager> ().contentText.text = "Kết nối mạng chậm("+_ping+"ms), vui lòng kiểm tra lại kết nối của bạn";
		Destroy (notifi, 3);
	}

	public void showPopupInvited(InvitedModel _invited){
		// Invitations are ignored while appConfig.Invited is off. The popup is made and shown on
		// the first invitation; later ones only pass the new invitation to the existing popup.
		if (!appConfig.Invited) {
			return;
		}

		if (PopupInvited == null) {
			PopupInvited = GameObject.Instantiate ((GameObject)Resources.Load ("UI/Popup Invited Play"));
			PopupInvited.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);
			PopupInvited.GetComponent<InvitedController> ().ReviceInvited (_invited);
		} else {
			PopupInvited.GetComponent<InvitedController> ().ReviceInvited (_invited);
		}
	}
}
