using System.Collections;
using UnityEngine;

/// <summary>Coins flying from one object to another (prefab/CoinGroup), then gone.</summary>
public class CoinAnim : MonoBehaviour
{
	public GameObject from;
	public GameObject to;
	public float duration = 0.8f;
	float uiScale = 1;

	public void StartInit(float uiScale)
	{
		this.uiScale = uiScale;
	}

	public void ShowCoins_2_()
	{
		StartCoroutine(Fly());
	}

	IEnumerator Fly()
	{
		Vector3 start = transform.position;
		float time = 0;
		while (time < duration)
		{
			time += Time.deltaTime;
			float t = System.Math.Min(time / duration, 1f);
			// A small arc, higher on a larger UI.
			transform.position = Vector3.Lerp(start, to.transform.position, t) + new Vector3(0, 4 * t * (1 - t) * 50 * uiScale, 0);
			yield return null;
		}
		Destroy(gameObject);
	}
}
