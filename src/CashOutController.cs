using System.Collections;
using UnityEngine;

public class CashOutController : MonoBehaviour
{
	public void pasterDataResponse(IDictionary response) { }
	public void SetVipPointText(string vp) { }
}
