using UnityEngine;
using UnityEngine.UI;
using Assets.Script.PopularGame.DataModel;

/// <summary>A top-player row: name and money; Id is the player a click asks the profile of.</summary>
public class TopCellComponent : MonoBehaviour
{
	public int Id;
	[SerializeField] Text TxtName;
	[SerializeField] Text TxtMoney;

	public void setDataTopUser(TopUserModel user)
	{
		Id = user.Id;
		TxtName.text = user.UserName;
		TxtMoney.text = MPHelper.FormatGameMoney(user.Money);
	}
}
