using UnityEngine;

/// <summary>
/// The ping timer: sends dataSend every few seconds while logged in, and counts timeRemaining down
/// (each server reply sets it back to 15).
/// </summary>
public class TdcTimer : MonoBehaviour
{
	public JSONObject dataSend;
	public float timeRemaining = 15;
	public float interval = 5;
	float untilSend;

	void Update()
	{
		timeRemaining -= Time.deltaTime;
		untilSend -= Time.deltaTime;
		if (untilSend <= 0)
		{
			untilSend = interval;
			if (dataSend != null && UDPConnection.getInstance().isLogged)
			{
				UDPConnection.getInstance().sendRequest(dataSend);
			}
		}
	}
}
