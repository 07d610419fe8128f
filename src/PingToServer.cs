using UnityEngine;

public class PingToServer : MonoBehaviour
{
}
