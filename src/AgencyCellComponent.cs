using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class AgencyCellComponent : MonoBehaviour
{
	public Button btnChuyenGem;
	public Button btnCallPhone;
	public void setDataTopUser(TransfersMoneyModel agency) { }
}
