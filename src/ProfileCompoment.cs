using UnityEngine;

public class ProfileCompoment : MonoBehaviour
{
	public GameObject btnChuyenGem;
	public GameObject btnKick;
	public string _matchID;
	public string VP;
	public void setDataProfile(ProfileModel profile) { }
}
