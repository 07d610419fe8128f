/*
 * Shows a room's money amount in a Text field, formatted by MPHelper.FormatMoney.
 */
using Assets.Script.PopularGame.DataModel;
using UnityEngine;
using UnityEngine.UI;

public class TableCellItemController : MonoBehaviour
{
    [SerializeField]
    public Text Money;  

    public void LoadDataMatch(RoomCellModel MatchData)
    {
        Money.text = MPHelper.FormatMoney(MatchData.Money);
    }
}
