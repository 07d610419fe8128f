using UnityEngine;

public class ItemScroll : MonoBehaviour
{
	public AutoScroll AutoScrollController;
}
