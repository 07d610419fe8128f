using System.Collections;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The Tai Xiu popup (Popups/PopupTaiXiu): joins the round when it opens and handles what
/// BaseGameController routes to it. 59 (v=18), 48, 88-90 and 93 carry the round, each key read when
/// present: "8" match id (a new one clears the player's bets), "b" seconds left, "g" the pots
/// "Tai#Xiu", "c" the result. 17 accepts a bet: "6" the amount (positive Tai, negative Xiu) and "5"
/// the balance; 91 refunds to balance "5"; 95 lists the player's history "l" (HistoryTXModel rows);
/// 6 closes the popup.
/// </summary>
public class TaiXiuPopupController : MonoBehaviour
{
	[SerializeField] CounterLabel Timer;
	[SerializeField] Text PotTai;
	[SerializeField] Text PotXiu;
	[SerializeField] Text BetTai;
	[SerializeField] Text BetXiu;
	[SerializeField] Text Result;
	[SerializeField] InputField BetMoney;
	[SerializeField] GameObject HistoryList;
	[SerializeField] GameObject HistoryRow;
	private string matchID = "0";
	private long betTai;
	private long betXiu;

	void Start()
	{
		Timer.myMultiDelegate = AskMatchInfo;
		UDPConnection.getInstance().sendRequest(RequestDataModel.JoinGameTaiXiu(false, matchID, 18, "0"));
	}

	/// <summary>When the countdown ends, asks for the round's info (48).</summary>
	void AskMatchInfo()
	{
		UDPConnection.getInstance().sendRequest(RequestDataModel.TaiXiuMatchInfo(matchID));
	}

	/// <summary>Pot 1 bets the typed amount on Tai, any other pot on Xiu.</summary>
	public void BetAction(int pot)
	{
		long money = long.Parse(BetMoney.text);
		UDPConnection.getInstance().sendRequest(RequestDataModel.TaiXiuBetAction(matchID, pot == 1 ? money : -money));
	}

	public void HistoryAction()
	{
		UDPConnection.getInstance().sendRequest(RequestDataModel.GetHistoryTaiXiu(matchID));
	}

	public void QuitAction()
	{
		UDPConnection.getInstance().sendRequest(RequestDataModel.TaiXiuQuitMatch(matchID));
	}

	public void pasterDataResponse(IDictionary response)
	{
		switch (int.Parse(response["0"].ToString()))
		{
		case 17:
			long money = long.Parse(response["6"].ToString());
			if (money > 0)
			{
				betTai += money;
			}
			else
			{
				betXiu -= money;
			}
			ShowBets();
			SetMoney(response);
			break;
		case 91:
			SetMoney(response);
			break;
		case 95:
			foreach (Transform child in HistoryList.transform)
			{
				Destroy(child.gameObject);
			}
			foreach (IDictionary item in (IList)response["l"])
			{
				HistoryTXModel history = new HistoryTXModel();
				history.PasterDataInGame(item);
				GameObject row = Instantiate(HistoryRow);
				row.transform.SetParent(HistoryList.transform);
				row.SetActive(true);
				row.GetComponent<HistoryTxComponent>().SetData(history);
			}
			break;
		case 6:
			GetComponent<DialogManager>().CloseAction();
			break;
		default:
			ShowMatch(response);
			break;
		}
	}

	void ShowMatch(IDictionary response)
	{
		if (response["8"] != null && response["8"].ToString() != matchID)
		{
			matchID = response["8"].ToString();
			betTai = betXiu = 0;
			ShowBets();
		}
		if (response["b"] != null)
		{
			Timer.CounterToGameStart(int.Parse(response["b"].ToString()));
		}
		if (response["g"] != null)
		{
			string[] pots = response["g"].ToString().Split('#');
			PotTai.text = MPHelper.FormatPotBet(double.Parse(pots[0]));
			PotXiu.text = MPHelper.FormatPotBet(double.Parse(pots[1]));
		}
		if (response["c"] != null)
		{
			Result.text = response["c"].ToString();
		}
	}

	void ShowBets()
	{
		BetTai.text = MPHelper.FormatGameMoney(betTai);
		BetXiu.text = MPHelper.FormatGameMoney(betXiu);
	}

	void SetMoney(IDictionary response)
	{
		OutGamePlayerController.SetMyMoney(long.Parse(response["5"].ToString()));
	}
}
