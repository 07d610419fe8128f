using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class DialogManager : MonoBehaviour
{
	public GameObject btn1;
	public GameObject btn2;
	public GameObject btnClose;
	public Text contentText;
	public void showDialog(bool show) { }
	public void setNotificationText(string text) { }
	public void CloseAction() { }
}
