/*
 * Abstract scene controller for a networked card match. Start turns off background music and, one
 * yield later, builds a MatchManager. It uses a just-created game, where the local player becomes
 * the ready owner, or takes over a match handed in through GlobalData. It then copies the match
 * state and calls the subclass's SetupUIStart. Ready, start and quit requests go out through the
 * UDPConnection singleton. pasterDataResponse routes server responses by action code to the
 * abstract handlers, each on a background task. Card lists travel as sprite ids joined with '#'.
 */
using BeardedManStudios;
using System.Collections;
using System.Collections.Generic;
using TienLenBeta.Tienlen;
using UnityEngine;
using Task = BeardedManStudios.Threading.Task;
using UnityEngine.UI;

public abstract class CardBaseGame : BaseGameController
{
    protected MatchManager _MatchManager;
    [SerializeField]
    private GameObject notification;
    [SerializeField]
    private GameObject LoadingIngame;

    protected bool isPlaying;
    protected string cardData;
    protected int currentTurnId;
    protected int currentOwnerId;
    protected List<System.Collections.IDictionary> listRespone = new List<System.Collections.IDictionary>();

    protected override void Start()
    {
        base.Start();
        if (MusicBg != null)
        {
            BaseGameController.MusicBg.SetActive(false);
        }
        StartCoroutine(LoadUIStart());
    }

    protected IEnumerator LoadUIStart()
    {
        // Yields once so the match setup runs after Start has returned.
        yield return new WaitForSeconds(0);
        _MatchManager = new MatchManager();

        // A new game takes priority over a handed-in match. Each global is nulled after use so it
        // is consumed only once.
        if (GlobalData.newGame != null)
        {
            _MatchManager.GameId = appConfig.gameID;
            _MatchManager.OwnerID = myPlayer.Uid;

            _MatchManager.Capacity = GlobalData.newGame.Capacity;
            _MatchManager.Match_id = GlobalData.newGame.Match_id;
            _MatchManager.MinBet = GlobalData.newGame.MinBet;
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
            GlobalData.newGame = null;

        }
        else if (GlobalData.matchManager != null)
        {
            _MatchManager = GlobalData.matchManager;
            GlobalData.matchManager = null;
        }

        // If neither global was set, this reads the empty MatchManager created above.
        isPlaying = _MatchManager.IsPlaying;
        currentTurnId = _MatchManager.curTurnId;
        currentOwnerId = _MatchManager.OwnerID;
        SetupUIStart();
    }

    protected abstract void SetupMusic();

    protected abstract void SetupUIStart();


    protected string[] getSpriteId(string cardData)
    {
        if (cardData == null || cardData.Length == 0)
        {
            return null;
        }
        // Empty entries are dropped, so "#3#5" and "3##5" both give ["3","5"]. Null or empty input
        // gives null.
        return cardData.Split(new[] {"#"}, System.StringSplitOptions.RemoveEmptyEntries);
    }

    protected string getCardData(string[] spritesId)
    {
        if (spritesId == null || spritesId.Length == 0)
        {
            return string.Empty;
        }
        string data = string.Empty;
        foreach (string s in spritesId)
        {
            data += "#" + s;
        }
        if (data.Length > 0)
        {
            // Strips the leading '#', so ["3","5"] becomes "3#5". An empty array gives
            // string.Empty.
            data = data.Substring(1);
        }
        return data;
    }

    /// <summary>
    /// Unlike the array overload, this keeps the leading '#' ("#3#5") and returns null for an empty
    /// list; getSpriteId reads both forms the same way.
    /// </summary>
    protected string getCardData(List<string> spritesId)
    {
        if (spritesId == null || spritesId.Count == 0)
        {
            return null;
        }
        string data = string.Empty;
        foreach (string s in spritesId)
        {
            data += "#" + s;
        }
        return data;
    }


    IEnumerator HideLoadingScene()
    {
        yield return new WaitForSeconds(0.5f);

    }


    public void ShowNotificatonOnGame(string content)
    {
        // Clones the hidden template at its position under the same parent, so the template stays
        // reusable.
        GameObject newNotification = Instantiate(notification, notification.transform.position, Quaternion.identity);
        newNotification.SetActive(true);
        newNotification.transform.SetParent(notification.transform.parent.transform);
        newNotification.GetComponent<NotificationController>().ChangeContent(content);
    }

