using System.Collections;

public class TransfersMoneyModel
{
	public int Rank;
	public void PasterDataInGame(IDictionary response) { }
}
