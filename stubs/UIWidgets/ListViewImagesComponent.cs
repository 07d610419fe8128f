// Replacement for third-party UIWidgets: UIWidgetsSamples.ListViewImagesComponent
using UnityEngine;

namespace UIWidgetsSamples
{
	public class ListViewImagesComponent : MonoBehaviour
	{
		public void SetData(ListViewImagesItem item) { }
	}
}
