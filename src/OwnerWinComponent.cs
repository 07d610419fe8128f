/*
 * Shows the winner's money with the currency and their experience points. An amount of zero or
 * less hides its line.
 */
using UnityEngine;
using UnityEngine.UI;

public class OwnerWinComponent : MonoBehaviour
{
	[SerializeField] public Text Money;
	[SerializeField] public Text Exp;
	// Use this for initialization
	public OwnerWinComponent ()
    {
	
	}

	public void updateMoney(long money, long exp)
    {
        if (money > 0)
        {
            this.Money.enabled = true;
            this.Money.text = "THẮNG " + MPHelper.FormatGameMoney(money) + " " + BaseGameController.appConfig.gameConFig.Currency;
        }
        else
        {
            // Money is blanked rather than disabled, so it stays enabled if an earlier call turned
            // it on. Exp is disabled instead.
            this.Money.text = string.Empty;
        }

        if (exp > 0)
        {
            this.Exp.enabled = true;
            this.Exp.text = exp.ToString();
        }
        else
        {
            this.Exp.enabled = false;
        }

	}
}
