using UnityEngine;

public class CanvasManager : MonoBehaviour
{
	public GameObject Dialog;
}
