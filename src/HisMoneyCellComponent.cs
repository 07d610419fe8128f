using UnityEngine;

public class HisMoneyCellComponent : MonoBehaviour
{
	public void setDataTopUser(TransferHisMoneyModel his) { }
}
