using UnityEngine;
using UnityEngine.UI;

public class AgencyCellComponent : MonoBehaviour
{
	public Button btnChuyenGem;
	public Button btnCallPhone;
	public void setDataTopUser(TransfersMoneyModel agency) { }
}
