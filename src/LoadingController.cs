using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class LoadingController : MonoBehaviour
{
	public Text Content;
	public void ShowLoading(bool show) { }
}
