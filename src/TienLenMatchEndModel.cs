using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class TienLenMatchEndModel
{
	public long uidWin;
	public long uidTurn;
	public string lastCards;
	public int perfectType;
	public List<EndResultModel> ListPlayerResult;
	public void PasterdataMatchEnd(IDictionary response) { }
}
