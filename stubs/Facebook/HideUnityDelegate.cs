// Replacement for third-party Facebook: Facebook.Unity.HideUnityDelegate
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Facebook.Unity
{
	public delegate void HideUnityDelegate(bool isUnityShown);
}
