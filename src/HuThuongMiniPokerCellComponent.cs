/*
 * Shows one jackpot-winner row: the time and name are copied from the model unchanged, and the win
 * and bet amounts go through MPHelper.FormatGameMoney.
 */
using UnityEngine;
using UnityEngine.UI;

public class HuThuongMiniPokerCellComponent : MonoBehaviour
{
    [SerializeField] Text TxtTime;
    [SerializeField] Text TxtBet;
    [SerializeField] Text TxtName;
    [SerializeField] Text TxtWinMoney;
   
	public HuThuongMiniPokerCellComponent ()
    {
	}

    public void SetData(MiniPokerHuVangWinModel _dataModel)
    {
        TxtTime.text = _dataModel.time;
        TxtName.text = _dataModel.Name;
        TxtWinMoney.text = MPHelper.FormatGameMoney(_dataModel.winMoney);
        TxtBet.text = MPHelper.FormatGameMoney(_dataModel.betMoney);
    }
}
