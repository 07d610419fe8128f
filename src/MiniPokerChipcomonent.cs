/*
 * A chip button. setBetMoney keeps the bet model on the component and shows its moneyBet formatted
 * with a "$ " prefix.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniPokerChipcomonent : MonoBehaviour {

    [SerializeField]
    public Text money;

    [SerializeField]
    [HideInInspector]
    public MiniPokerBetModel betModel;
    // Use this for initialization
	public MiniPokerChipcomonent () {
	}
	
    public void setBetMoney(MiniPokerBetModel _betModel)
    {
        this.betModel = _betModel;
        money.text = "$ " + MPHelper.FormatGameMoney(_betModel.moneyBet);
    }

}
