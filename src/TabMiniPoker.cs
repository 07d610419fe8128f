using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public enum TabMiniPoker
{
	NoOne = 0,
	History = 1,
	TopUSer = 2,
	HuThuong = 3,
}
