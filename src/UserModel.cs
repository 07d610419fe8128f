using System.Collections;
using UnityEngine;

public class UserModel
{
	public int Uid;
	public string UserName;
	public string Avatar;
	public int Level;
	public long Money;
	public long MoneyBet;
	public bool Ready;
	public bool Owner;
	public bool IsObserve;
	public bool IsOutGame;
	public string kickOutMsg;
	public int UnreadMsg;
	public int MatchReJoined;
	public int channel;
	public int remainCard;
	public int Seat;
	public GameObject PlayerUI;
	public void PasterDataLogin(IDictionary response) { }
	public void PasterDataJoined(IDictionary response) { }
	public void PasterDataInGame(IDictionary response) { }
	public void PasterDataInGamePoker(IDictionary response) { }
	public void PasterDataInGamePhom(IDictionary response) { }
}
