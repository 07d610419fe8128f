using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The admin's view of one match (reply 31): its id and, from the list "l", each player's name "4"
/// and balance "5". CancelAction asks the server to close the match (32).
/// </summary>
public class DetailMatchComponent : MonoBehaviour
{
	[SerializeField] Text txtMatchID;
	[SerializeField] Text txtPlayers;
	private string matchID;

	public void SetMatchData(IDictionary response, string matchId)
	{
		matchID = matchId;
		txtMatchID.text = matchId;
		string players = string.Empty;
		foreach (IDictionary player in (IList)response["l"])
		{
			players += player["4"] + " - " + MPHelper.FormatGameMoney(long.Parse(player["5"].ToString())) + "\n";
		}
		txtPlayers.text = players;
	}

	public void CancelAction()
	{
		BaseGameController controller = BaseGameController.topController;
		controller.StartCoroutine(controller.WaitForHttpRequest(RequestDataModel.CancelMatch(matchID, BaseGameController.appConfig.gameID)));
	}
}
