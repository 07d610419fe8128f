using UnityEngine;
using UnityEngine.UI;

/// <summary>The change-password popup's fields, read by ProfileControll.SubmitPassword.</summary>
public class ChangePassController : MonoBehaviour
{
	public InputField TxtPassOld;
	public InputField TxtPassNew;
	public InputField TxtRePass;
}
