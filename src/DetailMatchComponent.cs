using System.Collections;
using UnityEngine;

public class DetailMatchComponent : MonoBehaviour
{
	public void SetMatchData(IDictionary response, string matchId) { }
}
