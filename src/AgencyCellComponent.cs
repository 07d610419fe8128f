using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// An agency row of the transfer popup: its name is the label of the transfer button and its phone
/// the label of the call button, which MoveMoneyController reads back from the clicked button.
/// </summary>
public class AgencyCellComponent : MonoBehaviour
{
	public Button btnChuyenGem;
	public Button btnCallPhone;

	public void setDataTopUser(TransfersMoneyModel agency)
	{
		btnChuyenGem.GetComponentInChildren<Text>().text = agency.UserName;
		btnCallPhone.GetComponentInChildren<Text>().text = agency.PhoneNumber;
	}
}
