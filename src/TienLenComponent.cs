using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class TienLenComponent
{
	public string cards;
	public string lastCards;
	public void PasterDataMatchJoind(IDictionary response) { }
}
