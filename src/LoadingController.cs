using UnityEngine;
using UnityEngine.UI;

public class LoadingController : MonoBehaviour
{
	public Text Content;
	public void ShowLoading(bool show) { }
}
