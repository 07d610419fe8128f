using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class EventParams
{
	public const string ID_EVENT = "0";
	public const string SENDER = "?sender";
}
