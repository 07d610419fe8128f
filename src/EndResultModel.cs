using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class EndResultModel
{
	public long uid;
	public bool outGame;
	public long cash;
	public string kickOutMsg;
	public string cards;
	public long money;
	public string note;
	public int rank;
}
