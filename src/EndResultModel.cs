
public class EndResultModel
{
	public long uid;
	public bool outGame;
	public long cash;
	public string kickOutMsg;
	public string cards;
	public long money;
	public string note;
	public int rank;
}
