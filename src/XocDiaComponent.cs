using System;
using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class XocDiaComponent
{
	public List<long> ListBet = new List<long>();

	/// <summary>
	/// A fresh table: nothing bet on any of the six doors.
	/// </summary>
	public void Initcommon()
	{
		ListBet = new List<long>(new long[6]);
	}

	/// <summary>
	/// Join reply: "r", when present, holds the money on each door, "#"-separated in door order.
	/// </summary>
	public void pasterDataMatch(IDictionary response)
	{
		Initcommon();
		if (response["r"] != null)
		{
			string[] bets = response["r"].ToString().Split(new string[] { "#" }, StringSplitOptions.RemoveEmptyEntries);
			for (int i = 0; i < bets.Length && i < ListBet.Count; i++)
			{
				ListBet[i] = long.Parse(bets[i]);
			}
		}
	}
}
