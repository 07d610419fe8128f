using UnityEngine;
using UnityEngine.UI;

public class ChangePassController : MonoBehaviour
{
	public InputField TxtPassOld;
	public InputField TxtPassNew;
	public InputField TxtRePass;
}
