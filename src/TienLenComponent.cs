using System.Collections;

public class TienLenComponent
{
	public string cards;
	public string lastCards;
	public void PasterDataMatchJoind(IDictionary response) { }
}
