using System.Collections;
using UnityEngine;

public class TopController : MonoBehaviour
{
	public void pasterDataResponse(IDictionary response) { }
}
