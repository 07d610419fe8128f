using UnityEngine;

public class XocDiaChipItem : MonoBehaviour {
    [SerializeField]
    GameObject BgSelect;

    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    /// <summary>
    /// Shows or hides the selection highlight behind this chip.
    /// </summary>
    public void SetSelectChip(bool select)
    {
        BgSelect.SetActive(select);
    }
}
