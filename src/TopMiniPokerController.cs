/*
 * Drives a three-tab mini poker info panel. Each tab action highlights its button through Gradient
 * components, shows its panel and calls GetDataFromServer, which starts an HTTP coroutine chosen
 * by the current tab. Replies reach pasterDataResponse, which picks a branch by notification id,
 * rebuilds the matching model list through UnityMainThreadDispatcher and then queues a rebuild of
 * that tab's cells. Clicking a top user cell sends a profile request over UDP.
 */
using Assets.Script.PopularGame.DataModel;
using BeardedManStudios.Threading;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class TopMiniPokerController : MonoBehaviour
{
    /// <summary>
    /// Starting at NoOne lets the first call of any tab action pass its early-return check.
    /// </summary>
    private TabMiniPoker _curTab = TabMiniPoker.NoOne;

    [SerializeField]
    private GameObject BtnLichSu;
    [SerializeField]
    private GameObject BtnTop;
    [SerializeField]
    private GameObject BtnHuThuong;

    [SerializeField]
    private GameObject TabHistory;
    [SerializeField]
    private GameObject TabCaoThu;
    [SerializeField]
    private GameObject TabHuThuong;

    [SerializeField]
    private GameObject _historyCell;
    [SerializeField]
    private GameObject _huvangCell;
    [SerializeField]
    private GameObject _topUserCell;


    [SerializeField]
    private GameObject ListHistoryUI;

    [SerializeField]
    private GameObject ListTopUI;

    [SerializeField]
    private GameObject ListHuThuongUI;

    /// <summary>
    /// The three model lists are serialized so they appear in the Inspector. Each is cleared and
    /// refilled per reply and read by its matching Load...UI method.
    /// </summary>
    [SerializeField]
    private List<HistoryMiniPokerModel> ListHistoryObj = new List<HistoryMiniPokerModel>();
    [SerializeField]
    private List<TopUserModel> ListTopUserObj = new List<TopUserModel>();
    [SerializeField]
    private List<MiniPokerHuVangWinModel> ListHuVangWinObj = new List<MiniPokerHuVangWinModel>();

    // Use this for initialization
    void Start()
    {

    }

    /// <summary>
    /// Returns the active tab, which is NoOne until one of the three tab actions has run.
    /// </summary>
    public TabMiniPoker GetCurTab()
    {
        return _curTab;
    }

    /// <summary>
    /// The loading indicator is shown before the switch, but only History, TopUSer and HuThuong
    /// start a request. The coroutine runs on this component, so deactivating or destroying this
    /// GameObject stops the wait.
    /// </summary>
    public void GetDataFromServer()
    {
        BaseGameController.topController.showProgressLoading("Dang tải dữ liệu...");
        switch (_curTab)
        {
            case TabMiniPoker.History:
                StartCoroutine(BaseGameController.topController.WaitForHttpRequest(RequestDataModel.GetHistoryMiniPoker()));                
                break;
            case TabMiniPoker.TopUSer:
                StartCoroutine(BaseGameController.topController.WaitForHttpRequest(RequestDataModel.GetTopUserInGame(19)));                
                break;
            case TabMiniPoker.HuThuong:
                StartCoroutine(BaseGameController.topController.WaitForHttpRequest(RequestDataModel.GetHuVangMiniPokerWin()));                
                break;
        }
    }

    public void HistoryAction()
    {
        // Re-selecting the active tab returns before any UI change or request, so a repeated click
        // does not refetch.
        if (_curTab.Equals(TabMiniPoker.History)) return;
        _curTab = TabMiniPoker.History;
        // The highlight is a Gradient component enabled only on the chosen button; each button
        // needs one, or GetComponent returns null and this line throws.
        BtnLichSu.GetComponent<Gradient>().enabled = true;
        BtnTop.GetComponent<Gradient>().enabled = false;
        BtnHuThuong.GetComponent<Gradient>().enabled = false;
        TabCaoThu.SetActive(false);
        TabHistory.SetActive(true);
        TabHuThuong.SetActive(false);

        GetDataFromServer();
    }

    public void TopUserAction()
    {
        if (_curTab.Equals(TabMiniPoker.TopUSer)) return;
        _curTab = TabMiniPoker.TopUSer;
        BtnLichSu.GetComponent<Gradient>().enabled = false;
        BtnTop.GetComponent<Gradient>().enabled = true;
        BtnHuThuong.GetComponent<Gradient>().enabled = false;
        TabCaoThu.SetActive(true);
        TabHistory.SetActive(false);
        TabHuThuong.SetActive(false);
        GetDataFromServer();
    }

    public void HuThuongAciton()
    {
        if (_curTab.Equals(TabMiniPoker.HuThuong)) return;
        _curTab = TabMiniPoker.HuThuong;
        BtnLichSu.GetComponent<Gradient>().enabled = false;
        BtnTop.GetComponent<Gradient>().enabled = false;
        BtnHuThuong.GetComponent<Gradient>().enabled = true;
        TabCaoThu.SetActive(false);
        TabHistory.SetActive(false);
        TabHuThuong.SetActive(true);
        GetDataFromServer();
    }

    #region Respone - Load Data UI
    /// <summary>
    /// Only a reply with a non-null, nonzero "9" is handled. Then "0" selects the list: 16 fills
    /// history from "l", 93 fills top users from "d" and 23 fills HuThuong wins from "d". For
    /// example, "0"="93" with "9"="1" rebuilds the top list, and other ids are ignored.
    /// </summary>
    public void pasterDataResponse(IDictionary response)
    {
        // This is read before the "9" check, so a reply without "0" throws NullReferenceException
        // even when it would otherwise be ignored.
        string notificationID = response["0"].ToString();
        if (response["9"]==null)
        {
            return;
        }
        Int32 errorID = Convert.ToInt32( response["9"].ToString());
        if (errorID == 0)
        {
            return;
        }
        // Int16.Parse needs a numeric id within -32768..32767; anything else throws
        // FormatException or OverflowException.
        switch (Int16.Parse(notificationID))
        {
            case 16:
                // The list is filled on the main thread, where the UI rebuild reads it, because
                // Unity objects may only be touched there.
                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    ListHistoryObj.Clear();
                    IList listHistory = (IList)response["l"];
                    for (int i = 0; i < listHistory.Count; i++)
                    {
                        HistoryMiniPokerModel data = new HistoryMiniPokerModel();
                        data.PasterData((IDictionary)listHistory[i]);
                        ListHistoryObj.Add(data);
                    }

                    // The rebuild is queued as a separate dispatcher job, so it runs only after
                    // this job has finished filling the list.
                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        LoadHistoryUI();
                    });
                });
                break;
            case 93:
                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    ListTopUserObj.Clear();
                    IList listTopUser = (IList)response["d"];
                    for (int i = 0; i < listTopUser.Count; i++)
                    {
                        IDictionary dicTopUser = (IDictionary)listTopUser[i];
                        TopUserModel data = new TopUserModel();
                        data.PasterDataInGame(dicTopUser, 0);
                        ListTopUserObj.Add(data);
                    }

                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        LoadTopUserUI();
                       
                    });
                });
                break;
            case 23:
                UnityMainThreadDispatcher.Instance().Enqueue(() =>
                {
                    ListHuVangWinObj.Clear();
                    IList listHuThuong = (IList)response["d"];
                    for (int i = 0; i < listHuThuong.Count; i++)
                    {
                        IDictionary dicHuThuong = (IDictionary)listHuThuong[i];
                        MiniPokerHuVangWinModel data = new MiniPokerHuVangWinModel();
                        data.PasterData(dicHuThuong);
                        ListHuVangWinObj.Add(data);
                    }

                    UnityMainThreadDispatcher.Instance().Enqueue(() =>
                    {
                        LoadHuVangWinUI();

                    });
                });
                break;
        }
    }
    /// <summary>
    /// Load lịch sử quay
    /// </summary>
    void LoadHistoryUI()
    {
        // Destroy defers removal to the end of the frame, so the old cells still exist while the
        // new ones are added below.
        foreach (Transform child in ListHistoryUI.transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }
        for (int i = 0; i < ListHistoryObj.Count; i++)
        {
            GameObject _newCell = Instantiate(_historyCell);
            // SetParent keeps the world transform by default, which can change local scale under a
            // scaled parent, so scale is reset to 1 right after.
            _newCell.transform.SetParent(ListHistoryUI.transform);
            _newCell.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
           
            _newCell.GetComponent<HistoryMiniPokerCellComponent>().SetHistoryData(ListHistoryObj[i]);
        }
    }

    /// <summary>
    /// Load danh sách cao thủ
    /// </summary>
    void LoadTopUserUI()
    {
        foreach (Transform child in ListTopUI.transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }

        for (int i = 0; i < ListTopUserObj.Count; i++)
        {
            GameObject _newCell = Instantiate(_topUserCell);
            _newCell.transform.SetParent(ListTopUI.transform);
            _newCell.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
            _newCell.GetComponent<TopCellComponent>().setDataTopUser(ListTopUserObj[i]);

            //Thao tac khi click item trong list
            Button btnSelect = _newCell.GetComponent<Button>();
            // The cell's own Button forwards clicks to SelectItemList, which finds the clicked
            // cell through the event system instead of capturing the index.
            btnSelect.onClick.AddListener(()=> { SelectItemList(); });
        }
    }
    /// <summary>
    /// Clicking a Button makes its GameObject the event system's current selection, so curView is
    /// the clicked cell, and its TopCellComponent Id is sent in a profile request over UDP. If
    /// nothing is selected, curView is null and GetComponent throws.
    /// </summary>
    public void SelectItemList()
    {
        //Lay doi tuong dang select
        var curView = EventSystem.current.currentSelectedGameObject;
        var topCell = curView.GetComponent<TopCellComponent>();
        //Goi package thong tin nguoi choi
        UDPConnection.getInstance().sendRequest(RequestDataModel.GetProfile(topCell.Id));
    }
    /// <summary>
    /// Load danh sách hũ vàng đã mở
    /// </summary>
    void LoadHuVangWinUI()
    {
        foreach (Transform child in ListHuThuongUI.transform)
        {
            UnityEngine.Object.Destroy(child.gameObject);
        }

        for (int i = 0; i < ListHuVangWinObj.Count; i++)
        {
            // Follows the same pattern as the other lists: old cells are cleared, one prefab is
            // instantiated per model, reparented and rescaled, then given its model through
            // HuThuongMiniPokerCellComponent.SetData.
            GameObject _newCell = Instantiate(_huvangCell);
            _newCell.transform.SetParent(ListHuThuongUI.transform);
            _newCell.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);

            _newCell.GetComponent<HuThuongMiniPokerCellComponent>().SetData(ListHuVangWinObj[i]);
        }
    }

    #endregion

}
