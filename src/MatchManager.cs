/*
 * Holds the client-side state of one game room: room settings, turn and bet limits, per-game
 * component data and the ordered ListPlayer. Server responses arrive as an IDictionary keyed by
 * short strings. pasterDataMatch parses them, handing GameId 3 to pasterDataPokerMatch, and
 * PasterDataPhomJoin parses phom joins; each of these rebuilds ListPlayer and flags the owner.
 * GameId must be set before parsing, because the parsers read it to choose a branch but never
 * write it. ResortPlayerWithOrder and ReSortPlayer then order the seats so the local player comes
 * first.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System;

public class MatchManager {

    [SerializeField]
    public string Match_id;
    [SerializeField]
    public long MinBet;
    [SerializeField]
    public int Capacity;
    [SerializeField]
    public int OwnerID;
    [SerializeField]
    public bool IsPlaying;
    [SerializeField]
    public int MatchNumb;


    [SerializeField]
    public int curTurnId;
    [SerializeField]
    public int GameId;
    [SerializeField]
    public string lastCards;
    [SerializeField]
    public int RemainTime;


    [SerializeField]
    public XocDiaComponent XocdiaComponent;
    [SerializeField]
    public BauCuaComponentData BauCuaComponent;
    [SerializeField]
    public PokerComponent pokerComponent;
    [SerializeField]
    public TienLenComponent TienLenComponent;
    [SerializeField]
    public XiToComponent XitoComponent;
    [SerializeField]
    public PhomComponent phomComponent;

    [SerializeField]
    public long minOnBet;
    [SerializeField]
    public long maxOnbet;

	[SerializeField]
	public string onHandCard;

    [SerializeField]
    public int phomStatus;

    [SerializeField]
    public long potMoney;

    /// <summary>
    /// Not serialized. pasterDataMatch sets it only for the GameId 1/13/xito group while a match is
    /// playing and key m is present.
    /// </summary>
    public int matchStatus;

    [SerializeField]
    public List<UserModel> ListPlayer = new List<UserModel>();
    

    /// <summary>
    /// Creates pokerComponent on first use, then reads the dealer, small blind and big blind ids
    /// from keys f, g and h. All three keys are required.
    /// </summary>
    public void updateDataPoker(IDictionary response)
    {
        if (pokerComponent == null)
        {
            pokerComponent = new PokerComponent();
        }
        pokerComponent.DealerId = long.Parse(response["f"].ToString());
        pokerComponent.SBId = long.Parse(response["g"].ToString());
        pokerComponent.BBId = long.Parse(response["h"].ToString());
    }

    public void pasterDataMatch(IDictionary respone)
    {
        // GameId 3 goes to the poker parser and skips everything below.
        if (GameId == 3)
        {
            pasterDataPokerMatch(respone);
            return;
        }
        
        Match_id = respone["8"].ToString();
        MinBet = long.Parse(respone["c"].ToString());
        // Capacity is parsed as a short and widened to int, so a value outside short range throws.
        Capacity = short.Parse(respone["d"].ToString());

        IsPlaying = short.Parse(respone["e"].ToString()) == 1;
        // The response's game id goes to the global appConfig.gameID, not to this GameId.
        BaseGameController.appConfig.gameID = short.Parse(respone["f"].ToString());
        MatchNumb = int.Parse(respone["b"].ToString());

        OwnerID = int.Parse(respone["a"].ToString());

        //xoc dia
        if (GameId == (int)GameID.xocdia)
        {
            XocdiaComponent = new XocDiaComponent();
            XocdiaComponent.pasterDataMatch(respone);
            // Optional keys are checked for null before parsing. The header keys above are not, so
            // a missing one throws.
            if (respone["p"] != null)
            {
                RemainTime = short.Parse(respone["p"].ToString());
            }
        }

        if (GameId == (int)GameID.baucua)
        {
            BauCuaComponent = new BauCuaComponentData();
            BauCuaComponent.pasterDataMatch(respone);
            if (respone["q"] != null)
            {
                // Key q is read again further down for potMoney, so in baucua both RemainTime and
                // potMoney receive this number.
                RemainTime = short.Parse(respone["q"].ToString());
            }
        }

        // The card-game components are rebuilt only while a match is playing. Otherwise any
        // previous instance is left in place.
        if (GameId == (int)GameID.tienlen || GameId == 7 || GameId == (int)GameID.samloc)
        {
            if (IsPlaying)
            {
                TienLenComponent = new TienLenComponent();
                TienLenComponent.PasterDataMatchJoind(respone);
            }
        }

        if (GameId == (int)GameID.xito || GameId == 1 || GameId == 13)
        {

            if (IsPlaying)
            {
                XitoComponent = new XiToComponent();
                XitoComponent.PasterDataMatchJoind(respone);
                if (respone["m"] != null)
                {
                    matchStatus = short.Parse(respone["m"].ToString());
                }
            }

        }

        if (respone["g"] != null)
        {
            curTurnId = int.Parse(respone["g"].ToString());
        }
        if (respone["q"] != null)
        {
            potMoney = long.Parse(respone["q"].ToString());
        }

        if (respone["k"] != null)
        {
            minOnBet = long.Parse(respone["k"].ToString());
        }

        if (respone["l"] != null)
        {
            maxOnbet = long.Parse(respone["l"].ToString());
        }

        if (GameId == (int)GameID.baucua)
        {
            // Key t is required, since ListSys.Count is read without a null check. This branch
            // differs from the else branch only in not zeroing MoneyBet.
            IList ListSys = (IList)respone["t"];
            ListPlayer.Clear();
            for (int i = 0; i < ListSys.Count; i++)
            {
                IDictionary player = (IDictionary)ListSys[i];
                UserModel _player = new UserModel();
                _player.PasterDataInGame(player);
                //Detect chủ phòng.
                if (_player.Uid == OwnerID)
                {
                    _player.Ready = true;
                    _player.Owner = true;
                }

                ListPlayer.Add(_player);
            }

        }
        else
        {
            IList ListSys = (IList)respone["t"];
            ListPlayer.Clear();
            for (int i = 0; i < ListSys.Count; i++)
            {
                IDictionary player = (IDictionary)ListSys[i];
                UserModel _player = new UserModel();
                _player.PasterDataInGame(player);
                //Detect chủ phòng.
                if (_player.Uid == OwnerID)
                {
                    _player.Ready = true;
                    _player.Owner = true;
                }

                //Detect người chơi chưa đặt lần nào.
                if (!IsPlaying && GameId == 1)
                {
                    _player.MoneyBet = 0;
                }

                ListPlayer.Add(_player);
            }
        }
    }

    /// <summary>
    /// Reads the same header keys as pasterDataMatch. It always creates a fresh PokerComponent and
    /// parses players with PasterDataInGamePoker. It does not read bet limits, the pot or the
    /// remaining time.
    /// </summary>
    public void pasterDataPokerMatch(IDictionary respone)
    {
        

        Match_id = respone["8"].ToString();
        MinBet = long.Parse(respone["c"].ToString());
        Capacity = short.Parse(respone["d"].ToString());

		IsPlaying = short.Parse(respone["e"].ToString()) == 1;
        BaseGameController.appConfig.gameID = short.Parse(respone["f"].ToString());
        MatchNumb = int.Parse(respone["b"].ToString());

        OwnerID = int.Parse(respone["a"].ToString());

        if (respone["g"] != null)
        {
            curTurnId = int.Parse(respone["g"].ToString());
        }

        pokerComponent = new PokerComponent();
        pokerComponent.pasterDataMatch(respone);
        
        IList ListSys = (IList)respone["t"];
        ListPlayer.Clear();
        for (int i = 0; i < ListSys.Count; i++)
        {
            IDictionary player = (IDictionary)ListSys[i];
            UserModel _player = new UserModel();
            _player.PasterDataInGamePoker(player);
            //Detect chủ phòng.
            if (_player.Uid == OwnerID)
            {
                _player.Ready = true;
                _player.Owner = true;
            }

            ListPlayer.Add(_player);
        }
        
    }

    public UserModel GetPlayerByUid(int uid)
    {
        // Linear scan that returns the first player with this uid, or null.
        for (int i = 0; i < this.ListPlayer.Count; i++)
        {
            UserModel P = this.ListPlayer[i];
            if (P.Uid == uid)
            {
                return P;
            }
        }
        return null;
    }

    public UserModel GetPlayerByName(string name)
    {
        for (int i = 0; i < this.ListPlayer.Count; i++)
        {
            UserModel P = this.ListPlayer[i];
            // string.Equals here is ordinal and case-sensitive. A player whose UserName is null
            // makes the call throw.
            if (P.UserName.Equals(name))
            {
                return P;
            }
        }
        return null;
    }

    public void RemovePlayerOut(UserModel _quitPlayer)
    {
        // Removes the player from the list and then resets that seat's UI. PlayerUI must carry
        // IngamePlayerController, and for phom also PhomPlayerController.
        this.ListPlayer.Remove(_quitPlayer);
        _quitPlayer.PlayerUI.GetComponent<IngamePlayerController>().ResetUI();
        _quitPlayer.PlayerUI.GetComponent<IngamePlayerController>().UserUI.SetActive(false);
		if (GameId == (int)GameID.phom) {
			_quitPlayer.PlayerUI.GetComponent<PhomPlayerController> ().ResetPhomPlayer ();
		}
    }

    public int GetPlayerSeat(int uid)
    {
        // Returns the index in ListPlayer, not the Seat field. Returns -1 when the uid is absent.
        for (int i = 0; i < this.ListPlayer.Count; i++)
        {
            UserModel P = this.ListPlayer[i];
            if (P.Uid == uid)
            {
                return i;
            }
        }
        return -1;
    }

    public void ReSortPlayer()
    {
        // Rotates seats so the local player gets Seat 0. Example with 4 players and the local
        // player at index 2: indices 0 and 1 get seats 2 and 3, and indices 2 and 3 get seats 0
        // and 1. If the local player is absent, p_position is -1 and every seat becomes i + 1,
        // which leaves the order unchanged.
        int p_position = GetPlayerSeat(BaseGameController.myPlayer.Uid);
        for (int i = 0; i < this.ListPlayer.Count; i++)
        {
            UserModel P = this.ListPlayer[i];
            if (i < p_position)
            {
                P.Seat = this.ListPlayer.Count + i - p_position;
            }
            else
            {
                P.Seat = i - p_position;
            }
        }

        // OrderBy is stable and produces a new list, so players keep their relative order after
        // the rotation.
        this.ListPlayer = ListPlayer.OrderBy(f => f.Seat).ToList<UserModel>();
    }

    public void ResortPlayerWithOrder(IList Order)
    {
        // Marking everyone -1 first lets the loop below detect players missing from the server
        // order. Each uid in Order, read from key "7", must already be in ListPlayer; otherwise U
        // is null and the Seat assignment throws.
        this.ListPlayer.ForEach(delegate(UserModel p)
        {
            p.Seat = -1;
        });  
        for (int i = 0; i < Order.Count; i++)
        {
            IDictionary uOrder = (IDictionary)Order[i];
            int uId = int.Parse(uOrder["7"].ToString());
            UserModel U = GetPlayerByUid(uId);
            U.Seat = i;
            U.IsObserve = false;
            U.IsOutGame = false;
        }
        // The loop iterates over a copy because RemovePlayerOut removes from ListPlayer.
        List<UserModel> ListTMP = new List<UserModel>(this.ListPlayer);
        for (int i = 0; i < ListTMP.Count; i++)
        {
            UserModel P = ListTMP[i];
            if (P.Seat == -1)
            {
                RemovePlayerOut(P);
            }
        }
        ListTMP = null;
        // After sorting into server order, ReSortPlayer rotates the list so the local player comes
        // first.
        this.ListPlayer = this.ListPlayer.OrderBy(f => f.Seat).ToList<UserModel>();
        ReSortPlayer();
    }

    public void RemoveAllCardOnHandPlayer(GameObject PlayerUI)
    {
        PlayerUI.GetComponent<IngamePlayerController>().ResetUI();
    }

    //End game
    public void UpdateMoneyPlayerEnd(List<EndPlayerModel> _ListEndPlayer)
    {
        // Uids not found in ListPlayer are skipped. The local player's global record is kept in
        // step with its list entry.
        for (int i = 0; i < _ListEndPlayer.Count; i++)
        {
            EndPlayerModel endInfPlayer = _ListEndPlayer[i];

            UserModel U = GetPlayerByUid((int)endInfPlayer.uid);
            if (U != null)
            {
                U.IsOutGame = endInfPlayer.outGame;
                U.Money = (long)endInfPlayer.cash;
                //Update cho myPlayer
                if (U.Uid == BaseGameController.myPlayer.Uid)
                {
                    BaseGameController.myPlayer.Money = U.Money;
                    BaseGameController.myPlayer.IsOutGame = U.IsOutGame;
                }
            }
        }
    }

    public void CheckCardPlaySound(string cards, int turnCount)
    {
        string[] seps = { "#" };
        string[] cardStr = cards.Split(seps, StringSplitOptions.RemoveEmptyEntries);


        if (cardStr.Length == 1)
        {
            // Values 2, 15 and 28 play "Heo", and 41 plays "HaiCo". Any other single value plays
            // "myturn".
            if (short.Parse(cardStr[0]) == 2 || short.Parse(cardStr[0]) == 15 || short.Parse(cardStr[0]) == 28)
            {
                MPSoundManager.getInstance().PlaySound("Heo");
            }
            else if (short.Parse(cardStr[0]) == 41)
            {
                MPSoundManager.getInstance().PlaySound("HaiCo");
            }
            else
            {
                MPSoundManager.getInstance().PlaySound("myturn");
            }
        }
        else if (cardStr.Length == 4)
        {
            List<int> cardInt = new List<int>();
            for (int i = 0; i < cardStr.Length; i++)
            {
                cardInt.Add(short.Parse(cardStr[i]));
            }
            // After sorting, "5#18#31#44" has gaps of 13 throughout and plays "tuquy".
            // "5#18#31#45" fails at the last gap and plays "myturn".
            cardInt.Sort();

            bool isTuQuy = true;
            for (int i = 0; i < cardInt.Count - 1; i++)
            {
                if (cardInt[i + 1] - cardInt[i] != 13)
                {
                    isTuQuy = false;
                    break;
                }
            }

            if (isTuQuy)
            {
                MPSoundManager.getInstance().PlaySound("tuquy");
            }
            else
            {
                MPSoundManager.getInstance().PlaySound("myturn");
            }
        }
        else if (cardStr.Length >= 6)
        {
            // A turnCount of 0 plays "BoNay", and any other count plays "ChatNay".
            if (turnCount == 0)
            {
                MPSoundManager.getInstance().PlaySound("BoNay");
            }
            else
            {
                MPSoundManager.getInstance().PlaySound("ChatNay");
            }
        }
        else
        {
            MPSoundManager.getInstance().PlaySound("myturn");
        }
    }

    //phom
    public void PasterDataPhomJoin(IDictionary respone)
    {

        // Phom joins use a different key layout from pasterDataMatch, for example players under f
        // and the min bet under j. Every key here is required. This parser writes neither
        // appConfig.gameID nor GameId.
        Match_id = respone["8"].ToString();
        MinBet = long.Parse(respone["j"].ToString());
        Capacity = short.Parse(respone["l"].ToString());

        IsPlaying = short.Parse(respone["g"].ToString()) == 1;
        MatchNumb = short.Parse(respone["k"].ToString());

        OwnerID = int.Parse(respone["m"].ToString());
        onHandCard = respone["n"].ToString();
        curTurnId = int.Parse(respone["h"].ToString());
        phomComponent = new PhomComponent();
        phomComponent.pasterDataMatch(respone);

        IList ListSys = (IList)respone["f"];
        ListPlayer.Clear();
        for (int i = 0; i < ListSys.Count; i++)
        {
            IDictionary player = (IDictionary)ListSys[i];
            UserModel _player = new UserModel();
            _player.PasterDataInGamePhom(player);
            //Detect chủ phòng.
            if (_player.Uid == OwnerID)
            {
                _player.Ready = true;
                _player.Owner = true;
            }

            ListPlayer.Add(_player);
        }
    }
}
