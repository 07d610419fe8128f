using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CashOutController : MonoBehaviour
{
	public void pasterDataResponse(IDictionary response) { }
	public void SetVipPointText(string vp) { }
}
