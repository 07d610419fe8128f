using System.Collections;

public class TransferHisMoneyModel
{
	public void PasterDataInGame(IDictionary response) { }
}
