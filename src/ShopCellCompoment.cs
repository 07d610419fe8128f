using UnityEngine;

public class ShopCellCompoment : MonoBehaviour
{
	public int Id;
	public long Number;
	public string Syntax1;
	public string Syntax2;
	public void setDataShop(ItemShopModel item) { }
}
