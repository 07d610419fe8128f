using UnityEngine;
using Assets.Script.PopularGame.DataModel;

public class TopCellComponent : MonoBehaviour
{
	public int Id;
	public void setDataTopUser(TopUserModel user) { }
}
