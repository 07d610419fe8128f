using UnityEngine;
using UnityEngine.UI;

/// <summary>A transfer-history row: time, the other party, amount and note.</summary>
public class HisMoneyCellComponent : MonoBehaviour
{
	public Text txtTime;
	public Text txtName;
	public Text txtMoney;
	public Text txtNote;

	public void setDataTopUser(TransferHisMoneyModel his)
	{
		txtTime.text = his.Time;
		txtName.text = his.UserName;
		txtMoney.text = MPHelper.FormatGameMoney(his.Money);
		txtNote.text = his.Note;
	}
}
