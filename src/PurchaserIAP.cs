using UnityEngine;
using UnityEngine.Purchasing;

namespace AssemblyCSharp
{
	/// <summary>In-app purchases: asks the store to buy the product and tells the player its answer.</summary>
	public class PurchaserIAP : MonoBehaviour
	{
		public void BuyConsumable(string productId)
		{
			BaseGameController.topController.showNotificationmsg(Store.Buy(productId) ? "Giao dịch thành công." : "Giao dịch không thành công.");
		}
	}
}
