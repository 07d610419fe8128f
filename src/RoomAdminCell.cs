using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class RoomAdminCell : MonoBehaviour
{
	public void setPlayerdata(RoomModel room) { }
}
