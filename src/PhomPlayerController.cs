using UnityEngine;

public class PhomPlayerController : MonoBehaviour
{
	public void ResetPhomPlayer() { }
}
