using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ChangePassController : MonoBehaviour
{
	public InputField TxtPassOld;
	public InputField TxtPassNew;
	public InputField TxtRePass;
}
