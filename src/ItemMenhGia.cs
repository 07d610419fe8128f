/*
 * Shows one shop item: its price in VNĐ, and the virtual amount plus its bonus percentage in the
 * configured currency.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemMenhGia : MonoBehaviour {

    public Text the;
    public Text menhGia;
    // Use this for initialization
    void Start () 
    {
	    
    }
    
    // Update is called once per frame
    void Update () 
    {
	    
    }

    public void setDataShop(ItemShopModel item)
    {
        the.text = MPHelper.FormatGameMoney(item.Money) + " VNĐ";
        // The bonus is added as a percentage. For example, VirtualAmt 1000 with percentRate 20
        // gives 1000 + 200 = 1200.
        menhGia.text = MPHelper.FormatGameMoney((item.VirtualAmt + (item.VirtualAmt) * item.percentRate/100f)) + " " + BaseGameController.appConfig.gameConFig.Currency;
    }
}
