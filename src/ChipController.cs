using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The bet chips (the Toggles under this object): the first is picked at start; turning one on picks it
/// and raises selectChipDelegate.
/// </summary>
public class ChipController : MonoBehaviour
{
	public static GameObject CurrentChipObject;
	public SelectChipDelegate selectChipDelegate;
	public delegate void SelectChipDelegate();

	void Start()
	{
		Toggle[] chips = GetComponentsInChildren<Toggle>();
		CurrentChipObject = chips[0].gameObject;
		foreach (Toggle chip in chips)
		{
			GameObject picked = chip.gameObject;
			chip.onValueChanged.AddListener(isOn => {
				if (isOn)
					SelectChip(picked);
			});
		}
	}

	public void SelectChip(GameObject chip)
	{
		CurrentChipObject = chip;
		if (selectChipDelegate != null)
			selectChipDelegate();
	}
}
