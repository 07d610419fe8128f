// Stand-in for the Unity engine (host): UnityEngine.Camera
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class Camera : Behaviour
	{
	}
}
