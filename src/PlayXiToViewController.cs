/// <summary>The Xi To table: a join into the table already open redraws it in place.</summary>
public class PlayXiToViewController : BaseGamePlayController<IngamePlayerController>
{
	public void ReDrawXiToGame(MatchManager matchManager)
	{
		GlobalData.matchManager = null;
		_MatchManager = matchManager;
		UpdateUI();
		updateMatchDetail();
	}
}
