/*
 * A title label and three network buttons, set as scene references, with no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectNetworkConponent : MonoBehaviour
{
	public Text title;
	public Button viettel;
	public Button mobiPhone;
	public Button vinaPhone;
}
