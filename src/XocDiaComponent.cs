using System.Collections;

public class XocDiaComponent
{
	public void Initcommon() { }
	public void pasterDataMatch(IDictionary response) { }
}
