using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// A popup's dialog panel: its text, its buttons (btnClose closes the popup) and its show / hide.
/// </summary>
public class DialogManager : MonoBehaviour
{
	public GameObject btn1;
	public GameObject btn2;
	public GameObject btnClose;
	public Text contentText;

	void Awake()
	{
		if (btnClose != null)
		{
			btnClose.GetComponent<Button>().onClick.AddListener(CloseAction);
		}
	}

	public void showDialog(bool show)
	{
		gameObject.SetActive(show);
		if (show)
		{
			transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
			TweenScale.Begin(gameObject, 0.15f, Vector3.one);
		}
	}

	public void setNotificationText(string text)
	{
		contentText.text = text;
	}

	/// <summary>Hides the dialog, then deactivates its popup (the CanvasManager object), which can open
	/// again; callers that want the popup gone destroy it.</summary>
	public void CloseAction()
	{
		showDialog(false);
		Transform popup = transform;
		while (popup.parent != null && popup.GetComponent<CanvasManager>() == null)
		{
			popup = popup.parent;
		}
		popup.gameObject.SetActive(false);
	}
}
