using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public enum EventID
{
	MATCH_START = 3,
	MATCH_ENDED = 5,
	QUIT_MATCH = 6,
	START_WAIT_MATCH = 8,
	WAIT_NEXT_MATCH = 9,
	PLAYER_JOIN = 60,
	PLAYER_READY = 61,
	PLAY_FINISHED = 63,
	GET_PROFILE = 67,
	CHAT = 70,
	POPUP_MONEY = 97,
	TU_CHIEN_WIN = -1,
}
