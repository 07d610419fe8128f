/*
 * Represents one invitation row. SetInvitedCellData stores the model and controller, AgreeAction
 * sends a join request for the invited match, and CancelAction removes the row. SetInvitedCellData
 * must run before either action, because both read the stored fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class InvitedCellComponent : MonoBehaviour
{
    [SerializeField] Text TxtMatchID;
    [SerializeField] Text Txtcontent;
    InvitedModel _InvitedModel;

    InvitedController invitedController;

    public void SetInvitedCellData(InvitedModel _invited, InvitedController gameController)
    {

        _InvitedModel = _invited;
        invitedController = gameController;
        TxtMatchID.text = _InvitedModel.matchId;
        Txtcontent.text = _InvitedModel.content;
    }

    public void AgreeAction()
    {
        BaseGameController.topController.showProgressLoading("Đang tải dữ liệu ...");
        // Phom uses its own join request builder. Every other gameId goes through JoinGameInvited
        // with the same arguments.
        if (_InvitedModel.gameId == (int)GameID.phom)
        {
            UDPConnection.getInstance().sendRequest(RequestDataModel.JoinGamePhomInvited(false, _InvitedModel.matchId, _InvitedModel.gameId, true));
        }
        else
        {
            UDPConnection.getInstance().sendRequest(RequestDataModel.JoinGameInvited(false, _InvitedModel.matchId, _InvitedModel.gameId, true));
        }
    }

    public void CancelAction()
    {
        // Unity destroys the object only at the end of the frame, so the controller call below
        // still runs. A missing controller is tolerated.
        Destroy(this.gameObject);
        if (invitedController != null)
            invitedController.DeleteInvited();

    }
}
