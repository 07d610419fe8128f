/*
 * A prize-table row that shows a name and its rate with an "x" prefix.
 */
using UnityEngine;
using UnityEngine.UI;

public class MiniPokerPriceComponent : MonoBehaviour {
	[SerializeField] public Text namePrice;
	[SerializeField] public Text rate;
	[SerializeField] public GameObject bgImage;

    public MiniPokerPriceModel priceModel;

    public void setData(MiniPokerPriceModel _priceData)
    {
        this.priceModel = _priceData;

		namePrice.text = _priceData.name;
		rate.text = "x" + _priceData.rate;
		// A rate of exactly 100000 clears the multiplier text, so that row shows only its name.
		if (_priceData.rate == 100000)
		{
			rate.text = string.Empty;
		}
    }
}
