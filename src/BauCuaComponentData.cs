using System.Collections;

public class BauCuaComponentData
{
	public void Initcommon() { }
	public void pasterDataMatch(IDictionary response) { }
}
