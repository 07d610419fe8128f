using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ShopCellCompoment : MonoBehaviour
{
	public int Id;
	public long Number;
	public string Syntax1;
	public string Syntax2;
	public void setDataShop(ItemShopModel item) { }
}
