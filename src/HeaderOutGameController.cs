using UnityEngine;

public class HeaderOutGameController : MonoBehaviour
{
	public void updateUnReadMsg() { }
}
