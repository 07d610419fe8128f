using System.Collections;
using System.Collections.Generic;

[System.Serializable]
public class ShopModel
{
	public int Type;
	public List<ItemShopModel> ListShopModel = new List<ItemShopModel>();

	/// <summary>
	/// One entry of reply 51's list "j": "a" type (1 SMS, 2 phone card, 3 in-app) and "l" its
	/// items, each read by ItemShopModel.PasterDataSMS with that type.
	/// </summary>
	public void PasterDataInGame(IDictionary response)
	{
		Type = int.Parse(response["a"].ToString());
		IList list = (IList)response["l"];
		for (int i = 0; i < list.Count; i++)
		{
			ItemShopModel item = new ItemShopModel();
			item.PasterDataSMS((IDictionary)list[i], Type);
			ListShopModel.Add(item);
		}
	}
}
