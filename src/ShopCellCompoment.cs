using UnityEngine;
using UnityEngine.UI;

/// <summary>A shop row (SMS or in-app): the item's name and price, and what its purchase needs.</summary>
public class ShopCellCompoment : MonoBehaviour
{
	public Text txtName;
	public Text txtMoney;
	public int Id;
	public long Number;
	public string Syntax1;
	public string Syntax2;

	public void setDataShop(ItemShopModel item)
	{
		txtName.text = item.Name;
		txtMoney.text = MPHelper.FormatGameMoney(item.Money) + " VNĐ";
		Id = item.Id;
		Number = item.Number;
		Syntax1 = item.Syntax1;
		Syntax2 = item.Syntax2;
	}
}
