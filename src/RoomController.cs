/*
 * Runs the room-selection lobby for the current game. On start it requests the room data, using an
 * HTTP request in admin mode and an EnterZone UDP request otherwise. After two seconds, if no 57
 * reply has arrived and the config has bet levels, it builds the list from the config. A 57 reply
 * sets the allowed bet range and rebuilds the list, dimming cells outside that range. Clicking a
 * cell sends a join request, or in admin mode a detail request whose 31 reply fills a popup. In
 * parallel, the play scene loads asynchronously with activation held back.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using BeardedManStudios.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class RoomController : BaseGameController {
	[SerializeField] private GameObject[] BtnTypes;
	[SerializeField] private GameObject ListMatchUI;
	[SerializeField] private GameObject RoomCellItem;
	[SerializeField] private GameObject RoomCellAdmin;
	[SerializeField] private GameObject RoomCell4Player;
	[SerializeField] private GameObject Roomcell6Player;
	[SerializeField] private GameObject Roomcell8Player;
	[SerializeField] private GameObject Roomcell32Player;
	[SerializeField] private Text lblGameNames;
	[SerializeField] private GameObject ThongBao;
	[SerializeField] private GameObject detailMatchPopup;

	/// <summary>
	/// Room type last chosen; SelectType ignores a click on the type already selected, so clicking
	/// BtnTapSu first sends nothing.
	/// </summary>
	[SerializeField] private RoomType CurrentType = RoomType.TypeTapSu;

	/// <summary>
	/// Bet-level cells built from the config string, kept sorted ascending by Money.
	/// </summary>
	[SerializeField] private List<RoomCellModel> ListMatch = new List<RoomCellModel>();
	private List<RoomModel> ListMatchAdmin = new List<RoomModel>();
	/// <summary>
	/// Allowed bet range, replaced by the "b" and "c" values of a 57 reply; until then every cell
	/// from 0 to 100000000 is drawn undimmed.
	/// </summary>
	private double minbet = 0;
	private double maxbet = 100000000;
	/// <summary>
	/// Name of the last clicked cell: the bet value for normal cells and the match ID for admin
	/// cells. The 31 handler passes it to the detail popup.
	/// </summary>
	private string Money = string.Empty;

	private AsyncOperation async;
	/// <summary>
	/// Set when a 57 reply is handled; it stops the two-second fallback from building the list from
	/// the config.
	/// </summary>
	private bool isGetData;
	private int gameID = 0;
	/// <summary>
	/// MusicBg is switched to match the sound setting, and only when its state differs. After a
	/// kick, a stored kick message produces a top-up popup, while no message produces a plain
	/// notification. Both the message and IsOutGame are cleared so this shows only once.
	/// </summary>
	protected override void Start()
	{
		base.Start();
		myPlayer.Owner = false;
		if (MusicBg != null)
		{
			if (appConfig.BackGroundSound)
			{
				if (!MusicBg.activeSelf)
				{
					MusicBg.SetActive(true);
				}
			}
			else
			{
				if (MusicBg.activeSelf)
				{
					MusicBg.SetActive(false);
				}
			}
		}
		
		StartCoroutine(LoadWaitingRoomNew());
		
		if (myPlayer.IsOutGame)
		{
			if (myPlayer.kickOutMsg != null && myPlayer.kickOutMsg.Length > 0)
			{
				myPlayer.kickOutMsg = string.Empty;
				GameObject popup = Instantiate(GameUIInstance.GetPopup());
				popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>()
					.setNotificationText("Bạn bị kick ra vì hết tiền, bạn có muốn nạp thêm tiền không?");
				popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
				Button btn1 = popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1.GetComponent<Button>();
				btn1.onClick.AddListener(() =>
				{
					MoneyPopupAction();
				});
			}
			else
			{
				showNotificationmsg("Bạn đã bị kick khỏi bàn chơi vì không tương tác.");
			}

			myPlayer.IsOutGame = false;
		}
		gameID = appConfig.gameID;
		if (lblGameNames != null)
		{
			lblGameNames.text = MPHelper.getGameName(gameID);
			lblGameNames.gameObject.SetActive(true);
		}

		
		if (ThongBao!=null)
		{
			ThongBao.GetComponentInChildren<Text>().text = appConfig.gameConFig.HeadLine;
		}
		
		if (MiniGame != null)
		{
			MiniGame.SetActive(true);
		}
		StartCoroutine(PrepareLoadScene());
	}

	protected override void Update()
	{
		base.Update();

	}

	/// <summary>
	/// After two seconds, if no 57 reply has set isGetData, the list is built from the config with
	/// the default bet range. A later 57 reply still rebuilds it with the real range.
	/// </summary>
	private IEnumerator LoadWaitingRoomNew()
	{
		if (appConfig.admin)
		{
			StartCoroutine(WaitForHttpRequest(RequestDataModel.GetListRoomAdmin(appConfig.gameID)));
		}
		else
		{
			UDPConnection.getInstance().sendRequest(RequestDataModel.EnterZone(appConfig.gameID, false));
		}

		yield return new WaitForSeconds(2f);
		
		if (!isGetData) {
			if(appConfig.gameConFig.gameBet != null && appConfig.gameConFig.gameBet.Length > 0 && !appConfig.admin) {
				LoadListRoom();
			}
		}
	}
	
	/// <summary>
	/// After half a second, queues on the main thread a load of the game's play scene with
	/// allowSceneActivation off. The scene loads in the background but does not switch until that
	/// flag on loadSceneAsync is set to true.
	/// </summary>
	private IEnumerator PrepareLoadScene()
	{
		yield return new WaitForSeconds(0.5f);
		UnityMainThreadDispatcher.Instance().Enqueue(() =>
		{
			MPHelper.DebugLog("PrepareLoadScene");
			string nameScene = MPHelper.getNameScenePlay(appConfig.gameID);
			loadSceneAsync = Application.LoadLevelAsync(nameScene);
			loadSceneAsync.allowSceneActivation = false;
		});
		yield return new WaitForSeconds(1);

	}

	private IEnumerator loadScene(string levelName) {
		async = SceneManager.LoadSceneAsync(levelName);
		async.allowSceneActivation = false;
		yield return async;
	}
	/// <summary>
	/// Splits the config string on "#" and parses each piece as a long. For example,
	/// "1000#500#2000" gives cells 500, 1000 and 2000 after sorting. Each piece must be plain
	/// integer text, because long.Parse throws on an empty piece such as one left by a trailing
	/// "#".
	/// </summary>
	private void LoadListRoom()
	{
		ListMatch.Clear();
		string[] Separators = new string[] {"#"};
		string[] gameBets = appConfig.gameConFig.gameBet.Split(Separators, StringSplitOptions.None);
		for (int index = 0; index < gameBets.Length; index++)
		{
			RoomCellModel roomCellModel = new RoomCellModel();
			roomCellModel.Money = long.Parse(gameBets[index]);
			ListMatch.Add(roomCellModel);
		}
		
		
		//Sort ListMatch
		ListMatch = ListMatch.OrderBy(go => go.Money).ToList();
		UnityMainThreadDispatcher.Instance().Enqueue(() =>
		{
			StartCoroutine(LoadUIListMatch());
		});
	}

	/// <summary>
	/// Maps the clicked button's name to a room type, and an unmatched name falls back to
	/// TypeTapSu. The coroutine starts before CurrentType is assigned, but LoadWaitingRoom waits
	/// 0.1 s before reading it, so it sends the new type.
	/// </summary>
	public void SelectType()
	{
		string button_roomtype = EventSystem.current.currentSelectedGameObject.name;
		GameObject selectButton = EventSystem.current.currentSelectedGameObject.gameObject;
		RoomType roomType = RoomType.TypeTapSu;
		MPHelper.DebugLog("roomType" + button_roomtype);
		switch (button_roomtype)
		{
			case "BtnTapSu":
				roomType = RoomType.TypeTapSu;
				break;
			case "BtnDaiGia":
				roomType = RoomType.TypeDaiGia;
				break;
			case "BtnVip":
				roomType = RoomType.TypeVip;
				break;
		}


		if (CurrentType == roomType)
		{
			return;
		}
		StartCoroutine(LoadWaitingRoom());
		CurrentType = roomType;

		// The selected button gets full image alpha and dark red text; every other button in
		// BtnTypes gets a transparent image and yellow text.
		for (int index = 0; index < BtnTypes.Length; index++)
		{
			GameObject button = BtnTypes[index];
			if (button == selectButton)
			{
				Image image = button.GetComponent<Image>();
				Color color = image.color;
				color.a = 1;
				image.color = color;
				Text[] listMessages = button.GetComponentsInChildren<Text>();
				foreach (var message in listMessages) {
					message.color = new Color(58/255f, 2/255f, 2/255f, 1f);
				}
			}
			else
			{
				Image image = button.GetComponent<Image>();
				Color color = image.color;
				color.a = 0f;
				image.color = color;
				Text[] listMessages = button.GetComponentsInChildren<Text>();
				foreach (var message in listMessages) {
					message.color = new Color(238/255f, 222/255f, 7/255f, 1f);
				}
			}
		}
	}

	private IEnumerator LoadWaitingRoom()
	{
		yield return new WaitForSeconds(0.1f);
		UDPConnection.getInstance().sendRequest(
			RequestDataModel.GetWaitingList((int) CurrentType, appConfig.gameID));
		
	}
	/// <summary>
	/// Repeats the initial request and the two-second fallback. If a 57 reply has already set
	/// isGetData, the fallback is skipped and only a new 57 reply rebuilds the list.
	/// </summary>
	public void ReloadAction() {
		StartCoroutine(LoadWaitingRoomNew());
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so old cells stay under ListMatchUI until
	/// then. One cell is then added per bet level, and its button is renamed to the bet, e.g.
	/// "500", which selectCell reads back as Money.
	/// </summary>
	private IEnumerator LoadUIListMatch()
	{
		foreach (Transform child in ListMatchUI.transform)
		{
			Destroy(child.gameObject);
		}
		



		if (ListMatch.Count > 0)
		{
			for (var i = 0; i < ListMatch.Count; i++)
			{
				RoomCellModel _matchData = ListMatch[i];
				GameObject _matchCell = Instantiate(RoomCellItem);
				_matchCell.GetComponent<TableCellItemController>().LoadDataMatch(_matchData);
				_matchCell.transform.SetParent(ListMatchUI.transform);
				_matchCell.transform.localScale = new Vector3(1, 1, 1);
				Button tempButton = _matchCell.GetComponent<Button>();
				double bet = _matchData.Money;
				tempButton.name = bet.ToString();
				// Cells outside the 57 range are dimmed to 0.7 alpha but stay clickable;
				// selectCell rejects only bets below minbet.
				if (_matchData.Money < minbet || _matchData.Money > maxbet)
				{
					_matchCell.GetComponent<CanvasGroup>().alpha = 0.7f;
				}
				tempButton.onClick.AddListener(() =>
				{
					selectCell(bet.ToString());
				});
			}
		}
		yield return true;
	}

	/// <summary>
	/// Ignores its argument and reads the name of the currently selected UI object, so it must be
	/// called from a button click.
	/// </summary>
	public void selectCell(string _Money)
	{
        Money = EventSystem.current.currentSelectedGameObject.name;
        if(appConfig.admin)
        {
            StartCoroutine(WaitForHttpRequest(RequestDataModel.GetDetailMatchAdmin(Money, appConfig.gameID)));
            showProgressLoading("Đang tải dữ liệu...");
        }
        else
        {
            MPHelper.DebugLog("select Match: " + Money);
            if (minbet > double.Parse(Money))
            {
                showNotificationmsg("Bạn không được vào mức cược này.");
            }
            else
            {
                // Phom uses its own join request, while other games use JoinGame with the bet
                // string.
                if(appConfig.gameID == (int)GameID.phom)
                    UDPConnection.getInstance().sendRequest(RequestDataModel.PhomJoinGame(false, "0", appConfig.gameID, Money)); 
                else
                    UDPConnection.getInstance().sendRequest(RequestDataModel.JoinGame(false, "0", appConfig.gameID, Money));
                showProgressLoading("Vào phòng...");
            }
        }
	}

	/// <summary>
	/// Phom sends QuickPlayGame, and other games send JoinGame with the quick flag set and no bet.
	/// </summary>
	public void QuickPlayAction()
	{
        if (appConfig.gameID == (int)GameID.phom)
            UDPConnection.getInstance().sendRequest(RequestDataModel.QuickPlayGame(true, string.Empty, appConfig.gameID,0));
        else
            UDPConnection.getInstance().sendRequest(RequestDataModel.JoinGame(true, "0", appConfig.gameID));
        showProgressLoading("Vào bàn...");
    }



	public override void pasterDataResponse(IDictionary response)
	{
		// Base handling runs for every reply, including the ones this override then ignores
		// because they lack "9" or have a "9" value of 0.
		base.pasterDataResponse(response);
		if (response["9"] == null)
		{
			return;
		}

		string eventCode = response["0"].ToString();
		int error = Convert.ToInt32(response["9"].ToString());

		if (error == 0)
		{
			return;
		}

		switch (int.Parse(eventCode))
		{
			case 83:
				break;

			case 57:
				{
					Task.Run(() =>
					{
						// Set before the "b" check, so a 57 reply without "b" still disables the
						// config fallback without rebuilding the list.
						isGetData = true;
						if (response["b"] != null) {
							minbet = double.Parse(response["b"].ToString());
							maxbet = double.Parse(response["c"].ToString());
							UnityMainThreadDispatcher.Instance().Enqueue(() =>
							{
								if(appConfig.gameConFig.gameBet != null && appConfig.gameConFig.gameBet.Length > 0 && !appConfig.admin) {
									LoadListRoom();
								}
							});
						}
					
					}, 0);
				}
				break;
			// Get Sample Wait List cho Admin
			case 30:
				UnityMainThreadDispatcher.Instance().Enqueue(() =>
				{
					// A room with capacity 0 takes the game's default capacity. The second sort
					// orders by NumberPlayer descending, and because LINQ ordering is stable,
					// rooms with equal player counts keep their MinBet order.
					ListMatchAdmin.Clear();
					IList _Rooms = (IList)response["l"];
					for (var i = 0; i < _Rooms.Count; i++)
					{
						RoomModel _room = new RoomModel();
						_room.PasterDataAdminTool((IDictionary)_Rooms[i]);
						if(_room.Capacity == 0)
                        {
							_room.Capacity = appConfig.GetCapacityGame(appConfig.gameID);
						}
						ListMatchAdmin.Add(_room);
					}
					ListMatchAdmin = ListMatchAdmin.OrderBy(go => go.MinBet).ToList();
					ListMatchAdmin = ListMatchAdmin.OrderByDescending(go => go.NumberPlayer).ToList();
			
					UnityMainThreadDispatcher.Instance().Enqueue(() =>
					{
						StartCoroutine(LoadUIListMatchAdmin());
					});
				});
				break;
				
			//get Detail match for Admin
			case 31:
				UnityMainThreadDispatcher.Instance().Enqueue(() =>
				{
					if (detailMatchPopup != null) {
						detailMatchPopup.SetActive(true);
						detailMatchPopup.GetComponent<DetailMatchComponent>().SetMatchData(response, Money);
						detailMatchPopup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
					}
				});
				
				break;
			// Closes the detail popup directly in this handler, then queues a reload of the room
			// list through the dispatcher.
			case 32:
					if (detailMatchPopup != null) {
						detailMatchPopup.SetActive(true);
						detailMatchPopup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().CloseAction();
					}
				UnityMainThreadDispatcher.Instance().Enqueue(() =>
				{
					ReloadAction();
				});
				break;
			
			case 77:
				// The invitation is parsed inside Task.Run, and the popup is shown through the
				// dispatcher.
				Task.Run(() =>
				{
					InvitedModel _invited = new InvitedModel();
					_invited.PasterDataRespone(response);
					UnityMainThreadDispatcher.Instance().Enqueue(() =>
					{
						showPopupInvited(_invited);
					});
				}, 0);
				break;
		}

	}

	/// <summary>
	/// Works like LoadUIListMatch but with admin cells. Each button is named with its match ID, so
	/// selectCell sends that ID as Money to GetDetailMatchAdmin.
	/// </summary>
	private IEnumerator LoadUIListMatchAdmin()
	{
		foreach (Transform child in ListMatchUI.transform)
		{
			Destroy(child.gameObject);
		}




		if (ListMatchAdmin.Count > 0)
		{
			for (var i = 0; i < ListMatchAdmin.Count; i++)
			{
				RoomModel _matchData = ListMatchAdmin[i];
				GameObject _matchCell = Instantiate(RoomCellAdmin);
				_matchCell.GetComponent<RoomAdminCell>().setPlayerdata(_matchData);
				_matchCell.transform.SetParent(ListMatchUI.transform);
				_matchCell.transform.localScale = new Vector3(1, 1, 1);
				Button tempButton = _matchCell.GetComponent<Button>();
				int matchID = _matchData.MatchID;
				tempButton.name = matchID.ToString();
				tempButton.onClick.AddListener(() =>
				{
					selectCell(matchID.ToString());
				});
			}
		}
		yield return true;
	}
}
