/*
 * Lists incoming game invitations as cells in a popup and counts them, so the popup closes and
 * destroys itself once every cell is removed. Its toggle holds the inverse of appConfig.Invited.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvitedController : MonoBehaviour
{
    [SerializeField]
    GameObject ListInvited;
    [SerializeField]
    GameObject InvitedCell;
    [SerializeField]
    Toggle _toggleShowPopup;
    int invitedCount = 0;
    // Start is called before the first frame update
    void Start()
    {
        _toggleShowPopup.isOn = !BaseGameController.appConfig.Invited;
    }

    /// <summary>
    /// Each cell gets this controller so it can report its removal through DeleteInvited.
    /// </summary>
    public void ReviceInvited(InvitedModel _invited)
    {
        GameObject _cell1 = Instantiate(InvitedCell);
        _cell1.SetActive(true);
        _cell1.transform.SetParent(ListInvited.transform);
        _cell1.transform.localScale = new Vector3(1, 1, 1);
        _cell1.GetComponent<InvitedCellComponent>().SetInvitedCellData(_invited, this);
        invitedCount++;
    }
    /// <summary>
    /// When the count reaches zero, the dialog is hidden and the object is destroyed half a second
    /// later.
    /// </summary>
    public void DeleteInvited()
    {
        invitedCount--;
        if (invitedCount ==0)
        {
            gameObject.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(false);
            Destroy(gameObject, 0.5f);
        }
    }

    public void DisableShowPopupInvited(Toggle toggleShow)
    {
        BaseGameController.appConfig.Invited = !toggleShow.isOn;
    }
}
