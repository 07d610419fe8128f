using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class HisMoneyCellComponent : MonoBehaviour
{
	public void setDataTopUser(TransferHisMoneyModel his) { }
}
