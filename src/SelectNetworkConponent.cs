using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class SelectNetworkConponent : MonoBehaviour
{
	public Text title;
	public Button viettel;
	public Button mobiPhone;
	public Button vinaPhone;
}
