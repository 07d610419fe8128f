using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ProfileCompoment : MonoBehaviour
{
	public GameObject btnChuyenGem;
	public GameObject btnKick;
	public string _matchID;
	public string VP;
	public void setDataProfile(ProfileModel profile) { }
}
