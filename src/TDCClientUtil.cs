using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public static class TDCClientUtil
{
	public static string HashSHA1(string input) { return default; }
	public static bool checkInternetAvail() { return default; }
}
