using UnityEngine;
using UnityEngine.UI;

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
