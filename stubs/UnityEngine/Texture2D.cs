// Stand-in for the Unity engine (host): UnityEngine.Texture2D
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	public sealed class Texture2D : Texture
	{
	}
}
