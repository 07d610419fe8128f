using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class RoomModel
{
	public int MatchID;
	public int Capacity;
	public long MinBet;
	public int NumberPlayer;
	public void PasterDataAdminTool(IDictionary response) { }
}
