using UnityEngine;

/// <summary>
/// Watches the round trip of UDPConnection's requests and tells the player when the network is slow.
/// </summary>
public class PingToServer : MonoBehaviour
{
	public long slowPing = 1000;

	void Update()
	{
		long ping = UDPConnection.getInstance().lastPing;
		if (ping < 0)
		{
			return;
		}
		UDPConnection.getInstance().lastPing = -1;
		BaseGameController controller = GetComponent<BaseGameController>();
		if (ping >= slowPing && controller != null)
		{
			controller.ShowNotifiSlowNetwork((int)ping);
		}
	}
}
