using UnityEngine;

/// <summary>A popup's root: Dialog is its panel, which carries the DialogManager and the popup's controller.</summary>
public class CanvasManager : MonoBehaviour
{
	public GameObject Dialog;
}
