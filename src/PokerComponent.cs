using System.Collections;

public class PokerComponent
{
	public long DealerId;
	public long SBId;
	public long BBId;
	public void pasterDataMatch(IDictionary response) { }
}
