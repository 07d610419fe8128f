using System.Collections;

public class XiToComponent
{
	public void PasterDataMatchJoind(IDictionary response) { }
}
