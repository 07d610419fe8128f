/*
 * Drives a Unity money-transfer screen with three panels: a gem transfer form, an agency list and
 * a transfer history. A transfer runs in two steps. SeclectVerifile sends a step-one request over
 * UDP. When pasterDataResponse is given the reply, it swaps the Info and OTP panels and fills in
 * the confirmation texts. SeclectComplete then sends the OTP with the amount the server echoed
 * back. The agency and history lists are fetched through topController's HTTP helper and rebuilt
 * as cells once their replies arrive. Reply handling is queued onto UnityMainThreadDispatcher
 * before it touches lists and UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using BeardedManStudios.Threading;

public class MoveMoneyController : MonoBehaviour
{

    //---------------------------------Move Money------------------------------//

    [SerializeField] GameObject ChuyenGem;
    [SerializeField] GameObject DaiLy;
    [SerializeField] GameObject LichSu;

    [SerializeField] GameObject Info;
    [SerializeField] GameObject OTP;

    /// <summary>
    /// currentTab holds the tab button last handled by SelectTap and currentContent holds the panel
    /// now shown. currentContent must be assigned in the inspector, because SelectTap and
    /// SelectItemList call SetActive on it before they replace it.
    /// </summary>
    [SerializeField] GameObject currentTab;
    [SerializeField] GameObject currentContent;

    [SerializeField] GameObject ListHisUI, HisCell;
    [SerializeField] GameObject ListAgencyUI, AgencyCell;

    /// <summary>
    /// Error marker that SeclectComplete shows when the OTP box is empty; every other path hides
    /// it.
    /// </summary>
    [SerializeField] GameObject ImgFalse;

    /// <summary>
    /// SelectTap stores its argument here, but the panel it shows is chosen from the clicked
    /// button's name.
    /// </summary>
    [SerializeField] public int IdTab = 1;
    [SerializeField] Toggle tabChuyenGem, tabDaiLy;

    [SerializeField] public InputField NguoiNhan;
    [SerializeField] public InputField SoTienChuyen;
    [SerializeField] public InputField Note;
    [SerializeField] public InputField IdOTP2;
    [SerializeField] public InputField MobileNumber;


    [SerializeField] Text SoTienDaChuyen, PhiGD, SoDuHienTai, NguoiNhanTien;
    [SerializeField] Text ThongBao;
    [SerializeField] Text IdOTP1;

    /// <summary>
    /// Amount taken from field "6" of the step-one reply and sent back in step two, so the
    /// confirmation uses the server's figure rather than the text typed in SoTienChuyen.
    /// </summary>
    private long TienChuyenKhaDung;

    [SerializeField] List<TransfersMoneyModel> ListAgency = new List<TransfersMoneyModel>();
    [SerializeField] List<TransferHisMoneyModel> ListHis = new List<TransferHisMoneyModel>();

    void Start()
    {

    }

    void Update()
    {

    }


    /// <summary>
    /// Checks the phone number first, then the recipient and the amount, and reports the first
    /// failure through a notification. Only when all three are filled does it start the step-one
    /// request.
    /// </summary>
    public void SeclectVerifile()
    {
        if (MobileNumber.text == null || MobileNumber.text.Length == 0)
        {
            BaseGameController.topController.showNotificationmsg("Số điện thoại không được để trống.");
            return;
        }
        if (NguoiNhan.text != null && NguoiNhan.text.Length > 0 && SoTienChuyen.text != null && SoTienChuyen.text.Length > 0)
        {
            ThongBao.text = "Nhập đầy đủ thông tin trên.";

            // The amount text is parsed to a long here and sent as a string in field "6" by
            // GetTransferMoney.
            StartCoroutine(LoadTransferMoney(NguoiNhan.text, Note.text, long.Parse(SoTienChuyen.text), MobileNumber.text));
            ImgFalse.SetActive(false);
        }
        else
        {
            BaseGameController.topController.showNotificationmsg("Người nhận và số tiền chuyển không được để trống.");
        }
    }

    /// <summary>
    /// Clears the form and fires "Toggle" on both animators to swap the Info and OTP panels back.
    /// The step-one reply fires the same pair, so each successful step one should be matched by
    /// exactly one call here to keep the panels in step.
    /// </summary>
    public void SeclectBack()
    {
        NguoiNhan.text = string.Empty;
        SoTienChuyen.text = string.Empty;
        Note.text = string.Empty;
        MobileNumber.text = string.Empty;

        Info.GetComponent<Animator>().SetTrigger("Toggle");
        OTP.GetComponent<Animator>().SetTrigger("Toggle");

        ImgFalse.SetActive(false);
        IdOTP2.text = string.Empty;
    }

    /// <summary>
    /// Sends the recipient from NguoiNhanTien, which the step-one reply copied from the input,
    /// together with TienChuyenKhaDung. Editing the form after step one therefore does not change
    /// what is confirmed.
    /// </summary>
    public void SeclectComplete()
    {
        if (IdOTP2.text.Length == 0)
        {
            ImgFalse.SetActive(true);
        }
        else
        {
            ImgFalse.SetActive(false);
            StartCoroutine(LoadVerifileTransMoney(IdOTP2.text, NguoiNhanTien.text, Note.text, TienChuyenKhaDung));
        }
    }


    //---------------------------------Top Ui------------------------------//

    public void SelectTap(int type)
    {

        // IdTab is updated even when the click turns out to be on the tab already selected.
        IdTab = type;

        // The tab is identified by the EventSystem's selected object, so the button names must
        // match the case labels below exactly. If a name matches none of them, the old panel is
        // switched off and then back on again unchanged.
        GameObject selectButton = EventSystem.current.currentSelectedGameObject;
        //Neu tab moi == tab cu return
        if (currentTab == selectButton)
        {
            return;
        }
        currentTab = selectButton;
        //Tat current content
        currentContent.SetActive(false);
        //Chon noi dung additional info
        switch (selectButton.name)
        {
            case "Chuyen Gem":
                currentContent = ChuyenGem;
                break;
            case "Dai Ly":
                currentContent = DaiLy;
                StartCoroutine(LoadAgecnyList());
                break;
            case "Lich Su Giao Dich":
                currentContent = LichSu;
                StartCoroutine(LoadHistoryMoneyList());
                break;
        }
        //bat content
        currentContent.SetActive(true);
    }

    /// <summary>
    /// Builds the history request: field "0" holds the message type, "3" the player's Uid and "p"
    /// the constant 1.
    /// </summary>
    public static JSONObject GetHistoryMoney()
    {
        JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
        data.AddField("0", (int)MINIGAME_BASE_TYPE.HISTORY_GSTR);
        data.AddField("3", BaseGameController.myPlayer.Uid);
        data.AddField("p", 1);

        return data;
    }

    /// <summary>
    /// Shows the loading overlay, waits 0.1 s, then passes the request to
    /// topController.WaitForHttpRequest. The list itself is filled later in pasterDataResponse
    /// under HISTORY_GSTR.
    /// </summary>
    IEnumerator LoadHistoryMoneyList()
    {
        BaseGameController.topController.showProgressLoading("Đang tải dữ liệu...");
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(BaseGameController.topController.WaitForHttpRequest(GetHistoryMoney()));
    }

    /// <summary>
    /// Builds the step-one request. Step two, built by GetVerifileTransMoney, uses the same
    /// TRANSFER_MONEY type and tells the steps apart by field "s" (1 here). Only this step carries
    /// the mobile number "m".
    /// </summary>
    public static JSONObject GetTransferMoney(string userName, string note, long money, string mobileNumber)
    {
        JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
        data.AddField("0", (int)MINIGAME_BASE_TYPE.TRANSFER_MONEY);
        data.AddField("d", userName);
        data.AddField("n", note);
        data.AddField("6", money.ToString());
        data.AddField("s", 1);
        data.AddField("m", mobileNumber);
        return data;
    }

    /// <summary>
    /// Unlike the list loaders, this goes over UDPConnection. Its reply comes back to
    /// pasterDataResponse under TRANSFER_MONEY with "s" equal to 1.
    /// </summary>
    IEnumerator LoadTransferMoney(string userName, string note, long money, string mobileNumber)
    {
        BaseGameController.topController.showProgressLoading("Đang tải dữ liệu...");
        yield return new WaitForSeconds(0.1f);
        UDPConnection.getInstance().sendRequest(GetTransferMoney(userName, note, money, mobileNumber));
    }

    /// <summary>
    /// Builds the step-two request: "s" is 2 and the OTP goes in "o", with no mobile number.
    /// </summary>
    public static JSONObject GetVerifileTransMoney(string OTP, string userName, string note, long money)
    {
        JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
        data.AddField("0", (int)MINIGAME_BASE_TYPE.TRANSFER_MONEY);
        data.AddField("d", userName);
        data.AddField("n", note);
        data.AddField("6", money.ToString());
        data.AddField("o", OTP);
        data.AddField("s", 2);
        return data;
    }

    IEnumerator LoadVerifileTransMoney(string otp, string userName, string note, long money)
    {
        BaseGameController.topController.showProgressLoading("Đang tải dữ liệu...");
        yield return new WaitForSeconds(0.1f);
        UDPConnection.getInstance().sendRequest(GetVerifileTransMoney(otp, userName, note, money));
    }

    public static JSONObject GetAgecny()
    {
        JSONObject data = new JSONObject(JSONObject.Type.OBJECT);
        data.AddField("0", (int)MINIGAME_BASE_TYPE.TOP_GET_AGENCY);
        return data;
    }

    IEnumerator LoadAgecnyList()
    {
        BaseGameController.topController.showProgressLoading("Đang tải dữ liệu...");
        yield return new WaitForSeconds(0.1f);
        StartCoroutine(BaseGameController.topController.WaitForHttpRequest(GetAgecny()));
    }

    /// <summary>
    /// Destroys the old cells, then instantiates one AgencyCell per ListAgency entry. Destroy takes
    /// effect at the end of the frame, so old and new cells briefly coexist.
    /// </summary>
    IEnumerator LoadAgencyUI()
    {
        foreach (Transform child in ListAgencyUI.transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < ListAgency.Count; i++)
        {
            GameObject _agencyCellUI = Instantiate(AgencyCell, AgencyCell.transform.position, Quaternion.identity);
            _agencyCellUI.GetComponent<AgencyCellComponent>().setDataTopUser(ListAgency[i]);
            _agencyCellUI.transform.SetParent(ListAgencyUI.transform);
            // Scale is reset to 1 after SetParent, which keeps the world scale by default.
            _agencyCellUI.transform.localScale = new Vector3(1f, 1f, 1f);
            // The listeners do not capture the cell. The handlers find which cell was clicked from
            // the EventSystem's selected object.
            _agencyCellUI.GetComponent<AgencyCellComponent>().btnChuyenGem.onClick.AddListener(() => SelectItemList());
            _agencyCellUI.GetComponent<AgencyCellComponent>().btnCallPhone.onClick.AddListener(() => SelectItemList_callPhone());
        }

        yield return new WaitForSeconds(0.2f);
    }

    IEnumerator LoadHistoryMoneyUI()
    {
        foreach (Transform child in ListHisUI.transform)
        {
            Destroy(child.gameObject);
        }

        for (int i = 0; i < ListHis.Count; i++)
        {
            GameObject _hisCellUI = Instantiate(HisCell, HisCell.transform.position, Quaternion.identity);
            _hisCellUI.GetComponent<HisMoneyCellComponent>().setDataTopUser(ListHis[i]);
            _hisCellUI.transform.SetParent(ListHisUI.transform);
            _hisCellUI.transform.localScale = new Vector3(1f, 1f, 1f);
        }

        yield return new WaitForSeconds(0.2f);
    }

    /// <summary>
    /// Copies the first Text under the clicked button as the recipient and switches to the transfer
    /// panel. It sets currentTab to null so that the next SelectTap click, even on the Chuyen Gem
    /// tab, is not dropped by the same-tab check.
    /// </summary>
    void SelectItemList()
    {
        GameObject selectButton = EventSystem.current.currentSelectedGameObject;

        UnityMainThreadDispatcher.Instance().Enqueue(() =>
        {
            NguoiNhan.text = selectButton.GetComponentInChildren<Text>().text;
            tabChuyenGem.GetComponent<Toggle>().isOn = true;

            //Tat current content
            currentContent.SetActive(false);
            //Chon noi dung additional info
            currentContent = ChuyenGem;

            //bat content
            currentContent.SetActive(true);
            currentTab = null;
        });
    }

    /// <summary>
    /// Takes the first Text under the clicked button and dials it as a phone number.
    /// </summary>
    void SelectItemList_callPhone()
    {
        GameObject selectButton = EventSystem.current.currentSelectedGameObject;
        UnityMainThreadDispatcher.Instance().Enqueue(() =>
        {
            string name = selectButton.GetComponentInChildren<Text>().text;
            HotLineAction(name);
        });
    }

    /// <summary>
    /// Ignores the reply when field "9" is missing or 0. Otherwise field "0" is read as the message
    /// type and picks the branch.
    /// </summary>
    public void pasterDataResponse(System.Collections.IDictionary response)
    {
        if (response["9"] == null)
            return;

        string msgCode = response["0"].ToString();
        int results = Convert.ToInt32(response["9"].ToString());

        if (results == 0)
        {
            return;
        }

        switch (int.Parse(msgCode))
        {
            case (int)MINIGAME_BASE_TYPE.TOP_GET_AGENCY:
                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    ListAgency.Clear();

                    System.Collections.IList lisPlayer = (System.Collections.IList)response["l"];

                    for (int i = 0; i < lisPlayer.Count; i++)
                    {
                        System.Collections.IDictionary _playerInfo = (System.Collections.IDictionary)lisPlayer[i];
                        TransfersMoneyModel _agencyModel = new TransfersMoneyModel();

                        _agencyModel.PasterDataInGame(_playerInfo);

                        // Rank follows reply order: the first entry gets rank 1.
                        _agencyModel.Rank = i + 1;

                        ListAgency.Add(_agencyModel);
                    }

                    // Queued again so the cells are built on a later dispatcher pass, after
                    // ListAgency has been fully refilled.
                    UnityMainThreadDispatcher.Instance().Enqueue(() => StartCoroutine(LoadAgencyUI()));

                });
                break;
            case (int)MINIGAME_BASE_TYPE.TRANSFER_MONEY:
                // A step-one reply swaps to the OTP panel at once, on the calling thread, while
                // the confirmation texts are filled through the dispatcher. For example, a reply
                // with "6" = 50000 shows that formatted amount and stores 50000 in
                // TienChuyenKhaDung.
                if (int.Parse(response["s"].ToString()) == 1)
                {
                    Info.GetComponent<Animator>().SetTrigger("Toggle");
                    OTP.GetComponent<Animator>().SetTrigger("Toggle");

                    Task.Run(() =>
                    {
                        UnityMainThreadDispatcher.Instance().Enqueue(() =>
                        {
                            NguoiNhanTien.text = NguoiNhan.text;
                            SoTienDaChuyen.text = MPHelper.FormatGameMoney(double.Parse(response["6"].ToString()));
                            TienChuyenKhaDung = long.Parse(response["6"].ToString());
                            SoDuHienTai.text = MPHelper.FormatGameMoney(double.Parse(response["5"].ToString()));
                            PhiGD.text = MPHelper.FormatGameMoney(double.Parse(response["f"].ToString()));
                            IdOTP1.text = response["o"].ToString();
                        });
                    });
                }
                else
                if (int.Parse(response["s"].ToString()) == 2)
                {
                    // Step two succeeded: the form is reset and the panels are swapped back. The
                    // new balance from field "5" then replaces the player's Money and refreshes
                    // the player UI if one is present.
                    SeclectBack();

                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        long _money = long.Parse(response["5"].ToString());
                        BaseGameController.myPlayer.Money = _money;

                        if (BaseGameController.topController.PlayerUI != null && BaseGameController.myPlayer != null)
                        {
                            BaseGameController.topController.PlayerUI.GetComponent<OutGamePlayerController>().UpdatePlayerMoney(BaseGameController.myPlayer);
                        }
                    });

                    // Field "2" is an optional server message shown to the player.
                    if (response["2"] != null)
                    {
                        BaseGameController.topController.showNotificationmsg(response["2"].ToString());
                    }
                }
                break;

            case (int)MINIGAME_BASE_TYPE.HISTORY_GSTR:

                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    // Rebuilt from scratch on every reply, so earlier history entries do not
                    // accumulate.
                    ListHis.Clear();

                    System.Collections.IList lisPlayer = (System.Collections.IList)response["l"];

                    for (int i = 0; i < lisPlayer.Count; i++)
                    {
                        System.Collections.IDictionary _playerInfo = (System.Collections.IDictionary)lisPlayer[i];
                        TransferHisMoneyModel _HisInfo = new TransferHisMoneyModel();

                        _HisInfo.PasterDataInGame(_playerInfo);

                        ListHis.Add(_HisInfo);
                    }

                    UnityMainThreadDispatcher.Instance().Enqueue(() => StartCoroutine(LoadHistoryMoneyUI()));

                });

                break;
        }
    }

    public void HotLineAction(string phoneNumber)
    {
        string phoneURL = "tel://" + phoneNumber;
        Application.OpenURL(phoneURL);
    }
}
