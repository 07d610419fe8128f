using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class CounterLabel : MonoBehaviour
{
	public MultiDelegate myMultiDelegate;
	public Text CounterTime;
	public void CounterToGameStart(int time) { }
	public delegate void MultiDelegate();
}
