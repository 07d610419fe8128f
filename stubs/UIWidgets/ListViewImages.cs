// Replaces the third-party UIWidgets sample ListViewImages: SetData downloads the image with WWW.
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace UIWidgetsSamples
{
	public class ListViewImagesItem
	{
		public string Url;
		public int Height;
	}

	public class ListViewImagesComponent : MonoBehaviour
	{
		public Image Image;
		public int Height;

		public void SetData(ListViewImagesItem item)
		{
			Height = item.Height;
			StartCoroutine(Download(item.Url));
		}

		IEnumerator Download(string url)
		{
			var www = new WWW(url);
			yield return www;
			Image image = Image != null ? Image : GetComponent<Image>();
			if (www.error == null && image != null)
				image.sprite = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0.5f, 0.5f));
		}
	}
}
