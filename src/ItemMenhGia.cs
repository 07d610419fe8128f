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

    /// <summary>
    /// Coin amount adds the bonus percentage, e.g. VirtualAmt 100000 with percentRate 10 gives
    /// 110000.
    /// </summary>
    public void setDataShop(ItemShopModel userData)
    {
        the.text = MPHelper.FormatGameMoney(userData.Money) + " VNĐ";
        menhGia.text = MPHelper.FormatGameMoney((userData.VirtualAmt + (userData.VirtualAmt) * userData.percentRate/100f)) + " " + BaseGameController.appConfig.gameConFig.Currency;
    }
}
