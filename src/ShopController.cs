/*
 * Builds the shop screen from the groups in BaseGameController.ListShop, where Type 1, 2 and 3
 * stand for the SMS, card and in-app purchase tabs. Start opens the first tab that has data,
 * checking card, then IAP, then SMS, and hides the toggles of absent types. SelectType switches
 * tabs afterwards. Cells built by LoadShopUI route clicks through SelectItemList to an SMS sent
 * through an Android plugin, or to PurchaserIAP. Card top-ups are checked in SubmitInfoCard and
 * sent over UDPConnection, and CardSuccess then closes the popup and plays the coin animation.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
public class ShopController : MonoBehaviour
{
	/// <summary>
	/// Card popup made by ShopCard. Each ShopCard call destroys and replaces it, and CardSuccess
	/// destroys it.
	/// </summary>
	[SerializeField]GameObject popupmoney;
	[SerializeField]GameObject ShopCell;
	[SerializeField]GameObject ShopCellCardIAP;
	[SerializeField]GameObject ListShopUI;
	[SerializeField]GameObject Thecao;
	[SerializeField]GameObject MenhGiaGroup;
	[SerializeField]GameObject ListMenhGia;
	[SerializeField]GameObject ItemMenhGia;
	[SerializeField]GameObject ChuY;
	public ToggleGroup Group;
	public Toggle Card;
	public Toggle IAP;
	public Toggle SMS;
	/// <summary>
	/// Tab now shown. SelectType uses it to ignore re-selection and to refresh the old tab's
	/// background before replacing it.
	/// </summary>
	public Toggle CurrentTab;

	[SerializeField]GameObject BtnCardViettel;
	[SerializeField]GameObject BtnCardViNa;
    [SerializeField] GameObject BtnCardMobi;
    [SerializeField]GameObject PopupSeri;
	[SerializeField]Text TxtTitle;
	[SerializeField]InputField txtCard;
	[SerializeField]InputField txtSerial;

	public GameObject Canvas;
	public GameObject From;
	public GameObject To;

	void Start ()
	{
		// One pass over every group records which of the three types exist. Groups of any other
		// type set no flag.
		bool _hasSMS = false;
		bool _hasCard = false;
		bool _hasIAP = false;

		for (int i = 0; i < BaseGameController.ListShop.Count; i++) {
			ShopModel shopModel = BaseGameController.ListShop [i];
			if (shopModel.Type == 1) {
				_hasSMS = true;
			} else if (shopModel.Type == 2) {
				_hasCard = true;
			} else if (shopModel.Type == 3) {
				_hasIAP = true;
			}
		}

		// Card wins over IAP and IAP over SMS, so with card and SMS groups both present the card
		// tab opens. If none of the three types exist, no branch runs and CurrentTab keeps its
		// inspector value.
		if (_hasCard) {
			CurrentTab = Card;
			Card.isOn = true;
			ChuY.SetActive (false);
			ClearList ();
			StartCoroutine (LoadMenhGia ());
		} else if (_hasIAP) {
			CurrentTab = IAP;
			IAP.isOn = true;
			ChuY.SetActive (false);
			Thecao.SetActive (false);
			StartCoroutine (LoadShopUI (3, ShopCell));
		} else if (_hasSMS) {
			CurrentTab = SMS;
			SMS.isOn = true;
			ChuY.SetActive (true);
			Thecao.SetActive (false);
			StartCoroutine (LoadShopUI (1, ShopCell));
		}
			
		// Runs after isOn is set, so each background matches the tab chosen above.
		showHideBackground (Card);
		showHideBackground (IAP);
		showHideBackground (SMS);

		// Toggles for absent types are hidden, so the user can only switch to tabs that have
		// items.
		if (!_hasSMS) {
			SMS.gameObject.SetActive (false);
		}
		if (!_hasCard) {
			Card.gameObject.SetActive (false);
			Thecao.SetActive (false);
		} else {
			Thecao.SetActive (true);
		}
		if (!_hasIAP) {
			IAP.gameObject.SetActive (false);
		}
	}

	void Update ()
	{
	}

	public void SelectType (Toggle toggle)
	{
		// Re-selecting the current tab returns early, so the list is not rebuilt for the same
		// toggle.
		if (CurrentTab == toggle)
			return;
		if (toggle == Card) {
			ChuY.SetActive (false);
			Thecao.SetActive (true);
			ClearList ();
		} else if (toggle == SMS) {
			ChuY.SetActive (true);
			Thecao.SetActive (false);
			StartCoroutine (LoadShopUI (1, ShopCell));
		} else if (toggle == IAP) {
			ChuY.SetActive (false);
			Thecao.SetActive (false);
			StartCoroutine (LoadShopUI (3, ShopCell));
		}

		// The old tab is refreshed before CurrentTab is overwritten, so both the tab losing isOn
		// and the tab gaining it update.
		showHideBackground (CurrentTab);
		showHideBackground (toggle);

		CurrentTab = toggle;
	}

	void showHideBackground (Toggle toggle)
	{
		// Child 0 acts as the unselected background: it is visible only while the toggle is off.
		toggle.transform.GetChild (0).gameObject.SetActive (!toggle.isOn);
	}

	void ClearList ()
	{
		// Destroy is deferred to the end of the frame, so old children still exist during this
		// loop and beside any cells added in the same frame.
		foreach (Transform child in ListShopUI.transform) {
			GameObject.Destroy (child.gameObject);
		}
	}

	public void ShowHideMenhGia ()
	{
		MenhGiaGroup.SetActive (!MenhGiaGroup.activeSelf);
	}

	/// <summary>
	/// Makes one cell per ShopModel in every group of the given type. For example, two type 3
	/// groups holding 2 and 3 items give 5 cells. All the work is done before the single yield.
	/// </summary>
	IEnumerator LoadShopUI (int type, GameObject _ShopCell)
	{
		ClearList ();
		for (int i = 0; i < BaseGameController.ListShop.Count; i++) {
			if (BaseGameController.ListShop [i].Type == type) {
				for (int j = 0; j < BaseGameController.ListShop [i].ListShopModel.Count; j++) {
					GameObject _shopcellUI = Instantiate (_ShopCell, _ShopCell.transform.position, Quaternion.identity);
					_shopcellUI.GetComponent<ShopCellCompoment> ().setDataShop (BaseGameController.ListShop [i].ListShopModel [j]);
					_shopcellUI.transform.SetParent (ListShopUI.transform);
					_shopcellUI.transform.localScale = new Vector3 (1.1f, 1.1f, 1.1f);
					Button tempButton = _shopcellUI.GetComponent<Button> ();
					// The listener captures type, so SelectItemList dispatches without reading the
					// tab state.
					tempButton.onClick.AddListener (delegate {
						SelectItemList (type);
					});
				}
			}
		}
		yield return true;
	}

	/// <summary>
	/// Replaces ListMenhGia's children with one ItemMenhGia per entry of every type 2 group. In
	/// this file it is started only from Start, when the card tab opens.
	/// </summary>
	IEnumerator LoadMenhGia ()
	{
		foreach (Transform child in ListMenhGia.transform) {
			GameObject.Destroy (child.gameObject);
		}
		for (int i = 0; i < BaseGameController.ListShop.Count; i++) {
			if (BaseGameController.ListShop [i].Type == 2) {
				for (int j = 0; j < BaseGameController.ListShop [i].ListShopModel.Count; j++) {
					GameObject _shopcellUI = Instantiate (ItemMenhGia, Vector3.zero, Quaternion.identity);
					_shopcellUI.GetComponent<ItemMenhGia> ().setDataShop (BaseGameController.ListShop [i].ListShopModel [j]);
					_shopcellUI.transform.SetParent (ListMenhGia.transform);
					_shopcellUI.transform.localScale = new Vector3 (1.0f, 1.0f, 1.0f);
				}
			}
		}
		yield return true;
	}

	public void SelectItemList (int type)
	{
		// The cell is read from the event system's selected object, so this relies on a button
		// click that leaves the clicked cell selected.
		GameObject _shopSender = EventSystem.current.currentSelectedGameObject; 
		ShopCellCompoment _cellItemSelected = _shopSender.GetComponent<ShopCellCompoment> ();

		switch (type) {
		case 1: // SMS
			CheckViettelSim (type, _cellItemSelected);
			break;
		case 2: // Card
			ShopCard ();
			break;
		case 3: // IAP
			ShopIAP (_cellItemSelected);
			break;
		}
	}

	void CheckViettelSim (int type, ShopCellCompoment itemSelect)
	{
		// All three network buttons send the SMS for the same cell. Only the first passes true and
		// so uses Syntax1; the other two use Syntax2.
		GameObject _popup = Instantiate (GameUIInstance.GetPrefab ("Popups/PopUpChonMang"));
		_popup.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);

		Button btnViettel = _popup.GetComponent<CanvasManager> ().Dialog.GetComponent<SelectNetworkConponent> ().viettel;
		btnViettel.onClick.AddListener (delegate {
			ShopSMS (type, itemSelect, true);
		});
		Button btnMobii = _popup.GetComponent<CanvasManager> ().Dialog.GetComponent<SelectNetworkConponent> ().mobiPhone;
		btnMobii.onClick.AddListener (delegate {
			ShopSMS (type, itemSelect, false);
		});
		Button btnVinaPhone = _popup.GetComponent<CanvasManager> ().Dialog.GetComponent<SelectNetworkConponent> ().vinaPhone;
		btnVinaPhone.onClick.AddListener (delegate {
			ShopSMS (type, itemSelect, false);
		});
	}

	void ShopSMS (int type, ShopCellCompoment itemSelect, bool viettel)
	{
		if (viettel == true) {
			SendSMS (itemSelect.Number + string.Empty, itemSelect.Syntax1);
		} else {
			SendSMS (itemSelect.Number + string.Empty, itemSelect.Syntax2);
		}
	}

	/// <summary>
	/// Works only on an Android player. It fetches the current Unity activity, hands it to the
	/// plugin instance as its context, then calls sendSMS with the number and message, disposing
	/// both Java references afterwards.
	/// </summary>
	void SendSMS (string phoneNo, string msg) {
		AndroidJavaObject currentActivity = null;
		AndroidJavaObject Invoker = null;
		using (AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
			currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
		}
		using(AndroidJavaClass jc = new AndroidJavaClass("com.game18.PluginHelper")) {
			if(jc != null) {
				Invoker = jc.CallStatic<AndroidJavaObject>("instance");
				Invoker.Call("setContext", currentActivity);
				Invoker.Call("sendSMS", new string[] { phoneNo, msg});
				Invoker.Dispose();
			}
		}
		currentActivity.Dispose();
	}

	void ShopCard ()
	{
		// Destroying the earlier popup first keeps at most one card popup tracked in popupmoney.
		GameUIInstance.InitInstance ();
		if (popupmoney != null) {
			Destroy (popupmoney);
		}
		popupmoney = Instantiate (GameUIInstance.GetPopUpCard ());
		popupmoney.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);

		Button btnNap = popupmoney.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().btn2.GetComponent<Button> ();
		// The listener hands over the popup itself, whose MoneyController supplies the serial, pin
		// and card type.
		btnNap.onClick.AddListener (delegate {
			SubmitInfoCard (popupmoney);
		});
	}

	void ShopIAP (ShopCellCompoment itemSelect)
	{
		// The cell's numeric Id becomes the product id. PurchaserIAP must sit on this same
		// GameObject.
		string productId = itemSelect.Id.ToString ();
		MPHelper.DebugLog ("Buy productID:" + productId);

		// IAP SHOP && GOOGLE BILLING
		gameObject.GetComponent<AssemblyCSharp.PurchaserIAP> ().BuyConsumable (productId);
	}

	public void SubmitInfoCard (GameObject popupmoney)
	{
		string serial = popupmoney.GetComponent<MoneyController> ().TxtSerial.text;
		string pin = popupmoney.GetComponent<MoneyController> ().TxtPin.text;
		int type = popupmoney.GetComponent<MoneyController> ().IdCard;
		// The pin is checked before the serial, so with both empty only the pin message shows. Any
		// non-empty text passes.
		if (pin.Length == 0) {
			GameUIInstance.InitInstance ();
			GameObject popup = Instantiate (GameUIInstance.GetNotificationOutGame ());
			popup.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().setNotificationText ("Mã thẻ không hợp lệ");
			popup.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);
			return;
		}
		if (serial.Length == 0) {
			GameUIInstance.InitInstance ();
			GameObject popup = Instantiate (GameUIInstance.GetNotificationOutGame ());
			popup.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().setNotificationText ("Số serial thẻ không hợp lệ");
			popup.GetComponent<CanvasManager> ().Dialog.GetComponent<DialogManager> ().showDialog (true);
			return;
		}

		// The loading overlay is shown and the request is sent without waiting for a reply.
		BaseGameController.topController.showProgressLoading ("Nạp thẻ");
		UDPConnection.getInstance ().sendRequest (GetAddMoney (serial, pin, type));
	}

	/// <summary>
	/// Key "0" holds the command number, the same key pasterDataResponse reads as the command id in
	/// replies.
	/// </summary>
	public static JSONObject GetAddMoney (string serial, string pin, int type)
	{
		JSONObject jsonData = new JSONObject (JSONObject.Type.OBJECT);
		jsonData.AddField ("0", 69);
		jsonData.AddField ("serial", serial);
		jsonData.AddField ("pin", pin);
		jsonData.AddField ("type", type);
		return jsonData;
	}

	public void CardSuccess () {
		if(popupmoney != null) {
			Destroy (popupmoney);
		}
		ShowCoin ();
		// PopupSeri is closed only if it is active.
		if (PopupSeri.activeSelf) {
			PopupSeri.GetComponent<DialogManager> ().showDialog (false);
		}
	}

	/// <summary>
	/// ContextMenu lets the coin animation be triggered from the Inspector.
	/// </summary>
	[ContextMenu ("Show Coin")]
	void ShowCoin () {
		BaseGameController.ShowCoin (Canvas, From, To, new Vector3(30.0f, 70.0f, 0.0f));
	}
		
	/// <summary>
	/// Types 1, 2 and 3 outline BtnCardViettel, BtnCardMobi and BtnCardViNa in that order and set
	/// the title. Any other value changes neither outlines nor title but still opens PopupSeri.
	/// </summary>
	public void SelectCard (int type)
	{
		if (type == 1) {
			BtnCardViettel.GetComponent<Outline> ().enabled = true;
			BtnCardMobi.GetComponent<Outline> ().enabled = false;
			BtnCardViNa.GetComponent<Outline> ().enabled = false;
			TxtTitle.text = "Nạp Thẻ Viettel";
		} else if (type == 2) {
			BtnCardViettel.GetComponent<Outline> ().enabled = false;
			BtnCardMobi.GetComponent<Outline> ().enabled = true;
			BtnCardViNa.GetComponent<Outline> ().enabled = false;
			TxtTitle.text = "Nạp Thẻ Mobiphone";
		}
		else if(type == 3) {
			BtnCardViettel.GetComponent<Outline> ().enabled = false;
			BtnCardMobi.GetComponent<Outline> ().enabled = false;
			BtnCardViNa.GetComponent<Outline> ().enabled = true;
			TxtTitle.text = "Nạp Thẻ Vinaphone";
		}
		PopupSeri.SetActive (true);
		PopupSeri.GetComponent<DialogManager> ().showDialog (true);
	}

	/// <summary>
	/// Clears the outlines and both inputs, so the next SelectCard starts empty.
	/// </summary>
	public void ClosePopupSeriAction () {
		BtnCardViettel.GetComponent<Outline> ().enabled = false;
		BtnCardMobi.GetComponent<Outline> ().enabled = false;
		BtnCardViNa.GetComponent<Outline> ().enabled = false;
		PopupSeri.GetComponent<DialogManager> ().showDialog (false);
		txtCard.text = string.Empty;
		txtSerial.text = string.Empty;
	}
}
