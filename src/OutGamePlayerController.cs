using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class OutGamePlayerController : MonoBehaviour
{
	public void LoadPlayerData(UserModel user) { }
	public void UpdatePlayerMoney(UserModel user) { }
	public void UpdatePlayerMoney2(UserModel user) { }
}
