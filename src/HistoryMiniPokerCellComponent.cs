using UnityEngine;

public class HistoryMiniPokerCellComponent : MonoBehaviour
{
	public void SetHistoryData(HistoryMiniPokerModel data) { }
}
