using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace AssemblyCSharp
{
	public class PurchaserIAP : MonoBehaviour
	{
		public void BuyConsumable(string productId) { }
	}
}
