// Stand-in for the Unity engine (host): UnityEngine.UI.MaskableGraphic
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.UI
{
	public abstract class MaskableGraphic : Graphic
	{
	}
}
