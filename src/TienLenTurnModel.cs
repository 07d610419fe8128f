using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class TienLenTurnModel
{
	public int action;
	public int currID;
	public int nextId;
	public int remainCard = -1;
	public string cards = string.Empty;
	public int nextNumbCard;
	public string suguestCard = string.Empty;
	public bool isGiveUp;
	public bool isNewRound;
	public List<TienLenToiListModel> toiList = new List<TienLenToiListModel>();
	public bool isFight;
	public int fighterID;
	public int beFightedId;
	public long money;

	/// <summary>
	/// Reply 4, every key read when present: "1" action (1 = the local hand resent in "a"),
	/// "3" the player who acted, "a" the cards played, "b" = 1 a pass, "c" the next player,
	/// "d" cards left to the actor (-1 when absent), "e" cards the next player should hold,
	/// "f" suggested cards, "g" = 1 a new round, "h" players who finished (each "3" uid, "d" rank),
	/// "i" = 1 a chop by "j" on "k" worth "6".
	/// </summary>
	public void PasterdataMatchTurn(IDictionary response)
	{
		action = Int(response, "1", 0);
		currID = Int(response, "3", 0);
		nextId = Int(response, "c", 0);
		remainCard = Int(response, "d", -1);
		nextNumbCard = Int(response, "e", 0);
		if (response["a"] != null)
		{
			cards = response["a"].ToString();
		}
		if (response["f"] != null)
		{
			suguestCard = response["f"].ToString();
		}
		isGiveUp = Int(response, "b", 0) == 1;
		isNewRound = Int(response, "g", 0) == 1;
		if (response["h"] != null)
		{
			IList list = (IList)response["h"];
			for (int i = 0; i < list.Count; i++)
			{
				IDictionary item = (IDictionary)list[i];
				TienLenToiListModel toi = new TienLenToiListModel();
				toi.uid = int.Parse(item["3"].ToString());
				toi.rank = int.Parse(item["d"].ToString());
				toiList.Add(toi);
			}
		}
		isFight = Int(response, "i", 0) == 1;
		if (isFight)
		{
			fighterID = int.Parse(response["j"].ToString());
			beFightedId = int.Parse(response["k"].ToString());
			money = long.Parse(response["6"].ToString());
		}
	}

	static int Int(IDictionary response, string key, int absent)
	{
		return response[key] != null ? int.Parse(response[key].ToString()) : absent;
	}
}
