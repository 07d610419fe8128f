using UnityEngine;

public class NumberController : MonoBehaviour
{
	public void Init(long money) { }
}
