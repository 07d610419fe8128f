// Stand-in for the Unity engine (host): UnityEngine.Animator
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		public void Play(string stateName) { }
		public void SetTrigger(string name) { }
	}
}
