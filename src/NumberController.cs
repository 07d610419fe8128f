using UnityEngine;
using UnityEngine.UI;

/// <summary>The floating amount of prefab/money_text: "+1,000" for a win, "-500" for a loss.</summary>
public class NumberController : MonoBehaviour
{
	[SerializeField]
	Text txtNumber;

	public void Init(long money)
	{
		txtNumber.text = (money > 0 ? "+" : string.Empty) + MPHelper.FormatGameMoney(money);
		TweenPosition.Begin(gameObject, 1f, transform.localPosition + new Vector3(0, 50, 0));
	}
}
