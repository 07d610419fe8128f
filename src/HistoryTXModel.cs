
public class HistoryTXModel
{
	public int MatchNum;
	public string Time;
	public string Result;
	public long WinMoney;
	public string MatchID;
	public long ReturnMoney;
	public long MoneyBet;
	public int Pot;
	public string txDatCua;
	public string txTraVe;
}
