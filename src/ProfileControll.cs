/*
 * Drives a profile screen with two tabs. On start, and when the ThongTin tab is opened, it shows a
 * loading indicator and sends a GetProfile request over UDPConnection. The reply arrives later
 * through pasterDataResponse, which fills the shared profileModel on the main thread and passes it
 * to the ProfileCompoment on ProfileUI. The BaoMat tab copies that same profileModel into editable
 * fields and masks the phone number. UpdateInfo and SubmitPassword validate their input and send
 * requests that both carry 68 under key "0"; replies 28 and 29 go to the cash-out controller
 * inside the VIP point popup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BeardedManStudios.Threading;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ProfileControll : BaseGameController
{
    [SerializeField]
    private GameObject ProfileUI;

    /// <summary>
    /// Current change-password popup instance; kept so a reopen destroys the old one first and a 68
    /// reply can close it.
    /// </summary>
    GameObject popupChanegePass;
    /// <summary>
    /// Current VIP point popup instance; pasterDataResponse forwards 28 and 29 replies to it only
    /// while it is non-null.
    /// </summary>
    GameObject popupChangeVipPoint;

    [SerializeField]
    private InputField Phone;
    [SerializeField]
    private InputField Email;
    [SerializeField]
    private InputField FullName;
    [SerializeField]
    private InputField CMND;
    [SerializeField]
    private Toggle Nam;
    [SerializeField]
    private Toggle Nu;



    /// <summary>
    /// Single profile object shared by both tabs: GET_PROFILE replies overwrite it, LoadBaoMatUI
    /// reads it, and CheckOldMobilePhone compares against its PhoneNumber.
    /// </summary>
    private ProfileModel profileModel = new ProfileModel();

    /// <summary>
    /// Set to the argument before the repeat-click check, so it changes even when the same tab is
    /// clicked again.
    /// </summary>
    [SerializeField] public int IdTab = 1;

    /// <summary>
    /// Button that last opened a tab; SelectTap compares the clicked button against it so repeat
    /// clicks do nothing.
    /// </summary>
    [SerializeField]
    private GameObject currentTab;

    /// <summary>
    /// Panel now shown; it must be assigned in the Inspector because SelectTap deactivates it
    /// before choosing the next one.
    /// </summary>
    [SerializeField]
    private GameObject currentContent;

    [SerializeField]
    private GameObject ThongTin;

    [SerializeField]
    private GameObject BaoMat;


    [SerializeField]
    private InputField txtOldPhone;
    [SerializeField]
    private InputField txtNewPhone;
    /// <summary>
    /// Phone number captured when the BaoMat tab loads; used only to decide whether to show and
    /// mask BtnMobileCheck.
    /// </summary>
    private string oldMobilePhone = string.Empty;

    [SerializeField]
    private GameObject BtnMobileCheck;
    [SerializeField]
    private GameObject popupCheckMobilePhone;
    [SerializeField]
    private GameObject BtnVipPoint;

    
    /// <summary>
    /// The VIP point button is visible only when the CashOut flag in the game config is on, and the
    /// profile is requested at once so the first tab has data.
    /// </summary>
    protected override void Start()
    {
        BtnVipPoint.SetActive(appConfig.gameConFig.CashOut);
        StartCoroutine(LoadProfile());
    }

    protected override void Update()
    {
        
    }

    /// <summary>
    /// Reads the clicked button from the event system, so it must be wired to a UI button's
    /// onClick. The button's GameObject name picks the panel; with an unknown name the previous
    /// panel is deactivated and then reactivated, because currentContent stays unchanged.
    /// </summary>
    public void SelectTap(int type) {
        IdTab = type;
      GameObject selectButton =  EventSystem.current.currentSelectedGameObject.gameObject;

      if(currentTab == selectButton){
          return;
      }
      currentTab = selectButton;
      currentContent.SetActive(false);
       switch (selectButton.name)
       {
           case "Button Thong Tin":
               currentContent =ThongTin;
               // Returning to ThongTin requests fresh data from the server instead of reusing
               // profileModel.
               StartCoroutine(LoadProfile());
               break;
           case "Button Bao Mat":
               currentContent =BaoMat;
               // BaoMat reuses the profileModel from the last GET_PROFILE reply and sends no new
               // request.
               StartCoroutine(LoadBaoMatUI());
               break;
           
           default:
               break;
       }
       currentContent.SetActive(true);
    }

    /// <summary>
    /// Does all its work in its first step; the single yield only lets it run as a coroutine.
    /// </summary>
    private IEnumerator LoadBaoMatUI() {
        Phone.text = profileModel.PhoneNumber;
        oldMobilePhone = profileModel.PhoneNumber;
        // With no stored number the check button is hidden, so the Phone field is edited directly.
        if (oldMobilePhone != null && oldMobilePhone.Length > 0)
        {
            BtnMobileCheck.SetActive(true);
            // Numbers of one to three characters show the button with its text left unchanged.
            if (oldMobilePhone.Length > 3)
            {
                string sercurityMobile = string.Empty;
                // Adds one star for each character before the last three, e.g. "12345678" (8
                // characters) gives 5 stars and then "678", so "*****678".
                for (int index = 0; index < oldMobilePhone.Length - 3; index++)
                {
                    sercurityMobile = sercurityMobile + "*";
                }

                // This takes the last three characters, which stay visible after
                // the stars.
                string lastThree = oldMobilePhone.Substring(oldMobilePhone.Length - 3, 3);
                sercurityMobile += lastThree;
                BtnMobileCheck.GetComponentInChildren<Text>().text = sercurityMobile;
            }
        }
        else
        {
            BtnMobileCheck.SetActive(false);
        }
        Email.text = profileModel.EmailAdress;
        CMND.text = profileModel.IdCard;
        FullName.text = profileModel.FullName;
        // Sex 0 turns on Nam; any other value turns on Nu.
        if (profileModel.Sex == 0)
        {
            Nam.isOn = true;
            Nu.isOn = false;
        }
        else
        {
            Nam.isOn = false;
            Nu.isOn = true;
        }

        yield return true;
    }
    
    private IEnumerator LoadProfileUI()
    {
        ProfileUI.GetComponent<ProfileCompoment>().setDataProfile(profileModel);
        yield return true;
    }

    /// <summary>
    /// Only sends the request; the data arrives later as a GET_PROFILE reply in pasterDataResponse,
    /// which starts LoadProfileUI. The 0.1 s wait falls between showing the loading indicator and
    /// sending.
    /// </summary>
    private IEnumerator LoadProfile()
    {
        showProgressLoading("Đang tải dữ liệu...");
        yield return new WaitForSeconds(0.1f);
        UDPConnection.getInstance().sendRequest(RequestDataModel.GetProfile(myPlayer.Uid));
        GlobalData.TopCell = null;
    }

    /// <summary>
    /// Any earlier popup is destroyed before a new one is created, so only one exists and the
    /// submit listener is attached only to the new popup's button.
    /// </summary>
    public void SelectPopupChangePassword()
    {
        GameUIInstance.InitInstance();
        if (popupChanegePass != null) {
            Destroy(popupChanegePass);
        }
        
        popupChanegePass = Instantiate(GameUIInstance.GetPopupChangePassword());
        popupChanegePass.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
        Button btnSubmit = popupChanegePass.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn2.GetComponent<Button>();
        btnSubmit.onClick.AddListener(() =>
        {
            SubmitPassword(popupChanegePass);
        });
    }
    
    /// <summary>
    /// Checks in this order: old password empty, new password empty, confirmation different from
    /// new. The first failure shows a notification popup and stops. Only when all pass is the
    /// request sent, and the popup stays open until the 68 reply destroys it.
    /// </summary>
    public void SubmitPassword(GameObject popupChanegePass)
    {
        string passOld = popupChanegePass.GetComponent<CanvasManager>().Dialog.GetComponent<ChangePassController>().TxtPassOld.text;
        string passNew = popupChanegePass.GetComponent<CanvasManager>().Dialog.GetComponent<ChangePassController>().TxtPassNew.text;
        string passNewConfirm = popupChanegePass.GetComponent<CanvasManager>().Dialog.GetComponent<ChangePassController>().TxtRePass.text;

        if (passOld.Length==0) {
            GameUIInstance.InitInstance();
            GameObject popup = Instantiate(GameUIInstance.GetNotificationOutGame());
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Mật khẩu cũ không được để trống");
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
            return;
        }
        
        if (passNew.Length==0) {
            GameUIInstance.InitInstance();
            GameObject popup = Instantiate(GameUIInstance.GetNotificationOutGame());
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Mật khẩu không được để trống");
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
            return;
        }
        
        // string.Equals is an ordinal, case-sensitive comparison, so "Abc" and "abc" count as
        // different.
        if (!passNewConfirm.Equals(passNew)) {
            GameUIInstance.InitInstance();
            GameObject popup = Instantiate(GameUIInstance.GetNotificationOutGame());
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Mật khẩu không giống nhau");
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
            return;
        }
        
        showProgressLoading("Đổi Mk...");
        UDPConnection.getInstance().sendRequest(GetChangePass(passOld, passNew));
        
    }
    
    /// <summary>
    /// Event code 68 goes under key "0", with the old and new passwords under "e" and "f";
    /// GetChangeInfo uses the same code with other keys.
    /// </summary>
    public static JSONObject GetChangePass(string oldPass, string newPass)
    {
        JSONObject js = new JSONObject(JSONObject.Type.OBJECT);
        js.AddField("0", 68);
        js.AddField("e", oldPass);
        js.AddField("f", newPass);
        return js;
    }
    
    
    
    
    
    
    
    /// <summary>
    /// Keys "a" to "d" hold name, email, phone and idCard, and "g" holds sex as the string "0" or
    /// "1".
    /// </summary>
    public static JSONObject GetChangeInfo(string fullName, string email, string phone, string birth, string sex,
        string idCard)
    {
        JSONObject js = new JSONObject(JSONObject.Type.OBJECT);
        js.AddField("0", 68);
        js.AddField("a", fullName);
        js.AddField("b", email);
        js.AddField("c", phone);
        js.AddField("d", idCard);
        js.AddField("g", sex);
        return js;
    }
    
    /// <summary>
    /// Checks lengths in the order email, full name, id card, phone. The first one over its limit
    /// shows a message and nothing is sent. A length equal to the limit passes, e.g. a 50-character
    /// email is sent.
    /// </summary>
    public void UpdateInfo()
    {
        string fullName = FullName.text;
        string email = Email.text;
        string phone = Phone.text;
        string birth = " ";
        string idCard = CMND.text;
        string sex;
        // Sex comes from Nam alone: "0" when it is on, otherwise "1", which matches how
        // LoadBaoMatUI maps Sex back to the toggles.
        if (Nam.isOn)
        {
            sex = "0";
        }
        else
        {
            sex = "1";
        }
        
        if (email.Length>50) {
            showNotificationmsg("Email phải dưới 50 ký tự.");
            return;
        }
        
        if (fullName.Length>100) {
            showNotificationmsg("Tên đầy đủ phải dưới 100 ký tự");
            return;
        }
        
        if (idCard.Length>20) {
            showNotificationmsg("CMTND phải dưới 20 ký tự");
            return;
        }
        
        if (phone.Length>15) {
            showNotificationmsg("Số điện thoại  phải dưới 15 ký tự");
            return;
        }

        // Only FullName is written back to profileModel locally; the other fields keep their old
        // values until the next GET_PROFILE reply.
        profileModel.FullName = FullName.text;
        UDPConnection.getInstance().sendRequest(GetChangeInfo(fullName, email, phone, birth, sex, idCard));
    }


    /// <summary>
    /// Replies without key "9" are ignored, and so are replies whose "9" value is 0. Only nonzero
    /// values reach the switch, which dispatches on the event code under "0". Convert.ToInt32 and
    /// int.Parse throw if these values are not numeric.
    /// </summary>
    public override void pasterDataResponse(IDictionary response)
    {
        if (response["9"] == null)
        {
            return;
        }
        
        string eventCode = response["0"].ToString();
        int error = Convert.ToInt32(response["9"].ToString());
        
        if (error == 0)
        {
            return;
        }
        
        switch (int.Parse(eventCode))
        {
            case (int)EventID.GET_PROFILE:
                // The parsing and the UI work are queued onto the main thread through the
                // dispatcher, where the tabs also read profileModel.
                Task.Run(() =>
                {
                    
                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        profileModel.PasterDataInGame(response);
                        StartCoroutine(LoadProfileUI());
                    });
                }, 0);
                break;
            // Shows the reply's message under "2", then destroys the password popup if it is still
            // open.
            case 68:
                Task.Run(() =>
                {
                    string msg = response["2"].ToString();
                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        showNotificationmsg(msg);
                        
                        if (popupChanegePass != null) {
                            Destroy(popupChanegePass);
                        }


                    });
                }, 0);
                break;
            
            // Both codes go to the cash-out controller. If the popup is closed or has no such
            // component, the reply is dropped.
            case 28:
            case 29:

                if (popupChangeVipPoint != null) {
                    CashOutController cashOutController = popupChangeVipPoint.GetComponent<CanvasManager>().Dialog.GetComponent<CashOutController>();
                    if (cashOutController == null) {
                       break;
                    }
                    cashOutController.pasterDataResponse(response);
                }

                break;
            
            default:
                break;
        }
        
    }

    public void showPopupCheckMobile() {
        // The popup object is activated before its dialog is shown.
        popupCheckMobilePhone.SetActive(true);
        popupCheckMobilePhone.GetComponent<DialogManager>().showDialog(true);
    }

    /// <summary>
    /// Uses an exact ordinal match against the stored number. On success the new number only
    /// replaces the Phone field, and nothing is sent until UpdateInfo. BtnMobileCheck stays hidden
    /// until LoadBaoMatUI runs again.
    /// </summary>
    public void CheckOldMobilePhone() {
        if (string.Equals(txtOldPhone.text, profileModel.PhoneNumber)) {
            Phone.text = txtNewPhone.text;
            BtnMobileCheck.SetActive(false);
            popupCheckMobilePhone.GetComponent<DialogManager>().showDialog(false);
        } else {
            BaseGameController.topController.showNotificationmsg("Số điện thoại cũ không đúng.");
        }
    }

    
    
    /// <summary>
    /// Loads the popup prefab from Resources by path on each call, replacing any earlier instance.
    /// It seeds the popup with the current VP value of the ProfileCompoment.
    /// </summary>
    public void VippointAction()
    {
        GameUIInstance.InitInstance();
        if (popupChangeVipPoint != null) {
            Destroy(popupChangeVipPoint);
        }

        GameObject PopupDoiVipPoint = Resources.Load("Popups/PopupDoiVipPoint") as GameObject;
        popupChangeVipPoint = Instantiate(PopupDoiVipPoint);
        popupChangeVipPoint.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
        popupChangeVipPoint.GetComponent<CanvasManager>().Dialog.GetComponent<CashOutController>().SetVipPointText(ProfileUI.GetComponent<ProfileCompoment>().VP);
    }
}
