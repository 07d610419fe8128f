using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class NotificationController : MonoBehaviour {
	[SerializeField]
	Text contentText;

	void Start () {
		StartCoroutine (showNotification ());
	}

	/// <summary>
	/// Shows the notification.
	/// </summary>
	/// <returns>The notification.</returns>
	IEnumerator showNotification() {
		// Starts collapsed to zero height, then waits 0.4 seconds before growing, so the notice is
		// invisible for that time.
		this.gameObject.transform.localScale = new Vector3 (1, 0, -2);
		yield return new WaitForSeconds (0.4f);
		TweenScale twscale = TweenScale.Begin(gameObject, 0.2f, new Vector3(1,1,-2));
		twscale.onFinished.Clear ();
		EventDelegate.Add(twscale.onFinished, hideNotification);
	}
	/// <summary>
	/// Hides the notification.
	/// </summary>
	void hideNotification () {
		StartCoroutine (autoHideNotification ());
	}

	/// <summary>
	/// Autos the hide notification.
	/// </summary>
	/// <returns>The hide notification.</returns>
	IEnumerator autoHideNotification() {
		yield return new WaitForSeconds (2f);
		// Shrinks height to zero over 0.4 seconds while keeping the current width; the onFinished
		// list is cleared so the show callback cannot fire again.
		TweenScale twscale = TweenScale.Begin(gameObject, 0.4f, new Vector3(gameObject.transform.localScale.x,0,-2));
		twscale.onFinished.Clear ();
		// Destroy is scheduled one second after the shrink starts, which leaves time for the 0.4
		// second tween to finish.
		Destroy (gameObject, 1f);
	}

	/// <summary>
	/// Changes the content.
	/// </summary>
	/// <param name="newContent">New content.</param>
	public void ChangeContent(string newContent) {
		contentText.text = newContent;
	}
}
