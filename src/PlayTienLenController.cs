/*
 * Runs the client side of a card-game table: it turns server responses into seat, hand and
 * centre-pile updates and sends the local player's play and pass requests over UDP.
 * pasterDataResponse reads each response's event id. For match start, turn (id 4) and match end it
 * parses the data inside Task.Run, then queues the Unity work through UnityMainThreadDispatcher,
 * which starts the drawing or the TienLenMatchTurn and TienLenMatchEnd coroutines.
 * UpdateMatchStatus waits for the inherited isFinishLoad, restores button and hand state from a
 * stored match snapshot, and then replays responses buffered in listRespone. The fields sendData,
 * isDoneRespone, turnCount and reloading carry state between these coroutines and handlers.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using BeardedManStudios.Threading;

/// <summary>
/// Relies on inherited members such as _MatchManager (player list, turn id, match flags), myPlayer,
/// CenterCard, CenterPlayingCard, listRespone and isFinishLoad. Player seats are reached through
/// each UserModel's PlayerUI and its IngamePlayerController and OnhandCardController components.
/// </summary>
public class PlayTienLenController : BaseGamePlayController<IngamePlayerController>
{

    /// <summary>
    /// These four buttons are shown and hidden together. BtnDanh and BtnBoLuot also have their
    /// Button.interactable set from whose turn it is, in UpdateMatchStatus and checkMyturn.
    /// </summary>
    [SerializeField]
    public GameObject BtnDanh, BtnXepBai, BtnBoLuot;
    [SerializeField]
    GameObject BtnBoChon;

    /// <summary>
    /// Set to true when a play or pass request is sent. pasterDataResponse clears it when a reply
    /// has reason code 0 or a nonzero command. TienLenShowLoading reads it to decide whether a
    /// reply is still pending.
    /// </summary>
    bool sendData;
    /// <summary>
    /// Counts turns since the last new round and is passed to CheckCardPlaySound before it is
    /// updated. Trace: the turn flagged isNewRound resets it to 0, the next turn plays its sound
    /// with 0 and then raises it to 1, and so on.
    /// </summary>
    int turnCount;
    /// <summary>
    /// Handle of the running reloadMatch coroutine, kept so that a later reload can stop it before
    /// starting another.
    /// </summary>
    Coroutine reloading;

    /// <summary>
    /// While false, Update skips base.Update entirely. isDoneRespone2 lowers it for a fixed delay
    /// after a deal or a restored match.
    /// </summary>
    bool isDoneRespone = true;

    protected override void Start()
    {

        // The base Start runs first, so UpdateMatchStatus starts only after the inherited setup.
        base.Start();
        // UpdateMatchStatus does its work once the inherited loading finishes. It is started again
        // after every match-start event.
        StartCoroutine(UpdateMatchStatus());
    }


    protected override void Update()
    {
        // Returning early pauses all base per-frame logic, not just part of it, for the 1.5 s
        // window set by isDoneRespone2.
        if (!isDoneRespone)
        {
            return;
        }
        base.Update();
    }


    /// <summary>
    /// Also restarted from the match-start handler. By then the snapshot in TienLenComponent has
    /// already been cleared to null, so that run only refreshes buttons and replays buffered
    /// responses.
    /// </summary>
    IEnumerator UpdateMatchStatus()
    {
        while (!isFinishLoad)
        {
            // Yielding a plain value waits one frame, so this polls isFinishLoad every frame until
            // loading is done.
            yield return false;
        }

        // With no match in progress, the local player gets none of the four buttons.
        if (!_MatchManager.IsPlaying)
        {

            BtnDanh.SetActive(false);
            BtnBoLuot.SetActive(false);
            BtnXepBai.SetActive(false);
            BtnBoChon.SetActive(false);
        }
        else
        {
            // Blocks base.Update for 1.5 s while the restored hands are being drawn.
            StartCoroutine(isDoneRespone2(1.5f));
            // Assumes the local player is in the match list. The IsObserve read on the next line
            // uses the lookup result directly.
            UserModel _myPlayer = _MatchManager.GetPlayerByUid(myPlayer.Uid);
            if (_myPlayer.IsObserve)
            {
                BtnDanh.SetActive(false);
                BtnBoLuot.SetActive(false);
                BtnXepBai.SetActive(false);
                BtnBoChon.SetActive(false);
                ShowNotificatonOnGame("Bàn đang chơi vui lòng đợi hết ván.");
            }
            else
            {
                BtnDanh.SetActive(true);
                BtnBoLuot.SetActive(true);
                BtnXepBai.SetActive(true);
                BtnBoChon.SetActive(true);

                // Only sets Owner to true. Nothing in this method sets it back to false.
                if (_MatchManager.OwnerID == myPlayer.Uid)
                {
                    myPlayer.Owner = true;
                }
                // Only the player whose uid equals curTurnId gets the active play and pass
                // buttons. Any other seat whose turn it is is only shown as thinking.
                if (_MatchManager.curTurnId == _myPlayer.Uid)
                {
                    _myPlayer.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(true);

                    BtnDanh.GetComponent<Button>().interactable = true;
                    BtnBoLuot.GetComponent<Button>().interactable = true;
                }
                else
                {
                    BtnDanh.GetComponent<Button>().interactable = false;
                    BtnBoLuot.GetComponent<Button>().interactable = false;
                    UserModel currentPlayer = _MatchManager.GetPlayerByUid(_MatchManager.curTurnId);
                    if (currentPlayer != null)
                    {
                        //thingking
                        currentPlayer.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(true);
                    }
                }
            }

        }

        // TienLenComponent holds a snapshot of a match already in progress. It is applied once and
        // then set to null at the end of this block, so later runs of this coroutine skip it.
        if (_MatchManager.TienLenComponent != null)
        {
            MPHelper.DebugLog("Chia bài: " + _MatchManager.TienLenComponent.cards);
            for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
            {
                UserModel player = _MatchManager.ListPlayer[i];
                // Observers get no hand drawn at all. The local player gets real cards from the
                // snapshot, and other players get face-down cards.
                if (player.Uid == myPlayer.Uid && !player.IsObserve)
                {
                    MPHelper.DebugLog("chia bài cho mình: " + _MatchManager.TienLenComponent.cards);
                    player.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawCard(CenterCard, _MatchManager.TienLenComponent.cards);
                }
                else if(!player.IsObserve)
                {
                    MPHelper.DebugLog("chia bài cho người chơi khác");
                    // Always draws 5 face-down cards whatever the real count. The counter set
                    // below shows the true number when remainCard is positive.
                    player.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawBlindCardTienLen(CenterCard, 5);
                }

                if (player.remainCard > 0)
                {
                    player.PlayerUI.GetComponent<IngamePlayerController>().SetNumberCardOnhand(player.remainCard);
                }
            }
            // Emptying the dealt cards means a later look at this component would not deal the
            // same hand twice.
            _MatchManager.TienLenComponent.cards = string.Empty;

            // lastCards is the play currently on the table. It is laid in the centre from the deck
            // position with no hand objects, because no local card objects exist for it.
            if (_MatchManager.TienLenComponent.lastCards.Length > 0)
            {
                //Get Card player submit
                CenterPlayingCard.GetComponent<CenterCardPlaying>().SetPlayingCard(_MatchManager.TienLenComponent.lastCards, null, CenterCard.transform.position);
                _MatchManager.TienLenComponent.lastCards = string.Empty;

                //SetCardDebug
                if (MPHelper.AdminTool)
                {
                    // Only in admin mode and only when a table play was restored: asks the server
                    // for opponents' hands after a 1 s delay.
                    StartCoroutine(GetOtherPlayerCards());
                }
            }
            _MatchManager.TienLenComponent = null;
        }

        // Responses buffered before loading finished are handled in arrival order through the same
        // path as live ones, then the buffer is emptied.
        if (listRespone.Count > 0)
        {
            foreach (IDictionary respone in listRespone)
            {
                pasterDataResponse(respone);
            }
            listRespone.Clear();
        }
    }

    /// <summary>
    /// Delays the loading overlay by 0.25 s. If a reply clears sendData within that time, no
    /// overlay appears at all.
    /// </summary>
    IEnumerator TienLenShowLoading(string msg)
    {
        yield return new WaitForSeconds(0.25f);
        if (sendData)
        {
            showProgressLoadingIngame(msg);
        }
    }


    /// <summary>
    /// Sends the currently selected cards as a play. With nothing selected it returns before
    /// setting sendData, so no request and no overlay happen.
    /// </summary>
    public void DanhAction()
    {
        UserModel myPlayers = _MatchManager.GetPlayerByUid(myPlayer.Uid);
        string cards = myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().GetListCardSelect();
        if (cards.Length == 0)
        {
            return;
        }

        sendData = true;
        StartCoroutine(TienLenShowLoading("Đánh bài"));
        // The false flag marks this as a play. BoLuotAction sends the same request with an empty
        // card string and true.
        UDPConnection.getInstance().sendRequest(RequestDataModel.PlayerPlayCard(_MatchManager.Match_id, cards, false));
    }

    /// <summary>
    /// BỎ LƯỢT
    /// </summary>
    public void BoLuotAction()
    {
        // Unlike DanhAction, no selection check is made. A pass request is sent every time this is
        // called.
        sendData = true;
        StartCoroutine(TienLenShowLoading("Bỏ lượt"));

        UDPConnection.getInstance().sendRequest(RequestDataModel.PlayerPlayCard(_MatchManager.Match_id, string.Empty, true));

    }

    /// <summary>
    /// Deals a new match. It first resets every seat and clears each player's observe and
    /// out-of-game flags, so everyone in the list takes part. It then shows 13 cards per seat: the
    /// local hand from Cards and 13 face-down cards for every other player.
    /// </summary>
    void drawCardGetPokerTienLen(string Cards)
    {

        // Blocks base.Update for 1.5 s while the deal animation runs.
        StartCoroutine(isDoneRespone2(1.5f));
        for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
        {
            _MatchManager.ListPlayer[i].PlayerUI.GetComponent<IngamePlayerController>().ResetUI();
            _MatchManager.ListPlayer[i].PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(false);
            //reset observe
            _MatchManager.ListPlayer[i].IsObserve = false;
            _MatchManager.ListPlayer[i].IsOutGame = false;

        }
        MPHelper.DebugLog("Chia bài: " + Cards);
        for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
        {
            UserModel player = _MatchManager.ListPlayer[i];
            player.PlayerUI.GetComponent<IngamePlayerController>().ShowCardTlmn(true);
            // Each seat's counter is set to 13 as the starting hand size before any card is drawn.
            player.PlayerUI.GetComponent<IngamePlayerController>().SetNumberCardOnhand(13);
            //show Card
            if (player.Uid == myPlayer.Uid)
            {
                MPHelper.DebugLog("chia bài cho mình: " + Cards);
                player.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawCard(CenterCard, Cards);
            }
            else
            {
                MPHelper.DebugLog("chia bài cho người chơi khác");
                player.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawBlindCardTienLen(CenterCard, 13);
            }
        }
    }
    /// <summary>
    /// Lowers isDoneRespone, waits delayTime seconds, then raises it. Several calls are not tracked
    /// separately: whichever delay ends first raises the flag.
    /// </summary>
    IEnumerator isDoneRespone2(float delayTime)
    {
        isDoneRespone = false;
        yield return new WaitForSeconds(delayTime);
        isDoneRespone = true;
    }

    /// <summary>
    /// Runs the base handling first. Then the SENDER field is used as a reason code: a missing
    /// field ends handling, and 0 clears sendData and ends handling with no per-event work. Command
    /// values other than the three handled here get no handling in this override.
    /// </summary>
    public override void pasterDataResponse(IDictionary response)
    {
        base.pasterDataResponse(response);
        if (response[EventParams.SENDER] == null)
        {
            return;
        }
        string Command = response[EventParams.ID_EVENT].ToString();
        int reasonCode = Convert.ToInt32(response[EventParams.SENDER].ToString());
        if (reasonCode == 0)
        {
            sendData = false;
            return;
        }
        // A nonzero command counts as the reply to a pending request, so the delayed loading
        // overlay is cancelled. Command 0 leaves sendData as it was.
        if (int.Parse(Command) != 0)
        {
            sendData = false;
        }
        switch (int.Parse(Command))
        {
            case (int)EventID.MATCH_START:
                {
                    MPHelper.DebugLog("GET_POKER: ");
                    Task.Run(() =>
                    {
                        // Fields a, b, c and d supply, in order, the match number, the local dealt
                        // cards, the uid that moves first and the seat order list.
                        _MatchManager.MatchNumb = int.Parse(response["a"].ToString());
                        string cards = response["b"].ToString();
                        int begin_uid = int.Parse(response["c"].ToString());
                        IList orderList = (IList)response["d"];
                        // The order inside this action matters. Seats are re-sorted before dealing
                        // so hands land on the right seats, and curTurnId is set before
                        // UpdateMatchStatus so the correct player's buttons are enabled.
                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            MPSoundManager.getInstance().PlaySound("chiabai");
                            //resorttList
                            _MatchManager.ResortPlayerWithOrder(orderList);
                            _MatchManager.IsPlaying = true;
                            _MatchManager.curTurnId = begin_uid;
                            UpdateUI();
                            drawCardGetPokerTienLen(cards);
                            UserModel _beginPlayer = _MatchManager.GetPlayerByUid(begin_uid);
                            if (_beginPlayer != null)
                            {
                                _beginPlayer.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(true);
                            }
                            StartCoroutine(UpdateMatchStatus());
                            updateMatchDetail();
                        });

                        //set card debug
                        if (MPHelper.AdminTool)
                        {
                            UnityMainThreadDispatcher.Instance().Enqueue(() =>
                            {
                                StartCoroutine(GetOtherPlayerCards());
                            });
                        }

                    });
                    break;



                }

            // Event 4 carries turn updates, hand resyncs (action 1, handled in TienLenMatchTurn)
            // and admin hand data (action 2).
            case 4:
                {
                    Task.Run(() =>
                    {
                        int action = 0;
                        // If field "1" is missing, action counts as 0 and the reply is treated as a
                        // normal turn.
                        if (response["1"] != null)
                        {
                            action = short.Parse(response["1"].ToString());
                        }
                        // action equal to 2 is the admin reply that carries opponents' full hands.
                        if (action == 2)
                        {
                            UnityMainThreadDispatcher.Instance().Enqueue(() =>
                           {
                               DrawPlayerCards(response);
                           });
                        }
                        else
                        {
                            // The turn model is fully parsed before dispatch, so the coroutine
                            // receives a finished object.
                            TienLenTurnModel _turnModel = new TienLenTurnModel();
                            _turnModel.PasterdataMatchTurn(response);

                            UnityMainThreadDispatcher.Instance().Enqueue(() =>
                            {
                                StartCoroutine(TienLenMatchTurn(_turnModel));
                            });
                        }
                    });
                    break;
                }
            case (int)EventID.MATCH_ENDED:
                {
                    Task.Run(() =>
                    {
                        // The end-of-match data is parsed into TienLenMatchEndModel before the
                        // result coroutine is queued.
                        TienLenMatchEndModel _endModel = new TienLenMatchEndModel();
                        _endModel.PasterdataMatchEnd(response);
                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            StartCoroutine(TienLenMatchEnd(_endModel));
                        });
                    });
                    break;
                }
        }
    }

    /// <summary>
    /// Enables BtnDanh and BtnBoLuot only when curTurnId equals the local uid. It is run at the end
    /// of each turn, after curTurnId has been moved to the next player.
    /// </summary>
    void checkMyturn()
    {
        if (_MatchManager.curTurnId == myPlayer.Uid)
        {

            BtnDanh.GetComponent<Button>().interactable = true;
            BtnBoLuot.GetComponent<Button>().interactable = true;

        }
        else
        {

            BtnDanh.GetComponent<Button>().interactable = false;
            BtnBoLuot.GetComponent<Button>().interactable = false;
        }
    }

    /// <summary>
    /// Applies one turn after a 0.1 s delay. Action 1 only resyncs the local hand. Any other action
    /// updates the previous and next seats, the centre pile, passes, round resets, finished ranks
    /// and cut payments, in that order.
    /// </summary>
    IEnumerator TienLenMatchTurn(TienLenTurnModel _turnModel)
    {
        yield return new WaitForSeconds(0.1f);
        if (_turnModel.action == 1)
        {
            //request card
            RedrawLostCard(_turnModel);
        }
        else
        {
            UserModel currPlayerTurn = _MatchManager.GetPlayerByUid(_turnModel.currID);
            // curTurnId moves to the next player before any UI work, so checkMyturn at the end
            // sees the new value.
            _MatchManager.curTurnId = _turnModel.nextId;
            // Assumes the local player is in the match list, since IsObserve is read from this
            // lookup.
            UserModel _myplayer = _MatchManager.GetPlayerByUid(myPlayer.Uid);
            // An unknown sender means the local seat data is out of date, so a non-observer
            // reloads the match and this turn is dropped.
            if (currPlayerTurn == null && !_myplayer.IsObserve)
            {
                // An earlier reloadMatch that is still running is stopped first.
                if (reloading != null)
                {
                    StopCoroutine(reloading);
                }
                reloading = StartCoroutine(reloadMatch());
                showProgressLoading("Đang tải dữ liệu ...");
                yield break;
            }
            if (currPlayerTurn != null)
            {

                // The player who just acted stops showing as thinking. The next player is marked
                // thinking further down.
                currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(false);


                // A negative remainCard leaves the seat's counter as it was.
                if (_turnModel.remainCard >= 0)
                {
                    currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().SetNumberCardOnhand(_turnModel.remainCard);
                }

                // Sound selection gets turnCount before it is changed for this turn.
                if (_turnModel.cards.Length > 0)
                {
                    _MatchManager.CheckCardPlaySound(_turnModel.cards, turnCount);
                    if (_turnModel.currID == myPlayer.Uid)
                    {
                        // For the local player, the played cards are looked up among the hand's
                        // own card objects. Those objects are handed to the centre pile and moved
                        // from the hand's position.
                        List<GameObject> _listCardPlaying = currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().GetListCardPlay(_turnModel.cards);
                        //Get Card player submit
                        CenterPlayingCard.GetComponent<CenterCardPlaying>().SetPlayingCard(_turnModel.cards, _listCardPlaying, currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.transform.position);
                    }
                    else
                    {
                        // Other players have no real card objects, so the centre pile builds its
                        // own from the card string, starting at that seat's hand position.
                        CenterPlayingCard.GetComponent<CenterCardPlaying>().SetPlayingCard(_turnModel.cards, null, currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.transform.position);
                        // SetCard cho debug
                        if (MPHelper.AdminTool)
                        {
                            // In admin mode the played cards are also removed from the opponent's
                            // FullCards view, which DrawPlayerCards fills.
                            currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().FullCards.GetComponent<OnhandCardController>().RemoveCardOtherPlayer(_turnModel.cards);
                        }
                    }
                }
            }

            //next player
            UserModel nextPlayerTurn = _MatchManager.GetPlayerByUid(_turnModel.nextId);
            if (nextPlayerTurn != null)
            {
                nextPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(true);
                if (nextPlayerTurn.Uid == myPlayer.Uid)
                {
                    // Checks the local hand size against nextNumbCard when it becomes the local
                    // player's turn. A mismatch asks the server for the real hand.
                    ChecklostCard(_turnModel.nextNumbCard);
                    //SUGGEST
                    if (_turnModel.suguestCard.Length > 0)
                    {
                        // Suggested cards are shown only when the server sent a non-empty
                        // suggestion for the local player.
                        nextPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().ShowSuguestCard(_turnModel.suguestCard);
                    }
                }

            }

            if (_turnModel.isGiveUp)
            {
                MPSoundManager.getInstance().PlaySound("fold");
                // currPlayerTurn may be null here when the local player is observing, since the
                // null check above applies only to non-observers; no seat then shows the pass.
                if (currPlayerTurn != null)
                {
                    // Status 5 is the value this method passes when showing a pass on the seat.
                    currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().UpdateBetStatus(5);
                }
                if (_turnModel.currID == myPlayer.Uid)
                {
                    // A local pass also clears any cards still selected in the hand.
                    BoChonAction();
                }
            }

            // A new round resets turnCount and clears the bet status on every UI slot in
            // ListPlayerUI, not only occupied seats. The centre is then tidied with RemoveCardTLMN
            // when this turn played cards, or fully reset with ResetCardPlay when it did not.
            if (_turnModel.isNewRound)
            {
                turnCount = 0;
                for (int i = 0; i < ListPlayerUI.Length; i++)
                {
                    ListPlayerUI[i].GetComponent<IngamePlayerController>().RemoveBetStatus();
                }
                if (_turnModel.cards.Length > 0)
                {
                    CenterPlayingCard.GetComponent<CenterCardPlaying>().RemoveCardTLMN();
                }
                else
                {
                    CenterPlayingCard.GetComponent<CenterCardPlaying>().ResetCardPlay();
                }
            }
            else
            {
                turnCount++;
            }

            // Each listed player who has finished is shown with their rank and has their hand
            // cleared. Uids not found in the list are skipped.
            if (_turnModel.toiList.Count > 0)
            {
                for (int i = 0; i < _turnModel.toiList.Count; i++)
                {
                    TienLenToiListModel _toiListModel = _turnModel.toiList[i];
                    UserModel _userFinish = _MatchManager.GetPlayerByUid(_toiListModel.uid);
                    if (_userFinish != null)
                    {
                        _userFinish.PlayerUI.GetComponent<IngamePlayerController>().TLMNEndRank(_toiListModel.rank);
                        _userFinish.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().ClearOnHandCard();
                    }
                }
            }


            // Both the cutting and the cut player must be found, or nothing is shown. Example:
            // money 500 shows +500 on the cutting seat and -500 on the cut seat, with coins moving
            // from the cut seat to the cutting seat.
            if (_turnModel.isFight)
            {
                //Update money fighter và người bị fighter với số tiền
                UserModel playerFight = _MatchManager.GetPlayerByUid(_turnModel.fighterID);
                UserModel playerBeFight = _MatchManager.GetPlayerByUid(_turnModel.beFightedId);
                if (playerFight != null && playerBeFight != null)
                {
                    MPHelper.DebugLog("Bị chặt + " + _turnModel.money + "player chat: " + playerFight.UserName + "  Player bi chat: " + playerBeFight.UserName);
                    playerFight.PlayerUI.GetComponent<IngamePlayerController>().ShowMoney(_turnModel.money);
                    playerBeFight.PlayerUI.GetComponent<IngamePlayerController>().ShowMoney(_turnModel.money * -1);
                    BaseGameController.ShowCoin(playerBeFight.PlayerUI.transform.root.gameObject, playerBeFight.PlayerUI, playerFight.PlayerUI, new Vector3(30, 70, 0));
                }
            }
            // Runs last, so the buttons match the curTurnId set at the start of this branch.
            checkMyturn();
        }
    }

    /// <summary>
    /// Shows the final play, applies each player's result in one of two modes chosen by
    /// perfectType, then marks everyone as observer and not ready and hides the buttons. All work
    /// happens before the single trailing yield, within the frame it starts.
    /// </summary>
    IEnumerator TienLenMatchEnd(TienLenMatchEndModel _endModel)
    {
        UserModel currPlayerTurn = _MatchManager.GetPlayerByUid((int)_endModel.uidWin);
        if (currPlayerTurn != null)
        {
            currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(false);

            // The final cards come from uidTurn's seat when uidTurn is positive, and from the
            // winner's seat otherwise. Real hand objects are passed only when that seat is the
            // local player.
            if (_endModel.lastCards.Length > 0)
            {
                if(_endModel.uidTurn >0)
                {
                    // Assumes uidTurn matches a player in the list, since the result is used
                    // without a null check.
                    UserModel currPlayerTurn2 = _MatchManager.GetPlayerByUid((int)_endModel.uidTurn);
                    if (_endModel.uidTurn == myPlayer.Uid)
                    {
                        List<GameObject> _listCardPlaying = currPlayerTurn2.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().GetListCardPlay(_endModel.lastCards);
                        CenterPlayingCard.GetComponent<CenterCardPlaying>().SetPlayingCard(_endModel.lastCards, _listCardPlaying, currPlayerTurn2.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.transform.position);
                    }
                    else
                    {
                        CenterPlayingCard.GetComponent<CenterCardPlaying>().SetPlayingCard(_endModel.lastCards, null, currPlayerTurn2.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.transform.position);
                    }
                }else if (_endModel.uidWin == myPlayer.Uid)
                {
                    List<GameObject> _listCardPlaying = currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().GetListCardPlay(_endModel.lastCards);
                    CenterPlayingCard.GetComponent<CenterCardPlaying>().SetPlayingCard(_endModel.lastCards, _listCardPlaying, currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.transform.position);
                }
                else
                {
                    CenterPlayingCard.GetComponent<CenterCardPlaying>().SetPlayingCard(_endModel.lastCards, null, currPlayerTurn.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.transform.position);
                }
            }
        }

        // Used as the coin target for every non-winning player in both branches below.
        UserModel winPlayer = _MatchManager.GetPlayerByUid((int)_endModel.uidWin);
        //Checkperfect Type==-1
        if (_endModel.perfectType == -1)
        {
            // For perfectType -1, each player's hand is shown if cards were sent. The local hand
            // is redrawn with DrawCard, and other players get DrawCardEndGame. Rank 100 goes to
            // the winner and 101 to everyone else.
            for (int i = 0; i < _endModel.ListPlayerResult.Count; i++)
            {
                EndResultModel _endResult = _endModel.ListPlayerResult[i];
                UserModel _userModel = _MatchManager.GetPlayerByUid((int)_endResult.uid);
                // Assumes every result uid is in the player list. The cash, out-of-game and kick
                // message values are copied onto the player model.
                _userModel.IsOutGame = _endResult.outGame;
                _userModel.Money = _endResult.cash;
                _userModel.kickOutMsg = _endResult.kickOutMsg;
                _userModel.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(false);
                if (_userModel.Uid == myPlayer.Uid)
                {
                    // The local player's values are copied onto myPlayer as well.
                    myPlayer.Money = _userModel.Money;
                    myPlayer.IsOutGame = _userModel.IsOutGame;
                    myPlayer.kickOutMsg = _endResult.kickOutMsg;

                }
                if (_userModel.Uid != _endModel.uidWin)
                {
                    BaseGameController.ShowCoin(_userModel.PlayerUI.transform.root.gameObject, _userModel.PlayerUI, winPlayer.PlayerUI, new Vector3(30, 70, 0));
                }
                MPHelper.DebugLog("cards: " + _endResult.cards);
                if (_endResult.uid == myPlayer.Uid)
                {
                    // A result of zero or more plays the first sound. Only a negative result plays
                    // the second.
                    if (_endResult.money >= 0)
                    {
                        MPHelper.DebugLog("Winnnnnnnnn");
                        MPSoundManager.getInstance().PlaySound("thangroi");
                    }
                    else
                    {
                        MPHelper.DebugLog("loseeeeeeeee");
                        MPSoundManager.getInstance().PlaySound("thua");
                    }

                    if (_endResult.cards.Length > 0)
                    {
                        _userModel.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawCard(CenterCard, _endResult.cards);
                    }
                }
                else
                {
                    if (_endResult.cards.Length > 0)
                    {
                        _userModel.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawCardEndGame(_endResult.cards, CenterCard);
                    }
                }

                // The server's note for each player is shown through that seat's chat bubble.
                _userModel.PlayerUI.GetComponent<IngamePlayerController>().PlayerChat(_endResult.note);
                _userModel.PlayerUI.GetComponent<IngamePlayerController>().ShowMoney(_endResult.money);
                //Get Rank

                if (_userModel.Uid == _endModel.uidWin)
                {

                    _userModel.PlayerUI.GetComponent<IngamePlayerController>().TLMNEndRank(100);
                }
                else
                {
                    _userModel.PlayerUI.GetComponent<IngamePlayerController>().TLMNEndRank(101);
                }

            }
        }
        else
        {
            // In this branch, other players with no cards sent have their hand cleared. The local
            // hand is left as it is.
            for (int i = 0; i < _endModel.ListPlayerResult.Count; i++)
            {
                EndResultModel _endResult = _endModel.ListPlayerResult[i];
                UserModel _userModel = _MatchManager.GetPlayerByUid((int)_endResult.uid);
                _userModel.IsOutGame = _endResult.outGame;
                _userModel.Money = _endResult.cash;
                _userModel.kickOutMsg = _endResult.kickOutMsg;
                _userModel.PlayerUI.GetComponent<IngamePlayerController>().PlayerThingking(false);

                if (_userModel.Uid == myPlayer.Uid)
                {
                    myPlayer.Money = _userModel.Money;
                    myPlayer.IsOutGame = _userModel.IsOutGame;
                    myPlayer.kickOutMsg = _userModel.kickOutMsg;
                }
                if (_userModel.Uid != _endModel.uidWin)
                {
                    BaseGameController.ShowCoin(_userModel.PlayerUI.transform.root.gameObject, _userModel.PlayerUI, winPlayer.PlayerUI, new Vector3(30, 70, 0));
                }
                MPHelper.DebugLog("cards: " + _endResult.cards);
                if (_endResult.uid == myPlayer.Uid)
                {
                    if (_endResult.money >= 0)
                    {
                        MPHelper.DebugLog("Winnnnnnnnn");
                        MPSoundManager.getInstance().PlaySound("thangroi");
                    }
                    else
                    {
                        MPHelper.DebugLog("loseeeeeeeee");
                        MPSoundManager.getInstance().PlaySound("thua");
                    }
                }
                else
                {
                    if (_endResult.cards.Length > 0)
                    {
                        _userModel.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawCardEndGame(_endResult.cards, CenterCard);
                    }
                    else
                    {
                        _userModel.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().ClearOnHandCard();
                    }
                }

                _userModel.PlayerUI.GetComponent<IngamePlayerController>().PlayerChat(_endResult.note);


                //Get Status Endgame Ken
                if (_MatchManager.GameId != (int)GameID.tienlen)
                {
                    _userModel.PlayerUI.GetComponent<IngamePlayerController>().EndgameStatus(_endResult.money);
                }
                //Get Rank
                if (_endResult.rank == 0 && _endResult.money < 0)
                {
                    _endResult.rank = 4;
                }
                else if (_endResult.rank == 0 && _endResult.money > 0)
                {
                    _endResult.rank = 1;
                }
                if (_endResult.rank > 0)
                {
                    _userModel.PlayerUI.GetComponent<IngamePlayerController>().TLMNEndRank(_endResult.rank);
                }
                _userModel.PlayerUI.GetComponent<IngamePlayerController>().ShowMoney(_endResult.money);
            }
        }

        // Everyone becomes an observer and not ready. If UpdateMatchStatus runs again it then
        // hides the buttons, until the next deal clears the observer flags.
        _MatchManager.IsPlaying = false;
        for (int i = 0; i < _MatchManager.ListPlayer.Count; i++)
        {
            UserModel _userData = _MatchManager.ListPlayer[i];
            _userData.IsObserve = true;
            _userData.PlayerUI.GetComponent<IngamePlayerController>().ShowCardTlmn(false);
            _userData.Ready = false;
        }


        UpdateUI();
        BtnDanh.SetActive(false);
        BtnBoLuot.SetActive(false);
        BtnXepBai.SetActive(false);
        BtnBoChon.SetActive(false);
        // UpdatePlayerEnd and ResetMatchUI are started one after the other and run side by side.
        StartCoroutine(UpdatePlayerEnd());
        StartCoroutine(ResetMatchUI());
        yield return true;
    }

    /// <summary>
    /// Deselects every selected card in the local hand. It is used by its own button, by a local
    /// pass and by ResortCardAction.
    /// </summary>
    public void BoChonAction()
    {
        UserModel myPlayers = _MatchManager.GetPlayerByUid(myPlayer.Uid);
        myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DeSelectListCardSelect();

    }

    public void ResortCardAction()
    {
        // The selection is cleared first so the hand is re-sorted with no cards raised.
        BoChonAction();

        UserModel myPlayers = _MatchManager.GetPlayerByUid(myPlayer.Uid);
        myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().ResortListCardPlayer();
    }

    /// <summary>
    /// Compares the local hand size with the server's count. On a mismatch it shows loading,
    /// requests the real hand and hides the start and ready buttons. Example: the server says 7 and
    /// the hand holds 8, so a request is sent.
    /// </summary>
    void ChecklostCard(int numCardOnHand)
    {
        // No check is made while OnhandCardController.IsChiaBai is set, because the hand's card
        // list may still be filling.
        if (OnhandCardController.IsChiaBai)
        {
            return;
        }
        UserModel myPlayers = _MatchManager.GetPlayerByUid(myPlayer.Uid);
        int numberCardOnHand = myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().ListCard.Count;
        if (numberCardOnHand != numCardOnHand)
        {
            showProgressLoading("Đang tải dữ liệu...");
            UDPConnection.getInstance().sendRequest(RequestDataModel.GetOnHandCardPlayer(_MatchManager.Match_id));
            BtnStart.SetActive(false);
            BtnReady.SetActive(false);

        }
    }

    /// <summary>
    /// Resyncs the local hand from the '#'-separated card list of an action 1 turn, with empty
    /// entries dropped. If the hand holds fewer cards than received, it is cleared and redrawn in
    /// full. Otherwise CheckTlmnCard reconciles it against the list. Example: 5 held and 7 received
    /// gives a full redraw, while 8 held and 7 received goes to CheckTlmnCard.
    /// </summary>
    void RedrawLostCard(TienLenTurnModel _turnModel)
    {
        UserModel myPlayers = _MatchManager.GetPlayerByUid(myPlayer.Uid);
        // The count is taken before UpdateMyPlayerStatus runs.
        int numberCardOnHand = myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().ListCard.Count;
        UpdateMyPlayerStatus();
        char[] separators = { '#' };
        string[] listCardReceive = _turnModel.cards.Split(separators, System.StringSplitOptions.RemoveEmptyEntries);
        if (numberCardOnHand < listCardReceive.Length)
        {
            myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().ClearOnHandCard();
            myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().DrawCard(CenterCard, _turnModel.cards);
        }
        else
        {
            //check detutheonlistmoi
            myPlayers.PlayerUI.GetComponent<IngamePlayerController>().OnHandCardView.GetComponent<OnhandCardController>().CheckTlmnCard(listCardReceive);
        }


        // After a resync all four buttons are shown. Their interactable state is left to the turn
        // handling.
        BtnDanh.SetActive(true);
        BtnBoLuot.SetActive(true);
        BtnXepBai.SetActive(true);
        BtnBoChon.SetActive(true);
    }

    /// <summary>
    /// Fills the FullCards view of each other player from the admin reply. Field a holds the list,
    /// and each entry has its uid in field 3 and its cards in field a. The local player and unknown
    /// uids are skipped, and a missing list does nothing.
    /// </summary>
    void DrawPlayerCards(IDictionary respone)
    {
        if (respone["a"] != null)
        {
            IList userList = (IList)respone["a"];
            for (int i = 0; i < userList.Count; i++)
            {
                IDictionary pUser = (IDictionary)userList[i];
                int uid = int.Parse(pUser["3"].ToString());
                if (uid != myPlayer.Uid)
                {
                    string cards = pUser["a"].ToString();
                    UserModel _userModel = _MatchManager.GetPlayerByUid(uid);
                    if (_userModel != null)
                    {
                        GameObject FullCards = _userModel.PlayerUI.GetComponent<IngamePlayerController>().FullCards;
                        FullCards.GetComponent<OnhandCardController>().DrawCardEndGame(cards, CenterCard);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Waits 1 s, then asks the server for all players' cards. The reply is handled through the
    /// action 2 path of event 4.
    /// </summary>
    IEnumerator GetOtherPlayerCards()
    {
        yield return new WaitForSeconds(1f);
        UDPConnection.getInstance().sendRequest(RequestDataModel.GetPlayerCard(_MatchManager.Match_id));
    }
}
