// Stand-in for the Unity engine (host): UnityEngine.NetworkReachability
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public enum NetworkReachability
	{
		ReachableViaLocalAreaNetwork = 2,
	}
}
