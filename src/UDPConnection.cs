using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class UDPConnection
{
	public static UDPConnection getInstance() { return default; }
	public void sendRequest(JSONObject data) { }
	public void setLogged(bool logged) { }
	public void disconnectServer() { }
}
