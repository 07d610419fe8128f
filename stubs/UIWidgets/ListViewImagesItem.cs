// Replacement for third-party UIWidgets: UIWidgetsSamples.ListViewImagesItem

namespace UIWidgetsSamples
{
	public class ListViewImagesItem
	{
		public string Url;
		public int Height;
	}
}