    public void ShowProgressLoadingIngame(string msg)
    {
        LoadingIngame.SetActive(true);
        DialogManager dialog = LoadingIngame.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>();
        dialog.contentText.text = msg;

    }

    public void ShowPopupExit()
    {
        GameObject popup = Instantiate(GameUIInstance.GetPopup());

        // Each call makes a new popup instance, so the OK listener is attached once per popup.
        popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>()
            .setNotificationText("Bạn có muốn thoát game không?");
        popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
        Button btnOK = popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1.GetComponent<Button>();
        btnOK.onClick.AddListener(() =>
        {
            SendExit();
        });
    }

    public void SendReady()
    {
        Debug.Log("SendReady");
        UDPConnection.getInstance().sendRequest(RequestDataModel.ReadyAction(_MatchManager.Match_id));
    }

    public void SendStart()
    {
        Debug.Log("SendStart");
        UDPConnection.getInstance().sendRequest(RequestDataModel.StartMatchAction(_MatchManager.Match_id));
    }

    protected void SendCard(string cardData, bool isGiveUp)
    {
        Debug.Log("SendCard: " + cardData);
    }

    public void SendExit()
    {
        UDPConnection.getInstance().sendRequest(RequestDataModel.QuitMatch(_MatchManager.Match_id));
        // Shows a loading message after sending the quit request.
        showProgressLoading("Thoát game...");
    }
    /// <summary>
    /// OVERRIDE
    /// </summary>
    /// <param name="response"></param>
    public override void pasterDataResponse(System.Collections.IDictionary response)
    {
        base.pasterDataResponse(response);
        // The base class handles the response first. Responses whose field "9" parses to 0 are
        // dropped, and field "0" selects the handler. int.Parse throws on non-numeric values.
        if(int.Parse(response["9"].ToString()) ==  0)
        {
            return;
        }
        int action = int.Parse(response["0"].ToString());
        switch (action)
        {
            case (int) GameAction.MATCH_JOINED:
                Debug.Log("MATCH_JOINED");
                /*
                 * Chỉ dùng khi player vào sau
                 */
                Task.Run(() =>
                {
                    MATCH_JOINED(response);
                });
                break;
            case (int)GameAction.KICK_OUT:
                Debug.Log("KICK_OUT");
                Task.Run(() =>
                {
                    KICK_OUT(response);
                });
                break;
            case (int)GameAction.MATCH_CANCEL:
                Debug.Log("MATCH_CANCEL");
                Task.Run(() =>
                {
                    MATCH_CANCEL(response);
                });
                break;
            case (int)GameAction.MATCH_READY:
                Debug.Log("MATCH_READY");
                Task.Run(() =>
                {
                    MATCH_READY(response);
                });
                break;
            case (int)GameAction.GET_POKER:
                Debug.Log("GET_POKER");
                Task.Run(() =>
                {
                    GET_POKER(response);
                });
                break;
            case (int)GameAction.MATCH_TURN:
                Debug.Log("MATCH_TURN");
                Task.Run(() =>
                {
                    MATCH_TURN(response);
                });
                break;
            case (int)GameAction.MATCH_END:
                Debug.Log("MATCH_END");
                Task.Run(() =>
                {
                    MATCH_END(response);
                });
                break;
            case (int)GameAction.MATCH_CHAT:
                Debug.Log("MATCH_CHAT");
                Task.Run(() =>
                {
                
                });
                break;

            // Unknown action codes are ignored.
            default:
                break;
        }

    }

    /// <summary>
    /// Each handler receives the raw response dictionary and is called from a background task.
    /// </summary>
    protected abstract void MATCH_READY(System.Collections.IDictionary response);
    protected abstract void MATCH_JOINED(System.Collections.IDictionary response);
    protected abstract void KICK_OUT(System.Collections.IDictionary response);
    protected abstract void MATCH_CANCEL(System.Collections.IDictionary response);
    protected abstract void GET_POKER(System.Collections.IDictionary response);
    protected abstract void MATCH_TURN(System.Collections.IDictionary response);
    protected abstract void MATCH_END(System.Collections.IDictionary response);

}
