using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing;

/// <summary>
/// Holds the card serial, PIN and the chosen card type for a prepaid top-up.
/// </summary>
public class MoneyController : MonoBehaviour {
	//Top up with card
	[SerializeField]
	public InputField TxtSerial;
	[SerializeField]
	public InputField TxtPin;

	[SerializeField]
	public int IdCard = 1;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Select network.
	/// </summary>
	/// <param name="type">Type.</param>
	public void SelectTap(int type) {
		// The type value is stored as given, with no range check.
		IdCard = type;
	}
}
