// Stand-in for the Unity engine (host): UnityEngine.AsyncOperation
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class AsyncOperation : YieldInstruction
	{
		public bool allowSceneActivation { get; set; }
	}
}
