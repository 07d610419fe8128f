using UnityEngine;

public class PlayXiToViewController : MonoBehaviour
{
	public void ReDrawXiToGame(MatchManager matchManager) { }
}
