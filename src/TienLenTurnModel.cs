using System.Collections;
using System.Collections.Generic;

public class TienLenTurnModel
{
	public int action;
	public int currID;
	public int nextId;
	public int remainCard;
	public string cards;
	public int nextNumbCard;
	public string suguestCard;
	public bool isGiveUp;
	public bool isNewRound;
	public List<TienLenToiListModel> toiList;
	public bool isFight;
	public int fighterID;
	public int beFightedId;
	public long money;
	public void PasterdataMatchTurn(IDictionary response) { }
}
