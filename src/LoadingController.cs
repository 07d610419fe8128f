using UnityEngine;
using UnityEngine.UI;

/// <summary>The loading popup (Popups/PopUpLoading): its message and its show / hide.</summary>
public class LoadingController : MonoBehaviour
{
	public Text Content;

	public void ShowLoading(bool show)
	{
		gameObject.SetActive(show);
	}
}
