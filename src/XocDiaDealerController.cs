/*
 * Toggles which dealer buttons can be pressed. UpdateUIAction disables all of them,
 * UpdateUIMatchEnd(true) enables only BtnBoCai, and UpdateUIMatchEnd(false) enables only the
 * ButtonActions array.
 */
using UnityEngine;
using UnityEngine.UI;
public class XocDiaDealerController : MonoBehaviour {
    [SerializeField]
    Button[] ButtonActions;
    [SerializeField]
    public Button BtnBoCai;

    public void SelectButton(int _action)
    {

    }

    public void UpdateUIAction()
    {
        BtnBoCai.interactable = false;
        foreach (Button btn in ButtonActions)
        {
            btn.interactable = false;
        }
    }

    public void UpdateUIMatchEnd(bool _end)
    {
        if (_end)
        {

            BtnBoCai.interactable = true;
            foreach (Button btn in ButtonActions)
            {
                btn.interactable = false;
            }          
        }
        else
        {
            BtnBoCai.interactable = false;
            foreach (Button btn in ButtonActions)
            {
                btn.interactable = true;
            }
        }
    }

    public void UpdateBtnBauCua(int type,bool show)
    {
        // type indexes ButtonActions directly, so a value outside 0 to Length-1 throws
        // IndexOutOfRangeException.
        ButtonActions[type].interactable = show;
    }
}
