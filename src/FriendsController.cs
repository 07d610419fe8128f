using System.Collections;
using UnityEngine;

public class FriendsController : MonoBehaviour
{
	public void pasterDataResponse(IDictionary response) { }
}
