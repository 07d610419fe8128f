// Replacement for third-party UIWidgets: UIWidgetsSamples.ListViewImagesItem
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UIWidgetsSamples
{
	public class ListViewImagesItem
	{
		public string Url;
		public int Height;
	}
}
