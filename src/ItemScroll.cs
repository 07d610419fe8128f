using UnityEngine;

/// <summary>
/// One item of an AutoScroll strip: while the strip scrolls it moves by the strip's speed, and once it
/// is a whole Layout width behind the last item's place it goes round to LastPos.
/// </summary>
public class ItemScroll : MonoBehaviour
{
	public AutoScroll AutoScrollController;

	private void Update()
	{
		if (!AutoScrollController.isAutoScroll)
		{
			return;
		}
		Vector3 position = transform.localPosition;
		position.x += AutoScrollController.speed * Time.deltaTime;
		if (position.x < AutoScrollController.LastPos.x - AutoScrollController.Layout.sizeDelta.x)
		{
			position.x += AutoScrollController.Layout.sizeDelta.x;
		}
		transform.localPosition = position;
	}
}
