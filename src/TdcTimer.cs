using UnityEngine;

public class TdcTimer : MonoBehaviour
{
	public JSONObject dataSend;
	public float timeRemaining;
}
