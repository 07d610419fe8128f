using System.Collections;
using UnityEngine;

public class EventController : MonoBehaviour
{
	public void pasterDataResponse(IDictionary response) { }
}
