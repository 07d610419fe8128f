using System.Collections;
using UnityEngine;

[System.Serializable]
public class UserModel
{
	[SerializeField] public int Uid;
	[SerializeField] public string UserName;
	[SerializeField] public string Avatar;
	[SerializeField] public int Level;
	[SerializeField] public long Money;
	[SerializeField] public long MoneyBet;
	[SerializeField] public bool Ready;
	[SerializeField] public bool Owner;
	[SerializeField] public bool IsObserve;
	[SerializeField] public bool IsOutGame;
	[SerializeField] public string kickOutMsg;
	[SerializeField] public int UnreadMsg;
	[SerializeField] public int MatchReJoined;
	[SerializeField] public int channel;
	[SerializeField] public int remainCard;
	[SerializeField] public int Seat;
	public GameObject PlayerUI;

	/// <summary>
	/// Login reply 1: the player keys (see PasterDataPlayer), then, when present, "d" unread
	/// messages, "8" the id of an interrupted match and "v" that match's game id.
	/// </summary>
	public void PasterDataLogin(IDictionary response)
	{
		PasterDataPlayer(response);
		if (response["d"] != null)
		{
			UnreadMsg = int.Parse(response["d"].ToString());
		}
		if (response["8"] != null)
		{
			MatchReJoined = int.Parse(response["8"].ToString());
		}
		if (response["v"] != null)
		{
			channel = int.Parse(response["v"].ToString());
		}
	}

	/// <summary>
	/// Event 60: the player keys and "e" = 1 when the player joined as an observer.
	/// </summary>
	public void PasterDataJoined(IDictionary response)
	{
		PasterDataPlayer(response);
		IsObserve = Flag(response, "e");
	}

	/// <summary>
	/// One entry of the table's list "t": the player keys, "6" the bet on the table, "a" = 1
	/// ready, "e" = 1 observing, "f" the number of cards in hand.
	/// </summary>
	public void PasterDataInGame(IDictionary response)
	{
		PasterDataPlayer(response);
		if (response["6"] != null)
		{
			MoneyBet = long.Parse(response["6"].ToString());
		}
		Ready = Flag(response, "a");
		IsObserve = Flag(response, "e");
		if (response["f"] != null)
		{
			remainCard = int.Parse(response["f"].ToString());
		}
	}

	/// <summary>
	/// Poker seats have no ready flag: the player keys, "6" the chips put in, "e" = 1 sitting out.
	/// </summary>
	public void PasterDataInGamePoker(IDictionary response)
	{
		PasterDataPlayer(response);
		if (response["6"] != null)
		{
			MoneyBet = long.Parse(response["6"].ToString());
		}
		IsObserve = Flag(response, "e");
	}

	/// <summary>
	/// One entry of the phom list "f": the player keys, "a" = 1 ready, "e" = 1 observing.
	/// </summary>
	public void PasterDataInGamePhom(IDictionary response)
	{
		PasterDataPlayer(response);
		Ready = Flag(response, "a");
		IsObserve = Flag(response, "e");
	}

	/// <summary>
	/// "3" uid, "4" user name and "5" money are required; "b" level and "c" avatar are read when
	/// present.
	/// </summary>
	void PasterDataPlayer(IDictionary response)
	{
		Uid = int.Parse(response["3"].ToString());
		UserName = response["4"].ToString();
		Money = long.Parse(response["5"].ToString());
		if (response["b"] != null)
		{
			Level = int.Parse(response["b"].ToString());
		}
		if (response["c"] != null)
		{
			Avatar = response["c"].ToString();
		}
	}

	static bool Flag(IDictionary response, string key)
	{
		return response[key] != null && short.Parse(response[key].ToString()) == 1;
	}
}
