using System.Collections;

public class PhomComponent
{
	public void pasterDataMatch(IDictionary response) { }
}
