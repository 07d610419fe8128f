using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ChipController : MonoBehaviour
{
	public static GameObject CurrentChipObject;
	public SelectChipDelegate selectChipDelegate;
	public delegate void SelectChipDelegate();
}
