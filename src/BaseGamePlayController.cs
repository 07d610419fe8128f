/*
 * Runs the in-match screen for several table games. On start it builds or takes over a
 * MatchManager, seats its players on the UI slots, and then turns server events into changes to
 * that model and to the table UI. Responses come in through pasterDataResponse. While loading is
 * unfinished or the app is paused, they are held in listRespone. Most handlers parse on a worker
 * Task and then queue the Unity object work on UnityMainThreadDispatcher, so MatchManager is
 * touched from both threads. The buttons shown depend on whether a match is running and whether
 * the local player owns the table.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using BeardedManStudios.Threading;
using UnityEngine.SceneManagement;


/// <summary>
/// Generic over the seat controller type T, so UpdateUI, ResetMatchUI and the countdown calls use
/// the game's own controller component. Other code reads the base IngamePlayerController from the
/// same seat objects.
/// </summary>
public class BaseGamePlayController<T> : BaseGameController where T : IngamePlayerController
{
    /// <summary>
    /// Model of the current table. LoadUIStartScene replaces it with a fresh or handed-over
    /// instance before any response is handled.
    /// </summary>
    [SerializeField]
    public MatchManager _MatchManager;
    /// <summary>
    /// Responses received while isFinishLoad is false. pasterDataResponse appends to it, and
    /// OnApplicationPause replays it in arrival order on resume.
    /// </summary>
    public List<IDictionary> listRespone = new List<IDictionary>();
    /// <summary>
    /// Seat objects, paired by index with MatchManager.ListPlayer in UpdateUI. Seat 0 holds
    /// ListPlayer[0], and getEmtySlotOnTable never hands it out to a joining player.
    /// </summary>
    [SerializeField]
    public GameObject[] ListPlayerUI;
    [SerializeField]
    public GameObject CenterCard;

    [SerializeField]
    private Text TxtMatchDetail;
    [SerializeField]
    private Text TxtMatchMinbet;

    /// <summary>
    /// Match and lobby buttons. checkButton points any that are unassigned in the scene at btnTemd,
    /// so the SetActive and interactable calls below act on that object instead.
    /// </summary>
    [SerializeField]
    public GameObject BtnUpBo;
    [SerializeField]
    public GameObject BtnXemBai;
    [SerializeField]
    public GameObject BtnTo;
    [SerializeField]
    public GameObject BtnStart;
    [SerializeField]
    public GameObject BtnReady;
    [SerializeField]
    public GameObject BtnAllIn;

    [SerializeField]
    private GameObject notification;
    [SerializeField]
    private GameObject LoadingIngame;

    /// <summary>
    /// Placeholder that stands in for every button field left empty in the scene.
    /// </summary>
    [SerializeField]
    private GameObject btnTemd;
    /// <summary>
    /// Optional chat panel. Every use is null-checked, and it receives the match id once loading
    /// ends.
    /// </summary>
    [SerializeField]
    private GameObject PopupChatInGame;

    /// <summary>
    /// Optional centre card area, reset by ReadyAction, StartAction and ResetMatchUI.
    /// </summary>
    [SerializeField]
    public GameObject CenterPlayingCard;

    /// <summary>
    /// Countdown dialog. If it is not assigned, START_WAIT_MATCH or WAIT_NEXT_MATCH create it from
    /// the "UI/CounterTime" resource.
    /// </summary>
    public GameObject CounterStartGame;
    /// <summary>
    /// Marks the app as in-game, turns off background music, fills missing buttons, starts the load
    /// coroutine, and closes any loading popup carried over from the previous scene.
    /// </summary>
    protected override void Start()
    {
        base.Start();
        appConfig.InGame = true;
        if (MusicBg != null)
        {
            MusicBg.SetActive(false);
        }

        // StartCoroutine runs checkButton's body at once up to its yield, so the buttons are
        // filled before LoadUIStartScene starts and reaches BtnReady.
        StartCoroutine(this.checkButton());
        StartCoroutine(this.LoadUIStartScene());
        if (popupLoading != null)
        {
            DialogManager dialog = popupLoading.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>();
            dialog.CloseAction();
            // The object is destroyed 0.4 seconds after its close action is called. The field is
            // cleared at once so nothing later reaches the object being destroyed.
            Destroy(popupLoading, 0.4f);
            popupLoading = null;
        }
    }

    /// <summary>
    /// Skips the base per-frame work until loading has finished, and again while the app is paused.
    /// </summary>
    protected override void Update()
    {
        if (isFinishLoad == false)
        {
            return;
        }
        base.Update();
    }

    /// <summary>
    /// Pausing turns off isFinishLoad so new responses are held back. Resuming turns it back on and
    /// replays them.
    /// </summary>
    void OnApplicationPause(bool paused)
    {
        if (paused)
        {
            isFinishLoad = false;
        }
        else
        {
            // The flag must be true before the replay. Otherwise pasterDataResponse would add each
            // item back into the list being enumerated, and List enumeration throws when the list
            // changes.
            isFinishLoad = true;
            if (listRespone.Count > 0)
            {
                foreach (IDictionary r in listRespone)
                {
                    pasterDataResponse(r);
                }
                listRespone.Clear();
            }
        }
    }
    /// <summary>
    /// Swaps every missing button for btnTemd. If btnTemd is also unassigned, those fields stay
    /// null.
    /// </summary>
    IEnumerator checkButton()
    {
        if (BtnReady == null)
        {
            BtnReady = btnTemd;
        }
        if (BtnStart == null)
        {
            BtnStart = btnTemd;
        }
        if (BtnTo == null)
        {
            BtnTo = btnTemd;
        }
        if (BtnAllIn == null)
        {
            BtnAllIn = btnTemd;
        }
        if (BtnUpBo == null)
        {
            BtnUpBo = btnTemd;
        }
        if (BtnXemBai == null)
        {
            BtnXemBai = btnTemd;
        }
        yield return true;
    }

    /// <summary>
    /// Builds the table model from one of two hand-offs. GlobalData.newGame means this player just
    /// created the table and becomes its owner and only listed player. GlobalData.matchManager
    /// means the player joined an existing table. Each global is cleared after use so a later load
    /// does not pick it up again. With neither set, the new empty MatchManager is kept.
    /// </summary>
    IEnumerator LoadUIStartScene()
    {
        _MatchManager = new MatchManager();
        if (GlobalData.newGame != null)
        {
            _MatchManager.GameId = appConfig.gameID;
            _MatchManager.Capacity = GlobalData.newGame.Capacity;
            _MatchManager.OwnerID = myPlayer.Uid;
            _MatchManager.Match_id = GlobalData.newGame.Match_id;
            _MatchManager.MinBet = GlobalData.newGame.MinBet;
            // The owner's balance is taken from the creation data, then copied into the list entry
            // built below.
            myPlayer.Money = GlobalData.newGame.OwnerCash;
            UserModel userModel = new UserModel();
            userModel.Uid = myPlayer.Uid;
            userModel.Avatar = myPlayer.Avatar;
            userModel.Money = myPlayer.Money;
            userModel.Level = myPlayer.Level;
            userModel.UserName = myPlayer.UserName;
            userModel.Ready = true;
            userModel.Owner = true;
            _MatchManager.ListPlayer.Add(userModel);
            // Xocdia and baucua each need their own component data created and initialised on a
            // fresh table.
            if (_MatchManager.GameId == (int)GameID.xocdia)
            {
                _MatchManager.XocdiaComponent = new XocDiaComponent();
                _MatchManager.XocdiaComponent.Initcommon();
            }
            if (_MatchManager.GameId == (int)GameID.baucua)
            {
                _MatchManager.BauCuaComponent = new BauCuaComponentData();
                _MatchManager.BauCuaComponent.Initcommon();
            }
            GlobalData.newGame = null;
        }
        else if (GlobalData.matchManager != null)
        {
            _MatchManager = GlobalData.matchManager;
            GlobalData.matchManager = null;
            // For these two games the local player is swapped to index 0 so that UpdateUI puts
            // them on seat 0. For example, [A, B, me] becomes [me, B, A]: at i = 2, A moves to
            // index 2 and me to index 0.
            if (_MatchManager.GameId == (int)GameID.xocdia || _MatchManager.GameId == (int)GameID.baucua)
            {
                int i = 0;
                while (i < _MatchManager.ListPlayer.Count)
                {
                    UserModel _userData = _MatchManager.ListPlayer[i];
                    if (_userData.Uid == myPlayer.Uid)
                    {
                        UserModel u = _MatchManager.ListPlayer[0];
                        _MatchManager.ListPlayer[0] = _userData;
                        _MatchManager.ListPlayer[i] = u;
                        break;
                    }
                    i++;
                }
               
            }
        }
        // Runs after the reordering, because seats are assigned by list index.
        UpdateUI();
        updateMatchDetail();
        if (PopupChatInGame != null)
        {
            // The chat panel needs the match id, which is only known once the model is set.
            PopupChatInGame.GetComponent<ChatInGameController>()._matchID = this._MatchManager.Match_id;
        }
        // isFinishLoad only becomes true after this 0.2 second wait. Responses arriving earlier
        // are added to listRespone.
        yield return new WaitForSeconds(0.2f);
        MPHelper.DebugLog("isFinishLoad");
        isFinishLoad = true;
        // Xito, samloc and tienlen hide the mini game and tai xiu popups while at the table.
        if (_MatchManager.GameId == (int)GameID.xito || _MatchManager.GameId == (int)GameID.samloc || _MatchManager.GameId == (int)GameID.tienlen)
        {
            if (MiniGame != null)
            {
                MiniGame.SetActive(false);
            }
            if (PopupTaiXiu != null)
            {
                PopupTaiXiu.SetActive(false);
            }
        }
        // Loading always ends with ready and start hidden, whatever UpdateMyPlayerStatus set
        // inside UpdateUI.
        BtnReady.SetActive(false);
        BtnStart.SetActive(false);
    }

    // update ingame user
    public void UpdateUI()
    {
        // The first pass hides every seat and, for phom, resets its seat state. The second pass
        // shows one seat per listed player in list order and stores that seat as the player's
        // PlayerUI. With 5 players and 4 seats, the fifth player gets no PlayerUI from here.
        for (int i = 0; i < this.ListPlayerUI.Length; i++)
        {
            GameObject _player = this.ListPlayerUI[i];
            _player.GetComponent<IngamePlayerController>().UserUI.SetActive(false);
            if (_MatchManager.GameId == (int)GameID.phom)
            {
                _player.GetComponent<PhomPlayerController>().ResetPhomPlayer();
            }
        }
        for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
        {
            if (i < this.ListPlayerUI.Length)
            {
                GameObject _player = this.ListPlayerUI[i];
                // Data goes through the game's own controller type T, while the hiding pass above
                // uses the base type.
                _player.GetComponent<T>().UserUI.SetActive(true);
                _player.GetComponent<T>().UpdateData(_MatchManager.ListPlayer[i]);
                _MatchManager.ListPlayer[i].PlayerUI = _player;
            }
        }
        // Buttons depend on the player list just drawn, so they are refreshed last.
        UpdateMyPlayerStatus();
    }

    public void updateMatchDetail()
    {
        // Both text fields are optional. The detail line is built from the game id, match number,
        // match id and minimum bet.
        if (TxtMatchDetail != null)
        {
            TxtMatchDetail.text = MPHelper.getMatchDetailText(appConfig.gameID, _MatchManager.MatchNumb, _MatchManager.Match_id, _MatchManager.MinBet);
        }
        if (TxtMatchMinbet != null)
        {
            TxtMatchMinbet.text = MPHelper.FormatGameMoney(_MatchManager.MinBet);
        }
    }

    public void ShowNotificatonOnGame(string content)
    {
        // Clones the template at its own position and parents the clone under the template's
        // parent. The template itself is only read.
        var newNotification = Instantiate(notification, notification.transform.position, Quaternion.identity);
        newNotification.SetActive(true);
        newNotification.transform.SetParent(notification.transform.parent.transform);
        newNotification.GetComponent<NotificationController>().ChangeContent(content);
    }

    //for User join after
    public GameObject getEmtySlotOnTable()
    {
        // Starts at 1 and returns the first seat whose UserUI is inactive. It returns null once
        // every seat from index 1 up is in use.
        for (int i = 1; i < ListPlayerUI.Length; i++)
        {
            if (!ListPlayerUI[i].GetComponent<IngamePlayerController>().UserUI.activeSelf)
            {
                return ListPlayerUI[i];
            }
        }
        return null;
    }

    // UPDATE STATUS
    

    public virtual void UpdateMyPlayerStatus()
    {
        // Finds the local player in the model and sets the button set from it. During play,
        // observers get no action buttons, and seated players see them, clickable only on their
        // own turn. Outside play, ready and start are worked out and then hidden. Xocdia returns
        // before any button change. The method is virtual so each game can replace it.
        UserModel _player = _MatchManager.GetPlayerByUid(myPlayer.Uid);
        if (_player == null)
        {
            // The log shows how many players are listed when the local uid is not found among
            // them.
            MPHelper.DebugLog("UpdateMyPlayerStatus: ==>>> nulll " + _MatchManager.ListPlayer.Count);
        }
        if (_MatchManager.GameId == (int)GameID.xocdia)
        {
            return;
        }
        MPHelper.DebugLog("UpdateMyPlayerStatus " + _player.Owner + "  " + _MatchManager.IsPlaying);

        if (_MatchManager.IsPlaying)
        {
            BtnReady.SetActive(false);
            BtnStart.SetActive(false);
            if (_player.IsObserve)
            {
                BtnTo.SetActive(false);
                BtnAllIn.SetActive(false);
                BtnUpBo.SetActive(false);
                BtnXemBai.SetActive(false);
            }
            else
            {
                BtnTo.SetActive(true);
                BtnAllIn.SetActive(true);
                BtnUpBo.SetActive(true);
                BtnXemBai.SetActive(true);
                // Each action button is clickable only when curTurnId equals the local uid. For
                // example, with curTurnId 42 and uid 42 all four are enabled, and with 17 all four
                // are greyed out.
                BtnTo.GetComponent<Button>().interactable = (_player.Uid == _MatchManager.curTurnId);
                BtnAllIn.GetComponent<Button>().interactable = (_player.Uid == _MatchManager.curTurnId);
                BtnUpBo.GetComponent<Button>().interactable = (_player.Uid == _MatchManager.curTurnId);
                BtnXemBai.GetComponent<Button>().interactable = (_player.Uid == _MatchManager.curTurnId);
            }
        }
        else
        {
            // Ready goes to a non-owner and Start to the owner, and the four match actions are
            // hidden.
            BtnReady.SetActive(!_player.Owner);
            BtnStart.SetActive(_player.Owner);

            BtnTo.SetActive(false);
            BtnAllIn.SetActive(false);
            BtnUpBo.SetActive(false);
            BtnXemBai.SetActive(false);
            // Ready stays clickable only while the player has not readied yet.
            BtnReady.GetComponent<Button>().interactable = (_player.Ready == false);
            BtnStart.GetComponent<Button>().interactable = true;
            BtnReady.SetActive(false);
            BtnStart.SetActive(false);
        }
    }

    // pasterData Response
    public override void pasterDataResponse(IDictionary response)
    {
        // Entry point for every server response. It holds the response back if loading is
        // unfinished, lets the base class handle it, and then dispatches on the event id. A
        // response with no SENDER stops after the base handling. A response with sender 0 stops
        // after the loading overlay is hidden.
        if (isFinishLoad == false)
        {
            listRespone.Add(response);
            return;
        }
        base.pasterDataResponse(response);
        if (response[EventParams.SENDER] == null)
        {
            return;
        }
        string _evenID = response[EventParams.ID_EVENT].ToString();
        int _sender = Convert.ToInt32(response[EventParams.SENDER].ToString());

        // Any non-zero event hides the overlay opened by showProgressLoadingIngame. The change
        // goes through the dispatcher because Unity objects may only be changed on the main
        // thread.
        if (int.Parse(_evenID) != 0)
        {
            UnityMainThreadDispatcher.Instance().Enqueue(() =>
            {
                LoadingIngame.SetActive(false);
            });
        }
        if (_sender == 0)
        {
            return;
        }

        #region network send tag
        // Each case reads its own keys from the response. Where a key's role is clear from how it
        // is used, the case comment names it.
        switch (int.Parse(_evenID))
        {
            // The uid that readied is in "3". Unknown uids are ignored.
            case (int)EventID.PLAYER_READY: //case 61: 
                {
                    Task.Run(() =>
                    {
                        int uid = int.Parse(response["3"].ToString());
                        UserModel _playerReady = _MatchManager.GetPlayerByUid(uid);
                        if (_playerReady != null)
                        {
                            UnityMainThreadDispatcher.Instance().Enqueue(() =>
                            {
                                MPSoundManager.getInstance().PlaySound("ready");
                                _playerReady.Ready = true;
                                _playerReady.PlayerUI.GetComponent<IngamePlayerController>().UserReady(_playerReady.Ready);
                                // For the local player, only the ready button is disabled.
                                if (_playerReady.Uid == myPlayer.Uid)
                                { // mine player
                                    BtnReady.GetComponent<Button>().interactable = false;
                                }
                                else if (_MatchManager.IsPlaying)
                                {
                                    _MatchManager.IsPlaying = false;
                                    StopCoroutine(this.reloadMatch());
                                    StartCoroutine(this.reloadMatch());
                                    showProgressLoading("Đang tải dữ liệu ...");

                                }
                            });
                        }
                    });
                    break;
                }
            // Calls the countdown with time 0 and false, the same call START_WAIT_MATCH makes with
            // a real time and true.
            case (int)EventID.MATCH_START: //case 3:
                {
                    if (CounterStartGame != null)
                    {
                        CounterStartGame.GetComponent<CanvasManager>().Dialog.GetComponent<AutoStartGameComponent>().ShowCouterTime<T>(0, false, this);
                    }
                    break;
                }
            case (int)EventID.PLAYER_JOIN: //case 60:
                {
                    Task.Run(() =>
                    {
                        UserModel _playerJoined = new UserModel();
                        // A player who is already listed is someone returning, so only the left
                        // flag is cleared. A new player is added to the list and given a seat on
                        // the main thread.
                        _playerJoined.PasterDataJoined(response);
                       
                        // The lookup runs on the worker thread, while the list addition below
                        // happens later on the main thread.
                        UserModel _player = _MatchManager.GetPlayerByUid(_playerJoined.Uid);
                        if (_player != null)
                        {
                            _player.IsOutGame = false;
                        }
                        else
                        {
                            MPHelper.DebugLog("MATCH_JOINED: " + _playerJoined.UserName);
                            UnityMainThreadDispatcher.Instance().Enqueue(() =>
                            {
                                _MatchManager.ListPlayer.Add(_playerJoined);
                                MPSoundManager.getInstance().PlaySound("join");
                                // getEmtySlotOnTable returns null when the table is full; the
                                // player is then listed without a seat, as UpdateUI does.
                                GameObject userUiJoin = getEmtySlotOnTable();
                                if (userUiJoin == null) return;
                                userUiJoin.GetComponent<IngamePlayerController>().UserUI.SetActive(true);
                                userUiJoin.GetComponent<IngamePlayerController>().UpdateData(_playerJoined);
                                // The seat is reset after the data is applied, so leftovers from a
                                // previous occupant are cleared.
                                userUiJoin.GetComponent<IngamePlayerController>().ResetUI();
                                _playerJoined.PlayerUI = userUiJoin;
                            });
                        }
                    });
                    break;
                }
            // A player leaves the table through this event. "8", when present, must equal the
            // match id or the event is ignored. "3" is the uid leaving, and "z" is an optional new
            // owner. If "z" names someone other than the current owner, ownership moves; otherwise
            // the player in "3" is treated as kicked.
            case (int)EventID.PLAY_FINISHED: //case 63:
                {
                    Task.Run(() =>
                    {
                        // For example, "8" = 1205 with Match_id "1207" drops the event. Match_id
                        // must parse as an int for this comparison.
                        if (response["8"] != null && int.Parse(response["8"].ToString()) != int.Parse( _MatchManager.Match_id)) return;
                        string textTemp = "chủ bàn";
                        if (_MatchManager.GameId == (int)GameID.chan)
                        {
                            textTemp = "CHƯƠNG";
                        }
                        int newOwner = 0;
                        if (response["z"] != null)
                        {
                            newOwner = int.Parse(response["z"].ToString());
                        }
                        // "3" is read without a null check.
                        int uidKick = int.Parse(response["3"].ToString());
                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            // The handover runs only for a positive owner uid that differs from
                            // OwnerID. Any other "z" value falls through to the kick branch.
                            if (newOwner > 0 && newOwner != _MatchManager.OwnerID)
                            {
                                //--->update new Owner
                                for (int j = 0; j < _MatchManager.ListPlayer.Count; j++)
                                {
                                    // Only the player whose uid equals newOwner keeps the Owner
                                    // flag. Every other listed player has it cleared.
                                    _MatchManager.ListPlayer[j].Owner = (_MatchManager.ListPlayer[j].Uid == newOwner) ? true : false;
                                }
                                UserModel n_owner = _MatchManager.GetPlayerByUid(newOwner);
                                UserModel quit_owner = _MatchManager.GetPlayerByUid(uidKick);
                                // If either player is not listed, the callback ends here, so
                                // OwnerID and the buttons are left unchanged.
                                if (n_owner == null || quit_owner == null) return;

                                n_owner.Ready = true;
                                n_owner.Owner = true;
                                quit_owner.Ready = false;
                                quit_owner.Owner = false;

                                n_owner.PlayerUI.GetComponent<IngamePlayerController>().UpdateData(n_owner);

                                // In chan the departing owner also leaves the table. If that is
                                // the local player, the client returns to RoomScene with kickOut
                                // set.
                                if (_MatchManager.GameId == (int)GameID.chan)
                                {
                                    if (quit_owner.Uid == myPlayer.Uid)
                                    {
                                        appConfig.kickOut = true;
                                        SceneManager.LoadScene("RoomScene");
                                    }
                                    else if (n_owner.Uid == myPlayer.Uid && myPlayer.Owner == false)
                                    {
                                        showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                        myPlayer.Owner = true;
                                    }
                                    else if (n_owner.Uid != _MatchManager.OwnerID)
                                    {
                                        ShowNotificatonOnGame("Người chơi " + n_owner.UserName + " đã trở thành " + textTemp + ".");
                                    }

                                    UICancelMatch(uidKick);
                                    _MatchManager.RemovePlayerOut(quit_owner);
                                }
                                else
                                {
                                    // In the other games the previous owner stays seated, with a
                                    // redrawn seat and a notice if it was the local player.
                                    quit_owner.PlayerUI.GetComponent<IngamePlayerController>().UpdateData(quit_owner);

                                    if (quit_owner.Uid == myPlayer.Uid)
                                    {
                                        showNotificationmsg("Bạn đã mất quyền " + textTemp + " vì không bắt đầu trận đấu.");
                                        myPlayer.Owner = false;
                                    }
                                    else if (n_owner.Uid == myPlayer.Uid && myPlayer.Owner == false)
                                    {
                                        if (
                                        _MatchManager.GameId == (int)GameID.chan)
                                        {
                                            showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                        }
                                        else
                                        {
                                            showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                        }
                                        myPlayer.Owner = true;
                                    }
                                    else if (n_owner.Uid != _MatchManager.OwnerID)
                                    {
                                        ShowNotificatonOnGame("Người chơi " + n_owner.UserName + " đã trở thành " + textTemp + ".");
                                    }
                                }
                                // OwnerID is written last, so the notice branches above compare
                                // against the previous owner.
                                _MatchManager.OwnerID = newOwner;
                            }
                            else
                            {
                                // Without a handover, the uid in "3" is treated as kicked. The
                                // local player is sent to RoomScene, and anyone else is cleared
                                // from the UI and the model.
                                UserModel _lostPlayer = _MatchManager.GetPlayerByUid(uidKick);
                                if (_lostPlayer.Uid == myPlayer.Uid)
                                {
                                    ShowNotificatonOnGame("Bạn bị kick ra khỏi bàn.");
                                    appConfig.kickOut = true;
                                    SceneManager.LoadScene("RoomScene");
                                }
                                else
                                {
                                    ShowNotificatonOnGame("Người chơi " + _lostPlayer.UserName + " bị kick ra khỏi bàn.");
                                    UICancelMatch(uidKick);
                                    _MatchManager.RemovePlayerOut(_lostPlayer);
                                }
                            }
                            // Refreshes the buttons after either branch, unless the early return
                            // at the handover was taken.
                            UpdateMyPlayerStatus();
                        });
                    });
                    break;
                }
            // "3" is the uid leaving. For the local player, the balance is taken from "5", or from
            // "6" if "5" is absent, before returning to RoomScene.
            case (int)EventID.QUIT_MATCH: //case 6: UICancelMatch
                {
                    Task.Run(() =>
                    {
                        string textTemp = "chủ bàn";
                        if (_MatchManager.GameId == (int)GameID.chan)
                        {
                            textTemp = "CHƯƠNG";
                        }
                        int uidQuit = int.Parse(response["3"].ToString());
                        if (uidQuit == myPlayer.Uid)
                        {
                            UnityMainThreadDispatcher.Instance().Enqueue(() =>
                            {
                                if (response["5"] != null)
                                {
                                    myPlayer.Money = long.Parse(response["5"].ToString());
                                }
                                else if (response["6"] != null)
                                {
                                    myPlayer.Money = long.Parse(response["6"].ToString());
                                }
                                SceneManager.LoadScene("RoomScene");
                            });
                        }
                        else
                        {
                            UnityMainThreadDispatcher.Instance().Enqueue(() =>
                            {
                                // Any other leaver is looked up on the main thread, then cleared
                                // from the UI and removed at the end of this callback.
                                UserModel _loser = _MatchManager.GetPlayerByUid(uidQuit);
                                if (response["z"] != null)
                                {
                                    int newOwner = int.Parse(response["z"].ToString());
                                    // Ownership moves only while no match is running and only to a
                                    // positive uid different from OwnerID.
                                    if (newOwner > 0 && _MatchManager.IsPlaying == false && newOwner != _MatchManager.OwnerID)
                                    {
                                        //--->update new Owner
                                        for (int j = 0; j < _MatchManager.ListPlayer.Count; j++)
                                        {
                                            _MatchManager.ListPlayer[j].Owner = (_MatchManager.ListPlayer[j].Uid == newOwner) ? true : false;
                                        }

                                        //for phả làng
                                        if (_MatchManager.GameId == (int)GameID.xocdia ||
                                         _MatchManager.GameId == (int)GameID.baucua)
                                        {
                                            // Xocdia and baucua stop after removing the leaver, so
                                            // UICancelMatch and the notices are skipped for them.
                                            _MatchManager.RemovePlayerOut(_loser);
                                            return;
                                        }

                                        UserModel n_owner = _MatchManager.GetPlayerByUid(newOwner);
                                        UserModel quit_owner = _MatchManager.GetPlayerByUid(uidQuit);
                                        // Returning here ends the whole callback, so in this case
                                        // the leaver is not cleared or removed further down.
                                        if (n_owner == null || quit_owner == null) return;

                                        n_owner.Ready = true;
                                        n_owner.Owner = true;
                                        quit_owner.Ready = false;
                                        quit_owner.Owner = false;

                                        n_owner.PlayerUI.GetComponent<IngamePlayerController>().UpdateData(n_owner);
                                        quit_owner.PlayerUI.GetComponent<IngamePlayerController>().UpdateData(quit_owner);
                                        if (quit_owner.Uid == myPlayer.Uid)
                                        {
                                            showNotificationmsg("Bạn đã mất quyền " + textTemp + " vì không bắt đầu trận đấu.");
                                            myPlayer.Owner = false;
                                        }
                                        else if (n_owner.Uid == myPlayer.Uid && myPlayer.Owner == false)
                                        {
                                            if (_MatchManager.GameId == (int)GameID.chan)
                                            {
                                                showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                            }
                                            else
                                            {
                                                showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                            }
                                            myPlayer.Owner = true;
                                        }
                                        else if (n_owner.Uid != _MatchManager.OwnerID)
                                        {
                                            ShowNotificatonOnGame("Người chơi " + n_owner.UserName + " đã trở thành " + textTemp + ".");
                                        }
                                        // UpdateMyPlayerStatus reads the Owner flags set above,
                                        // not OwnerID, so running it before OwnerID changes still
                                        // gives the new owner's buttons.
                                        UpdateMyPlayerStatus();
                                        _MatchManager.OwnerID = newOwner;
                                    }
                                }
                                UICancelMatch(uidQuit);
                                _MatchManager.RemovePlayerOut(_loser);
                            });
                        }
                    });
                    break;
                }
            // Marks the match over and, except in xocdia and baucua, applies an owner change from
            // "z". A missing "z", a "z" equal to the current owner, or a "z" naming an unlisted
            // player changes nothing further.
            case (int)EventID.MATCH_ENDED: // case 5: END game logic

                {
                    Task.Run(() =>
                    {
                        // Written from the worker thread, before any queued callback runs.
                        _MatchManager.IsPlaying = false;
                        string textTemp = "chủ bàn";
                        if (_MatchManager.GameId == (int)GameID.chan)
                        {
                            textTemp = "CHƯƠNG";
                        }
                        if (_MatchManager.GameId == (int)GameID.xocdia ||
                            _MatchManager.GameId == (int)GameID.baucua)
                        {
                            return;
                        }

                        //update ower
                        if (response["z"] != null)
                        {
                            int newOwner = int.Parse(response["z"].ToString());
                            if (newOwner == _MatchManager.OwnerID)
                            {
                                return;
                            }
                            UserModel _newOwner = _MatchManager.GetPlayerByUid(newOwner);
                            if (_newOwner != null)
                            {
                                //--->update new Owner
                                for (int j = 0; j < _MatchManager.ListPlayer.Count; j++)
                                {
                                    // The Owner flags are rewritten on the worker thread. Ready
                                    // and the notices are applied later on the main thread.
                                    _MatchManager.ListPlayer[j].Owner = _MatchManager.ListPlayer[j].Uid == newOwner ? true : false;
                                }
                                // The notice branches compare against the previous owner. The
                                // queued callback runs on a later frame, after OwnerID may already
                                // have been set below, so the previous owner is kept here.
                                int oldOwner = _MatchManager.OwnerID;
                                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                                {
                                    _newOwner.Ready = true;
                                    _newOwner.Owner = true;
                                    if (oldOwner == myPlayer.Uid && _newOwner.Uid != myPlayer.Uid)
                                    {
                                        ShowNotificatonOnGame("Bạn đã mất quyền " + textTemp + ".");
                                        myPlayer.Owner = false;
                                    }
                                    else if (_newOwner.Uid == myPlayer.Uid && myPlayer.Owner == false)
                                    {
                                        if (_MatchManager.GameId == (int)GameID.chan)
                                        {
                                            showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                        }
                                        else
                                        {
                                            showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                        }
                                        myPlayer.Owner = true;
                                    }
                                    else if (_newOwner.Uid != oldOwner)
                                    {
                                        ShowNotificatonOnGame("Người chơi " + _newOwner.UserName + " đã trở thành " + textTemp + ".");
                                    }
                                });
                                // In chan, OwnerID is not updated by this event.
                                if (_MatchManager.GameId != (int)GameID.chan)
                                {
                                    _MatchManager.OwnerID = newOwner;
                                }
                            }
                        }
                    });
                    break;
                }
            // Same flow as MATCH_ENDED, but the new owner comes from "a". The "you became owner"
            // notice also does not check myPlayer.Owner first.
            case (int)EventID.TU_CHIEN_WIN:
                {
                    Task.Run(() =>
                    {
                        _MatchManager.IsPlaying = false;
                        string textTemp = "chủ bàn";
                        if (_MatchManager.GameId == (int)GameID.chan)
                        {
                            textTemp = "CHƯƠNG";
                        }
                        if (_MatchManager.GameId == (int)GameID.xocdia ||
                            _MatchManager.GameId == (int)GameID.baucua)
                        {
                            return;
                        }

                        //update ower
                        if (response["a"] != null)
                        {
                            int newOwner = int.Parse(response["a"].ToString());
                            if (newOwner == _MatchManager.OwnerID)
                            {
                                return;
                            }
                            UserModel _newOwner = _MatchManager.GetPlayerByUid(newOwner);
                            if (_newOwner != null)
                            {
                                //--->update new Owner
                                for (int j = 0; j < _MatchManager.ListPlayer.Count; j++)
                                {
                                    _MatchManager.ListPlayer[j].Owner = _MatchManager.ListPlayer[j].Uid == newOwner ? true : false;
                                }
                                // Captured for the same reason as in MATCH_ENDED, because OwnerID
                                // may change before the queued callback runs.
                                int oldOwner = _MatchManager.OwnerID;
                                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                                {
                                    _newOwner.Ready = true;
                                    _newOwner.Owner = true;
                                    if (oldOwner == myPlayer.Uid && _newOwner.Uid != myPlayer.Uid)
                                    {
                                        ShowNotificatonOnGame("Bạn đã mất quyền " + textTemp + ".");
                                        myPlayer.Owner = false;
                                    }
                                    else if (_newOwner.Uid == myPlayer.Uid)
                                    {
                                        if (_MatchManager.GameId == (int)GameID.chan)
                                        {
                                            showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                        }
                                        else
                                        {
                                            showNotificationmsg("Bạn trở thành " + textTemp + " mới.");
                                        }
                                        myPlayer.Owner = true;
                                    }
                                    else if (_newOwner.Uid != oldOwner)
                                    {
                                        ShowNotificatonOnGame("Người chơi " + _newOwner.UserName + " đã trở thành " + textTemp + ".");
                                    }
                                });
                                if (_MatchManager.GameId != (int)GameID.chan)
                                {
                                    _MatchManager.OwnerID = newOwner;
                                }
                            }
                        }
                    });
                    break;
                }
            // "a" is the sender's name and "2" is the text. The sender's seat is found by name, so
            // an unknown name only updates the chat panel.
            case (int)EventID.CHAT: //case 70:
                {
                    Task.Run(() =>
                    {
                        RoomChatModel chatModel = new RoomChatModel();
                        chatModel.userName = response["a"].ToString();
                        chatModel.msg = response["2"].ToString();
                        // The name lookup runs on the worker thread, and its result is used later
                        // on the main thread.
                        UserModel _playerChat = _MatchManager.GetPlayerByName(chatModel.userName);
                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            if (PopupChatInGame != null)
                            {
                                PopupChatInGame.GetComponent<ChatInGameController>().UpdateChat(chatModel);
                            }
                            if (_playerChat != null)
                            {
                                _playerChat.PlayerUI.GetComponent<IngamePlayerController>().PlayerChat(chatModel.msg);
                            }
                        });
                    });
                    break;
                }
            // "5" is the new balance and "6" the amount received. myPlayer.Money is set at once.
            // During a match the notice says the balance applies after the round, and the seat is
            // not redrawn. Otherwise the seat's money is updated.
            case (int)EventID.POPUP_MONEY: //case 97:      
                {
                    Task.Run(() =>
                    {
                        // Int64.Parse throws if either key is missing or not numeric, and the Task
                        // then ends without a callback.
                        Int64 cash = Int64.Parse(response["5"].ToString());
                        Int64 MoneyAdd = Int64.Parse(response["6"].ToString());
                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            myPlayer.Money = cash;
                            if (topController.PlayerUI != null && myPlayer != null)
                            {
                                topController.PlayerUI.GetComponent<OutGamePlayerController>().UpdatePlayerMoney(myPlayer);
                            }
                            if (_MatchManager.IsPlaying == true)
                            {
                                showNotificationmsg("Bạn đã nhận được " + MPHelper.FormatGameMoney(MoneyAdd) + " " + appConfig.gameConFig.Currency + ", số tiền sẽ được cập nhật sau khi kết thúc ván chơi.");
                            }
                            else
                            {
                                showNotificationmsg("Bạn đã nhận được " + MPHelper.FormatGameMoney(MoneyAdd) + appConfig.gameConFig.Currency + ". Số dư hiện tại là " + MPHelper.FormatGameMoney(cash) + appConfig.gameConFig.Currency);

                                UserModel u = _MatchManager.GetPlayerByUid(myPlayer.Uid);
                                u.Money = myPlayer.Money;
                                u.PlayerUI.GetComponent<IngamePlayerController>().UpdatePlayerMoney(u);
                            }
                        });
                    });
                    break;
                }
            // Parses the profile on the worker thread, then opens a new profile popup with the
            // transfer button hidden.
            case (int)EventID.GET_PROFILE: // case 67: 
                {
                    Task.Run(() =>
                    {
                        ProfileModel profileModel = new ProfileModel();
                        profileModel.PasterDataInGame(response);
                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            GameObject popupUserProfile = Instantiate(GameUIInstance.GetPopupUserProfile());
                            popupUserProfile.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
                            popupUserProfile.GetComponent<CanvasManager>().Dialog.GetComponent<ProfileCompoment>().setDataProfile(profileModel);
                            popupUserProfile.GetComponent<CanvasManager>().Dialog.GetComponent<ProfileCompoment>().btnChuyenGem.SetActive(false);
                            if (_MatchManager.GameId == (int)GameID.samloc ||
                                _MatchManager.GameId == (int)GameID.catte ||
                                _MatchManager.GameId == (int)GameID.tala ||
                                _MatchManager.GameId == (int)GameID.maubinh ||
                                _MatchManager.GameId == (int)GameID.tienlen ||
                                _MatchManager.GameId == (int)GameID.chan ||
                                _MatchManager.GameId == (int)GameID.xito ||
                                _MatchManager.GameId == (int)GameID.phom)
                            {
                                // The kick button appears only in the listed games, only for the
                                // table owner, and only on another player's profile. The popup
                                // gets the match id so it can address the kick.
                                if (_MatchManager.OwnerID == myPlayer.Uid && profileModel.Uid != myPlayer.Uid)
                                {
                                    popupUserProfile.GetComponent<CanvasManager>().Dialog.GetComponent<ProfileCompoment>().btnKick.SetActive(true);
                                    popupUserProfile.GetComponent<CanvasManager>().Dialog.GetComponent<ProfileCompoment>()._matchID = _MatchManager.Match_id;
                                }
                            }
                        });
                    });
                    break;
                }
            // Ignored while a match is running. "a" gives the countdown in seconds and defaults to
            // 10.
            case (int)EventID.START_WAIT_MATCH://case 8: 
                {
                    Task.Run(() =>
                    {
                        if (_MatchManager.IsPlaying)
                        {
                            return;
                        }

                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            int time = 10;
                            if (response["a"] != null)
                            {
                                // short.Parse accepts up to 32767; a larger or non-numeric value
                                // throws and ends the callback.
                                time = short.Parse(response["a"].ToString());
                               
                            }
                            if (CounterStartGame == null)
                            {
                                // The countdown dialog is created from resources only the first
                                // time and then reused.
                                GameObject counterTime = Resources.Load("UI/CounterTime") as GameObject;
                                CounterStartGame = UnityEngine.Object.Instantiate(counterTime);
                                CounterStartGame.GetComponent<CanvasManager>().Dialog.GetComponent<AutoStartGameComponent>().ShowCouterTime<T>(time, true, this);
                            }
                            else
                            {
                                CounterStartGame.GetComponent<CanvasManager>().Dialog.GetComponent<AutoStartGameComponent>().ShowCouterTime<T>(time, true, this);
                            }
                        });
                    });
                    break;
                }
            case (int)EventID.WAIT_NEXT_MATCH:// case 9: 
                {
                    // Queued straight to the main thread with no worker Task, because nothing
                    // needs parsing.
                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        if (CounterStartGame == null)
                        {
                            GameObject counterTime = Resources.Load("UI/CounterTime") as GameObject;
                            CounterStartGame = UnityEngine.Object.Instantiate(counterTime);
                            CounterStartGame.GetComponent<CanvasManager>().Dialog.GetComponent<AutoStartGameComponent>().ShowWaittingText();
                        }
                        else
                        {
                            CounterStartGame.GetComponent<CanvasManager>().Dialog.GetComponent<AutoStartGameComponent>().ShowWaittingText();
                        }
                    });
                    break;
                }
        }
        #endregion
    }

    //for after
    public virtual void UICancelMatch(int uid)
    {
    }

    //UI ACTION
    public void ReadyAction()
    {
        // Sends the ready request, then clears every listed player's seat and the centre cards for
        // the next round.
        UDPConnection.getInstance().sendRequest(RequestDataModel.ReadyAction(_MatchManager.Match_id));
        for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
        {
            // Uses each player's PlayerUI, which UpdateUI or PLAYER_JOIN set.
            _MatchManager.ListPlayer[i].PlayerUI.GetComponent<IngamePlayerController>().ResetUI();
        }
        if (CenterPlayingCard != null)
        {
            CenterPlayingCard.GetComponent<CenterCardPlaying>().ResetCardPlay();
        }
    }

    public void StartAction()
    {
        // Same reset as ReadyAction, after sending the owner's start request.
        UDPConnection.getInstance().sendRequest(RequestDataModel.StartMatchAction(_MatchManager.Match_id));
        for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
        {
            _MatchManager.ListPlayer[i].PlayerUI.GetComponent<IngamePlayerController>().ResetUI();
        }
        if (CenterPlayingCard != null)
        {
            CenterPlayingCard.GetComponent<CenterCardPlaying>().ResetCardPlay();
        }
    }

    public override void BackAction()
    {
        // Asks for confirmation. Only the OK button is wired here, to QuitMatch.
        GameObject popupConfirm = Instantiate(GameUIInstance.GetPopup());
        popupConfirm.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Bạn có muốn thoát game không?");
        popupConfirm.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
        Button btnOK = popupConfirm.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1.GetComponent<Button>();
        btnOK.onClick.AddListener(delegate ()
        {
            this.QuitMatch();
        });
    }

    public void QuitMatch()
    {
        // Only sends the request and shows progress. The scene change comes when the QUIT_MATCH
        // response names the local uid.
        UDPConnection.getInstance().sendRequest(RequestDataModel.QuitMatch(_MatchManager.Match_id));
        showProgressLoading("Thoát game...");
    }

    public void ChatAction()
    {
        // Toggles the chat panel and does nothing if it is not assigned.
        if (PopupChatInGame != null)
        {
            if (PopupChatInGame.activeSelf)
            {
                PopupChatInGame.SetActive(false);
            }
            else
            {
                PopupChatInGame.SetActive(true);
            }
        }
    }

    public void MoneyAction() { }

    public void showProgressLoadingIngame(string msg)
    {
        // The overlay stays up until pasterDataResponse receives a response with a non-zero event
        // id.
        LoadingIngame.SetActive(true);
        DialogManager dialog = LoadingIngame.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>();
        dialog.contentText.text = msg;
    }

    public IEnumerator ShowWinMoney(Int64 moneyWin, GameObject target, float delay)
    {
        // A zero amount ends the coroutine before the delay, so nothing is shown.
        if (moneyWin == 0)
        {
            yield break;
        }
        yield return new WaitForSeconds(delay);
        MPHelper.DebugLog("win money:  " + moneyWin);
        string resourceUrl = "prefab/money_text";
        GameObject moneyPref = Resources.Load(resourceUrl) as GameObject;
        // The money label is created at the target's position and parented to it.
        var money = Instantiate(moneyPref, target.transform.position, Quaternion.identity);
        money.name = "money_text";
        money.SetActive(true);
        money.transform.SetParent(target.transform);
        money.GetComponent<NumberController>().Init(moneyWin);
        // The label is destroyed after 4 seconds.
        Destroy(money,4);
    }

    public void InGameAction(int _action)
    {
        // The int comes from a UI binding and is cast to InGameTag. Values matching no case do
        // nothing.
        InGameTag inGameTag = (InGameTag)_action;
        switch (inGameTag)
        {
            case InGameTag.TagBack:
                {
                    // Repeats BackAction's confirmation flow. TagBackBacay reaches the same popup
                    // by calling BackAction.
                    GameObject popupConfirm = Instantiate(GameUIInstance.GetPopup());
                    popupConfirm.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Bạn có muốn thoát game không?");
                    popupConfirm.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
                    Button btnOK = popupConfirm.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1.GetComponent<Button>();
                    btnOK.onClick.AddListener(delegate ()
                    {
                        this.QuitMatch();
                    });
                    break;
                }
            case InGameTag.TagChat:
                {
                    break;
                }
            case InGameTag.TagMoney:
                {
                    break;
                }
            case InGameTag.TagNetWork:
                {
                    break;
                }
            case InGameTag.TagInvited:
                {
                    break;
                }
            case InGameTag.TagBackBacay:
                {
                    BackAction();
                    break;
                }
            case InGameTag.TagSetting:
                {
                    // Opens a new settings popup each time it is chosen.
                    GameObject popupSetting = Instantiate(GameUIInstance.GetPopupSetting());
                    popupSetting.SetActive(true);
                    popupSetting.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
                    break;
                }
        }
    }

    /// <summary>
    /// After 1.5 seconds, redraws every player's money and clears bets. Players flagged IsOutGame
    /// are then handled: the local player goes to RoomScene with their kick message, and others are
    /// cleared from the UI. Each flagged player is also removed from the model.
    /// </summary>
    public IEnumerator UpdatePlayerEnd()//for EventID.MATCH_ENDED
    {
        yield return new WaitForSeconds(1.5f);
        // Loops over a copy, so the loop is unaffected if RemovePlayerOut changes ListPlayer.
        List<UserModel> newList = new List<UserModel>(_MatchManager.ListPlayer);
        int i = 0;
        while (i < newList.Count)
        {
            UserModel _user = newList[i];
            _user.PlayerUI.GetComponent<IngamePlayerController>().UpdatePlayerMoney(_user);
            _user.MoneyBet = 0;
            if (_user.IsOutGame)
            {
                if (_user.Uid == myPlayer.Uid)
                {
                    myPlayer.kickOutMsg = _user.kickOutMsg;
                    myPlayer.IsOutGame = true;
                    goToScecen("RoomScene");
                }
                else
                {
                    this.UICancelMatch(_user.Uid);
                }
                _MatchManager.RemovePlayerOut(_user);
            }
            i++;
        }
        // Frees assets no longer referenced once the round's UI has been torn down.
        Resources.UnloadUnusedAssets();
    }

    public IEnumerator ResetMatchUI()//for EventID.MATCH_ENDED
    {
        // After 6 seconds the seats and centre cards are reset, but only if no new match has
        // started in the meantime.
        yield return new WaitForSeconds(6f);
        if (_MatchManager.IsPlaying == false)
        {
            for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
            {
                _MatchManager.ListPlayer[i].PlayerUI.GetComponent<T>().ResetUI();
            }
            if (CenterPlayingCard != null)
            {
                CenterPlayingCard.GetComponent<CenterCardPlaying>().ResetCardPlay();
            }
        }
    }

    //move
    public void moveChip(GameObject from, GameObject to)
    {
    }

    /// <summary>
    /// Lerps from the chip's current position with a t that grows by deltaTime each frame. Lerp
    /// clamps t at 1, where it returns the target exactly, so the loop ends within about a second.
    /// At 60 fps, t reaches 1 after roughly 60 frames.
    /// </summary>
    private IEnumerator MoveFunction(GameObject chipmove, Vector3 to)
    {
            float timeSinceStarted = 0f;
            while (true)
            {
                timeSinceStarted += Time.deltaTime;
                chipmove.transform.position = Vector3.Lerp(chipmove.transform.position, to, timeSinceStarted);

                // If the object has arrived, stop the coroutine
                if (chipmove.transform.position == to)
                {
                    yield break;
                }

                // Otherwise, continue next frame
                yield return null;
            }

    }

    /// <summary>
    /// After 0.1 seconds, sends a join request for the current match and game so the server resends
    /// the table state. PLAYER_READY triggers it.
    /// </summary>
    public IEnumerator reloadMatch()
    {
        yield return new WaitForSeconds(0.1f);
        UDPConnection.getInstance().sendRequest(RequestDataModel.JoinGame(false, _MatchManager.Match_id, _MatchManager.GameId));
    }

}
