using System.Collections;
using UnityEngine;

public class TaiXiuPopupController : MonoBehaviour
{
	public void pasterDataResponse(IDictionary response) { }
}
