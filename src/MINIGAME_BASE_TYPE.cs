using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public enum MINIGAME_BASE_TYPE
{
	HISTORY_GSTR = 20,
	TRANSFER_MONEY = 21,
	TOP_GET_AGENCY = 22,
}
