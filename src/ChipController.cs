using UnityEngine;

public class ChipController : MonoBehaviour
{
	public static GameObject CurrentChipObject;
	public SelectChipDelegate selectChipDelegate;
	public delegate void SelectChipDelegate();
}
