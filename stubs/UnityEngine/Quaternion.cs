// Stand-in for the Unity engine (host): UnityEngine.Quaternion
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public struct Quaternion
	{
		public static Quaternion identity { get; }
		public static Quaternion Euler(Vector3 euler) { return default; }
	}
}
