using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class PokerComponent
{
	public long DealerId;
	public long SBId;
	public long BBId;
	public void pasterDataMatch(IDictionary response) { }
}
