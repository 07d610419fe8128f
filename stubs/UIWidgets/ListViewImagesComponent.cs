// Replacement for third-party UIWidgets: UIWidgetsSamples.ListViewImagesComponent
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UIWidgetsSamples
{
	public class ListViewImagesComponent : MonoBehaviour
	{
		public void SetData(ListViewImagesItem item) { }
	}
}
