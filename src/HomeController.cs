/*
 * Drives the lobby screen after login. On start it marks the UDP connection as logged in, shows
 * the unread-message badge and keeps one background music object alive across scenes. It then
 * either rejoins a pending match or shows the news popup once per app run. Game buttons set
 * appConfig.gameID and load the Tai Xiu, room or admin room scene, with a scale tween as feedback.
 * Server responses reach pasterDataResponse, which refreshes the event and headline texts and
 * opens invitation popups, handing UI work to the main thread.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;
using BeardedManStudios.Threading;

public class HomeController : BaseGameController
{
    [SerializeField] private GameObject BgMusic;
    [SerializeField] private Text TxtEventRate;
    [SerializeField] private Text TxtEventMsg;
    [SerializeField]
    GameObject UnReadMsg;
    [SerializeField]
    GameObject ThongBao;
    [SerializeField]
    Text TxtUnReadMsg;
    [SerializeField]
    GameObject BtnCashOut;
    [SerializeField]
    ScrollRect ScrollGame;
    [SerializeField]
    GameObject ArrowLeft, ArrowRight;
    [SerializeField]
    GameObject MiniGameTemd;
    [SerializeField]
    GameObject GamePhom;
    /// <summary>
    /// Set while a SelectGame2 coroutine is pending so repeated taps are ignored; SelectGame2
    /// clears it after its delay.
    /// </summary>
    bool isSelectGame = false;
    /// <summary>
    /// Button that was tapped last; ScaleButton1 shrinks it back to normal size when the grow tween
    /// ends.
    /// </summary>
    GameObject _btnGameSelect;
    protected override void Start()
    {
        base.Start();
        UDPConnection.getInstance().setLogged(true);
        if (myPlayer.UnreadMsg > 0)
        {
            UnReadMsg.SetActive(true);
            TxtUnReadMsg.text = myPlayer.UnreadMsg.ToString();

        }
        // The first lobby load adopts this scene's music object. Later loads destroy their own
        // copy and reuse the kept one, so only one track plays.
        if (MusicBg == null)
        {
            MusicBg = BgMusic;
        }
        else
        {
            Destroy(BgMusic);
        }
        GameObject.DontDestroyOnLoad(MusicBg);
        
        // Brings the music object's active state in line with the sound setting, touching it only
        // when it differs.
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
        // A positive MatchReJoined means the player should go back into a match on the stored
        // channel. Each branch sets it to -1 so the next lobby load does not rejoin again.
        if (myPlayer.MatchReJoined > 0)
        {
            if (myPlayer.channel == 18)
            {
                TaiXiuAction();
                myPlayer.MatchReJoined = -1;
            }
            else if (myPlayer.channel == (int)GameID.phom)
            {
                MPHelper.DebugLog("select Match: " + myPlayer.MatchReJoined);
                appConfig.gameID = myPlayer.channel;
                // Phom uses the NewJoinGame request, while the other channels use JoinGame.
                UDPConnection.getInstance().sendRequest(RequestDataModel.NewJoinGame(false, myPlayer.MatchReJoined.ToString(), myPlayer.channel));
                showProgressLoading("Vào bàn...");
                myPlayer.MatchReJoined = -1;
            }
            else
            {
                MPHelper.DebugLog("select Match: " + myPlayer.MatchReJoined);
                appConfig.gameID = myPlayer.channel;
                UDPConnection.getInstance().sendRequest(RequestDataModel.JoinGame(false, myPlayer.MatchReJoined.ToString(), myPlayer.channel));
                showProgressLoading("Vào bàn...");
                myPlayer.MatchReJoined = -1;
            }
        }
        else
        {
            // AppStart is set to true just below, so the news popup opens only on the first lobby
            // load of a run, and only when cash-out is enabled.
            if (!appConfig.AppStart)
            {
                if (appConfig.gameConFig.CashOut)
                {
                    StartCoroutine(ShowLatestNews());
                }
            }
        }
        appConfig.AppStart = true;
        if (!appConfig.gameConFig.CashOut)
        {
            BtnCashOut.SetActive(false);
        }
        
        ThongBao.GetComponentInChildren<Text>().text = appConfig.gameConFig.HeadLine;
        // Only TxtEventRate is checked, so TxtEventMsg must be assigned whenever TxtEventRate is.
        // For example, percentSafe 5 shows "+5%".
        if (TxtEventRate != null)
        {
            TxtEventMsg.text = appConfig.gameConFig.msgEventSafe;
            TxtEventRate.text = "+"+ appConfig.gameConFig.percentSafe+"%";
        }
        CheckScroll();

        // The mini-game canvas is created once, kept across scenes and given this scene's camera.
        // Later loads just reactivate it.
        if (MiniGame == null)
        {
            MiniGame = Instantiate(MiniGameTemd);
            DontDestroyOnLoad(MiniGame);
            MiniGame.GetComponent<Canvas>().worldCamera = camera_;
        }
        else
        {
            MiniGame.SetActive(true);
        }
    }

    IEnumerator ShowLatestNews()
    {
        yield return new WaitForSeconds(0.5f);
        OutGameAction((int)GameTagAction.TagEvent);
    }
    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Keeps the badge in sync with myPlayer.UnreadMsg and hides it when the count is zero or
    /// below.
    /// </summary>
    public void UpdateUnReadMSg()
    {
        if (myPlayer.UnreadMsg> 0)
        {
            UnReadMsg.SetActive(true);
            TxtUnReadMsg.text = myPlayer.UnreadMsg.ToString();
        }
        else
        {
            UnReadMsg.SetActive(false);
        }
    }

    /// <summary>
    /// Completion callback of the grow tween: it scales the tapped button back to 1 over 0.1 s.
    /// </summary>
    private void ScaleButton1()
    {
        TweenScale _twScale0 = TweenScale.Begin(_btnGameSelect, 0.1f, new Vector3(1f, 1f, 1f));
        _twScale0.onFinished.Clear();
    }
    public void SelectGameID(int GameID)
    {
        bool check = appConfig.checkGameID(GameID);
        MPHelper.DebugLog("check Game id" + check + "===" + GameID);

        _btnGameSelect = EventSystem.current.currentSelectedGameObject;
        // With a duration of 0 the button jumps straight to 1.2x, and ScaleButton1 then shrinks it
        // back.
        TweenScale _twScale1 = TweenScale.Begin(_btnGameSelect, 0, new Vector3(1.2f, 1.2f, 1.2f));
        _twScale1.onFinished.Clear();
        EventDelegate.Add(_twScale1.onFinished, new EventDelegate.Callback(ScaleButton1));

        if (!check)
        {
            showNotificationmsg("Game đang được phát triển, bạn vui lòng đợi bản cập nhật sau.");
        }
        else
        {
            // Channel 18 has its own scene. Every other game goes through the room list, and
            // admins get the admin room scene.
            if (GameID == 18)
            {
                appConfig.gameID = GameID;
                SceneManager.LoadScene("Tai Xiu");
            }
            else
            {
                appConfig.gameID = GameID;
                if (!appConfig.admin)
                {
                    SceneManager.LoadScene("RoomScene");
                }
                else
                {
                    SceneManager.LoadScene("AdminRoomScene");
                }

            }
        }
    }
    /// <summary>
    /// Maps the tapped object's name to a game id. Names that match no case leave the id at 0. The
    /// "TLMN" and "SAM" cases load the Profile and TopScene scenes and return without setting
    /// appConfig.gameID.
    /// </summary>
    public void SelectGame()
    {
        string _GameName = EventSystem.current.currentSelectedGameObject.name;
        int GameID = 0;
        switch (_GameName)
        {
            case "TLMN":
                GameID = 8;
                GameID = 12;
                SceneManager.LoadSceneAsync("Profile");
                return;
            case "TLMNDL":
                GameID = 7;
                break;
            case "SAM":
                GameID = 12;
                SceneManager.LoadSceneAsync("TopScene");
                return;
            case "XITO":
                GameID = 2;
                break;
            case "XOCDIA":
                GameID = 17;
                break;
            case "LIENG":
                GameID = 13;
                break;
            case "BAUCUA":
                GameID = 10;
                break;
            case "3CAY":
                GameID = 1;
                break;
            case "POKER":
                GameID = 3;
                break;
            case "PHOM":
                GameID = 4;
                break;
            default:
                break;

        }
        appConfig.gameID = GameID;
        SceneManager.LoadSceneAsync("RoomScene");
    }

    /// <summary>
    /// Plays a 0.15 s grow tween on the tapped button and waits 0.25 s, so the tween has finished.
    /// It then releases the tap guard and loads the scene for the game, or shows a notice if the
    /// game id fails the check.
    /// </summary>
    private IEnumerator SelectGame2(int GameID)
    {
        bool check = appConfig.checkGameID(GameID);
        MPHelper.DebugLog("check Game id" + check + "===" + GameID);

        TweenScale _twScale1 = TweenScale.Begin(_btnGameSelect, 0.15f, new Vector3(1.2f, 1.2f, 1.2f));
        _twScale1.onFinished.Clear();
        EventDelegate.Add(_twScale1.onFinished, new EventDelegate.Callback(ScaleButton1));
        yield return new WaitForSeconds(0.25f);

        isSelectGame = false;
        if (!check)
        {
            showNotificationmsg("Game đang được phát triển, bạn vui lòng đợi bản cập nhật sau.");
        }
        else
        {
            if (GameID == 18)
            {
                appConfig.gameID = GameID;
                showProgressLoading("Vào bàn...");
                SceneManager.LoadSceneAsync("Tai Xiu");
            }
            else
            {
                showProgressLoading("Đang tải dữ liệu...");
                appConfig.gameID = GameID;
                if (!appConfig.admin)
                {
                    SceneManager.LoadScene("RoomScene");
                }
                else
                {
                    SceneManager.LoadScene("AdminRoomScene");
                }

            }
        }
    }
    /// <summary>
    /// Ignores taps while a selection is already pending and records the tapped button before
    /// starting the delayed selection.
    /// </summary>
    public void SelectGameWin52(int GameID)
    {
        if (isSelectGame)
        {
            return;
        }
        isSelectGame = true;
        _btnGameSelect = EventSystem.current.currentSelectedGameObject;
        StartCoroutine(SelectGame2(GameID));

    }

    /*
     *  Reviced event data from response
     *  
     */
    public override void pasterDataResponse(IDictionary response)
    {
        base.pasterDataResponse(response);
        // Key "0" carries the opcode and key "9" the status; a missing status or status 0 skips
        // handling.
        string opcode = response["0"].ToString();
        if (response["9"] == null)
        {
            return;
        }
        int status = Convert.ToInt32(response["9"].ToString());
        if (status == 0)
        {
            return;
        }
        // Int32.Parse throws if key "0" is not numeric.
        switch (Int32.Parse(opcode))
        {
            // Opcode 51 refreshes the event message and rate from appConfig, using the same null
            // check as Start.
            case 51:
                if (TxtEventRate != null)
                {
                    TxtEventMsg.text = appConfig.gameConFig.msgEventSafe;
                    TxtEventRate.text = "+" + appConfig.gameConFig.percentSafe + "%";
                }
                break;
            // Opcode 0 replaces the headline with key "2". The label is set through the
            // main-thread dispatcher because Unity objects may only be touched on the main thread.
            case 0:

                if (response["2"] != null)
                {
                    String msg = response["2"].ToString();
                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        ThongBao.GetComponentInChildren<Text>().text = msg;

                    });


                }
                break;
            case 77:
                // Opcode 77 parses the invitation in a Task, then shows the popup on the main
                // thread.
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
            default:
                break;
        }
    }

    /// <summary>
    /// Tells the server about the logout and switches to the login scene. It also clears the
    /// remembered channel and saves the config so that reset persists.
    /// </summary>
    private void LogOutAccount()
    {
        UDPConnection.getInstance().sendRequest(RequestDataModel.LogOutGame());
        goToScecen("LoginScene");
        appConfig.LastChanelLogin = 0;
        appConfig.SaveAppConfig();
    }

    /// <summary>
    /// Back opens a confirmation dialog, and only its first button triggers the logout.
    /// </summary>
    public override void BackAction()
    {
        GameObject _dialog1 = Instantiate(GameUIInstance.GetPopup());
        _dialog1.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Bạn có muốn đăng xuất  game không?");
        _dialog1.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
        Button _btn1 = _dialog1.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1.GetComponent<Button>();
        _btn1.onClick.AddListener(() =>
        {
            LogOutAccount();
        });
    }

    /// <summary>
    /// Moves the scrollbar 0.2 every 0.05 s and clamps at 0. Starting from 0.5, it goes 0.3, then
    /// 0.1, then -0.1 clamped to 0, and stops. The unclamped value stays on the scrollbar for one
    /// wait before the clamp is applied.
    /// </summary>
    private IEnumerator ScrollToLeft()
    {
        float _curValue = ScrollGame.horizontalScrollbar.value;
        do
        {
            _curValue -= 0.2f;
            ScrollGame.horizontalScrollbar.value = _curValue;
            yield return new WaitForSeconds(0.05f);
            if (_curValue < 0)
            {
                _curValue = 0;
            }
            ScrollGame.horizontalScrollbar.value = _curValue;

        } while (_curValue >0);

    }
    /// <summary>
    /// Mirror of ScrollToLeft toward 1. Starting from 0.5, it goes 0.7, then 0.9, then 1.1 clamped
    /// to 1, and stops.
    /// </summary>
    private IEnumerator ScrollToRight()
    {
        float _curValue = ScrollGame.horizontalScrollbar.value;
        do
        {
            _curValue += 0.2f;

            ScrollGame.horizontalScrollbar.value = _curValue;
            yield return new WaitForSeconds(0.05f);
            if (_curValue >= 1)
            {
                _curValue = 1;
            }
            ScrollGame.horizontalScrollbar.value = _curValue;

        } while (_curValue < 1f);
    }

    public void LeftBtnScrollAction()
    {
        StartCoroutine(ScrollToLeft());
    }

    public void RightBtnScrollAction()
    {
        StartCoroutine(ScrollToRight());
    }

    public  void CheckScroll()
    {
    }
}
