/*
 * Runs the splash screen. Awake starts Facebook SDK initialization after half a second. Start
 * shows a loading message and, one second later, requests the app config unless one is already
 * loaded. Meanwhile Update raises the slider by one per frame up to MaxSliderValue and loads
 * LoginScene once the slider reaches its maximum. The config reply arrives in pasterDataResponse
 * as command 50, which leads to a forced update prompt, an optional update prompt, or lifting
 * MaxSliderValue so the bar can finish.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MiniJSON;
using Facebook.Unity;

/// <summary>
/// Splash view controller.
/// </summary>
public class SplashViewController : BaseGameController
{
    [SerializeField] Slider sliderLoading;
    [SerializeField] Text txtPercentLoading;
    /// <summary>
    /// Progress goes up one step per frame and is capped at 90 until config data lifts the cap.
    /// With a slider maximum of 100, the bar stops at 90% and LoginScene cannot load from Update
    /// until the config arrives.
    /// </summary>
    [SerializeField] int CurrentValue = 0;
    [SerializeField] int MaxSliderValue = 90;
    [SerializeField] GameObject _ReceiveThread;
    // Use this for initialization
    protected override void Start()
    {
        base.Start();

        if (BaseGameController.MusicBg != null)
        {
            // An existing background music object is destroyed so it does not carry into this
            // scene.
            Destroy(BaseGameController.MusicBg);
        }

        if (!TDCClientUtil.checkInternetAvail())
        {
        }

        // _ReceiveThread is kept across scene loads, so it persists after LoginScene replaces this
        // scene.
        DontDestroyOnLoad(_ReceiveThread);

        StartCoroutine(LoadAppconfig());

        showProgressLoading("Đang tải dữ liệu...");
    }

    void Awake () {
        StartCoroutine (FbInit());
    }

    private void OnHideUnity(bool isGameShown) 
    {
        // This is the hide callback given to FB.Init. It stops game time while the game is hidden
        // and restores it when the game is shown again.
        if (!isGameShown)
        {
            UnityEngine.Time.timeScale = 0;
        }
        else
        {
            UnityEngine.Time.timeScale = 1;
        }
    }


    IEnumerator FbInit () {
        yield return new WaitForSeconds (0.5f);
        // If the SDK was already initialized, only an app activation event is sent.
        if(!FB.IsInitialized)
        FB.Init(() => {
            InitCallback();
        }, OnHideUnity);
        else {
            // Already initialized, signal an app activation App Event
            FB.ActivateApp ();
        }
    }

    private  void InitCallback()
    {
        if (FB.IsInitialized)
        {
            // Signal an app activation App Event
            FB.ActivateApp();
        } 
        else 
        {
            MPHelper.DebugLog("Failed to Initialize the Facebook SDK");
        }
    }

    // Update is called once per frame
    protected override void Update()
    {
        base.Update();
        if (sliderLoading != null)
        {
            if (CurrentValue < MaxSliderValue)
            {
                CurrentValue++;
                sliderLoading.value = CurrentValue;
                txtPercentLoading.text = CurrentValue.ToString() + "%";
            }

            // Fires when CurrentValue equals the slider maximum, which needs the cap lifted by
            // LoadAppconfigData when the maximum exceeds 90.
            if (CurrentValue == (int)sliderLoading.maxValue)
            {
                SceneManager.LoadScene("LoginScene");
            }
        }
    }

    IEnumerator LoadAppconfig(){
        yield return new WaitForSeconds (1.0f);
        // A config already in memory skips the request and goes straight to LoginScene.
        if (appConfig.gameConFig == null) {
            StartCoroutine (WaitForHttpRequest (RequestDataModel.GetAppConfig ()));
        } else {
            UnityMainThreadDispatcher.Instance().Enqueue(delegate () {
                SceneManager.LoadScene ("LoginScene");
            });
        }
    }

    // Load JSON Config
    void LoadAppconfigData(IDictionary response)
    {
        // Parsing comes first because every branch below reads gameConFig.
        appConfig.PasterDataConfig(response);

        // Forced update: the relabelled close button opens DownUrl and then quits. The return
        // leaves the cap in place, so Update never finishes the bar.
        if (appConfig.gameConFig.ForceUpdate)
        {
            UnityMainThreadDispatcher.Instance().Enqueue(delegate () {
                GameObject popup = Instantiate(GameUIInstance.GetNotificationOutGame());
                popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Đã có phiên bản mới bạn cần update để tiếp tục chơi game.");
                popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
                Button btnClose = popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btnClose.GetComponent<Button>();
                btnClose.onClick.AddListener(delegate {
                    Application.OpenURL(appConfig.gameConFig.DownUrl);
                });
                btnClose.onClick.AddListener(delegate {
                    Application.Quit();
                });
                btnClose.GetComponentInChildren<Text>().text = "Cập nhật";
            });
            return;
        }

        // Optional update: btn1 opens DownUrl and then loads LoginScene, while btnClose goes to
        // LoginScene directly.
        if (appConfig.gameConFig.HasUpdate)
        {
            GameObject popup = Instantiate(GameUIInstance.GetPopup());
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().setNotificationText("Đã có phiên bản mới bạn có muốn update không ?");
            popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().showDialog(true);
            Button btn1 = popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn1.GetComponent<Button>();
            btn1.onClick.AddListener(delegate {
                OpenUpdateUrl();
            });
            btn1.GetComponentInChildren<Text>().text = "Cập nhật";

            Button btnClose = popup.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btnClose.GetComponent<Button>();
            btnClose.onClick.AddListener(delegate {
                goToScecen("LoginScene");
            });
            btnClose.GetComponentInChildren<Text>().text = "Bỏ qua";
            return;
        }

        // With no update, the cap rises to the slider maximum so Update completes the bar. Without
        // a slider, the scene loads at once.
        if (sliderLoading != null)
        {
            MaxSliderValue = (int)sliderLoading.maxValue;
        }
        else
        {
            UnityMainThreadDispatcher.Instance().Enqueue(delegate () {
                SceneManager.LoadScene("LoginScene");
            });
        }
    }

    public override void pasterDataResponse(IDictionary response)
    {
        base.pasterDataResponse(response);
        // Replies with no "9" status, or with status 0, are ignored. Otherwise "0" picks the
        // handler.
        if (response["9"] == null)
        {
            return;
        }

        int _cmdId = System.Convert.ToInt32(response["0"].ToString());
        int _responseStatus = System.Convert.ToInt32(response["9"].ToString());
        if (_responseStatus == 0)
        {
            return;
        }

        switch (_cmdId)
        {
            case 50: // Get Config Info From Server
                LoadAppconfigData(response);
                UnityMainThreadDispatcher.Instance().Enqueue(delegate () {
                    // When a "v" version is present, it is stored as configVer and the whole
                    // response is serialized into PlayerPrefs under SaveAppconFig.
                    if (response["v"] != null)
                    {
                        appConfig.configVer = short.Parse(response["v"].ToString());
                        appConfig.SaveAppConfig();

                        string json_config = MiniJSON.Json.Serialize(response);
                        PlayerPrefs.SetString("SaveAppconFig", json_config);
                    }
                });
                break;
        }
    }

    void OpenUpdateUrl()
    {
        // Unlike the forced path, the game goes on to LoginScene after opening the link.
        Application.OpenURL(appConfig.gameConFig.DownUrl);

        UnityMainThreadDispatcher.Instance().Enqueue(delegate () {
            SceneManager.LoadScene("LoginScene");
        });
    }
}
