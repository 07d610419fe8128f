/*
 * Opens the shop popup on chosen payment groups and checks its opening tab, how tabs show and hide
 * their panels, and the card, SMS and in-app flows down to the request, Android call or store call
 * each one makes. Open parses each group's JSON into a ShopModel and appends it to the static
 * BaseGameController.ListShop. It then fires TagMoney and runs one frame, so the popup is built
 * before it is returned.
 */
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

/// <summary>The shop and top-up.</summary>
public class ShopTests
{
	/// <summary>
	/// As the tabs chosen below show, group a=2 is card top-up, 1 is SMS and 3 is in-app. In each
	/// item, 7 is the id, d the name and 6 the price.
	/// </summary>
	const string Card = "{\"a\":2,\"l\":[{\"7\":1,\"d\":\"Thẻ 10K\",\"6\":10000,\"e\":100000,\"a\":10}]}";
	/// <summary>
	/// The SMS item's i holds one syntax per network, h and k, plus the number g they are sent to.
	/// </summary>
	const string Sms = "{\"a\":1,\"l\":[{\"7\":2,\"d\":\"SMS 15K\",\"6\":15000,\"e\":120000,\"i\":{\"h\":\"NAP V an\",\"k\":\"NAP an\",\"g\":8785}}]}";
	const string Iap = "{\"a\":3,\"l\":[{\"7\":3,\"d\":\"Gói 1\",\"6\":22000,\"e\":200000}]}";

	/// <summary>The shop opened on these payment groups (reply 51's "j" entries).</summary>
	static ShopController Open(BaseGameController host, params string[] groups)
	{
		foreach (string group in groups)
		{
			ShopModel shop = new ShopModel();
			shop.PasterDataInGame((IDictionary)MiniJSON.Json.Deserialize(group));
			BaseGameController.ListShop.Add(shop);
		}
		host.OutGameAction((int)GameTagAction.TagMoney);
		StandIn.Frame();
		return Play.Popup("PopUpMoney").GetComponent<ShopController>();
	}

	/// <summary>
	/// For a wrong path Find returns null, and the gameObject access then throws.
	/// </summary>
	static GameObject Child(GameObject popup, string path) { return popup.transform.Find(path).gameObject; }

	[Fact]
	public void TheOpeningTabFollowsCardIapSmsAndHidesAbsentTypes()
	{
		ShopController shop = Open(Play.Host(), Sms, Card);
		GameObject popup = shop.gameObject;
		// The opening tab prefers card, then in-app, then SMS: card wins here, in-app wins when
		// there is no card, and SMS opens only when it is alone.
		Assert.True(shop.Card.isOn);
		Assert.False(shop.SMS.isOn);
		Assert.False(shop.IAP.gameObject.activeSelf);
		// A selected tab hides its Background child, while an unselected one shows it.
		Assert.False(Child(popup, "Dialog/Tabs/Card/Background").activeSelf);
		Assert.True(Child(popup, "Dialog/Tabs/SMS/Background").activeSelf);
		Assert.True(Child(popup, "Dialog/Thecao").activeSelf);
		ItemMenhGia item = Child(popup, "Dialog/Thecao/MenhGiaGroup/List").GetComponentInChildren<ItemMenhGia>();
		// The card shows price 10,000 and gold 110,000, which matches e=100,000 plus a=10 percent.
		Assert.Equal("10,000 VNĐ|110,000 Gold", item.the.text + "|" + item.menhGia.text);
		StandIn.Click(Child(popup, "Dialog/Thecao/BtnMenhGia"));
		Assert.False(Child(popup, "Dialog/Thecao/MenhGiaGroup").activeSelf);
		StandIn.Click(shop.SMS.gameObject);
		Assert.Equal(new[] { false, true, false, true }, new[] { "Tabs/SMS/Background", "Tabs/Card/Background", "Thecao", "ChuY" }.Select(p => Child(popup, "Dialog/" + p).activeSelf));
		StandIn.Click(shop.Card.gameObject);
		Assert.True(Child(popup, "Dialog/Thecao").activeSelf && !shop.SMS.isOn);
		shop = Open(Play.Host(), Sms, Iap);
		Assert.True(shop.IAP.isOn);
		Assert.False(shop.Card.gameObject.activeSelf);
		Assert.False(Child(shop.gameObject, "Dialog/Thecao").activeSelf);
		Assert.Equal("Gói 1", Child(shop.gameObject, "Dialog/List").GetComponentInChildren<ShopCellCompoment>().txtName.text);
		shop = Open(Play.Host(), Sms);
		Assert.True(shop.SMS.isOn);
		Assert.True(Child(shop.gameObject, "Dialog/ChuY").activeSelf);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void TheCardFlowRefusesAnEmptyPinOrSerialElseSends69WhoseReplyClosesIt()
	{
		BaseGameController host = Play.Host();
		ShopController shop = Open(host, Card);
		StandIn.Click(Child(shop.gameObject, "Dialog/Thecao/MenhGiaGroup/List").GetComponentInChildren<ItemMenhGia>().gameObject);
		MoneyController card = Play.Popup("PopUpCard").GetComponent<MoneyController>();
		StandIn.Click(card.transform.Find("Dialog/Vina").gameObject);
		GameObject nap = card.GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().btn2;
		// A serial alone gets the pin refused, and a pin alone gets the serial refused; both must
		// be non-empty before request 69 goes out.
		card.TxtSerial.text = "S1";
		StandIn.Click(nap);
		Assert.True(Play.Said("Mã thẻ không hợp lệ"));
		card.TxtSerial.text = "";
		card.TxtPin.text = "P1";
		StandIn.Click(nap);
		Assert.True(Play.Said("Số serial thẻ không hợp lệ"));
		card.TxtSerial.text = "S1";
		StandIn.Click(nap);
		Assert.True(Play.Until(() => Play.Sent(69).Length == 1));
		IDictionary sent = Play.Sent(69)[0];
		// Vina sends card type 3; Mobi sends 2 in the last test.
		Assert.Equal("S1|P1|3", sent["serial"] + "|" + sent["pin"] + "|" + sent["type"]);
		Play.Reply("{\"0\":69,\"9\":1,\"30\":201000,\"2\":\"Nạp thẻ thành công\"}");
		Assert.True(Play.Until(() => Play.Said("Nạp thẻ thành công") && Play.Popup("PopUpCard") == null));
		// Reply 69's key 30 sets the money to 201,000, and one coin animation plays.
		Assert.Equal("201,000", Play.Money);
		Assert.Single(StandIn.FindAll<CoinAnim>());
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void AnSmsItemAsksTheNetworkAndSendsItsSyntax()
	{
		ShopController shop = Open(Play.Host(), Sms);
		GameObject cell = Child(shop.gameObject, "Dialog/List").GetComponentInChildren<ShopCellCompoment>().gameObject;
		foreach (string network in new[] { "Viettel", "MobiPhone" })
		{
			StandIn.Click(cell);
			StandIn.Click(Play.Popup("PopUpChonMang").transform.Find("Dialog/" + network).gameObject);
			// Each network goes through its own dialog, which is closed and given half a second
			// before the next click.
			Play.Popup("PopUpChonMang").GetComponent<CanvasManager>().Dialog.GetComponent<DialogManager>().CloseAction();
			StandIn.Run(0.5f);
		}
		// Viettel sends syntax h and MobiPhone syntax k, both to number g.
		Assert.Equal(new[] { "instance.sendSMS(8785,NAP V an)", "instance.sendSMS(8785,NAP an)" }, StandIn.AndroidCalls.Where(c => c.Contains("sendSMS")));
	}

	[Fact]
	public void AnIapItemIsRefusedByTheUnpaidStoreAndThePlayerIsTold()
	{
		// Store.Asked is shared, so it is cleared under its lock before this test counts the
		// product ids asked for.
		lock (Store.Asked) Store.Asked.Clear();
		ShopController shop = Open(Play.Host(), Iap);
		StandIn.Click(Child(shop.gameObject, "Dialog/List").GetComponentInChildren<ShopCellCompoment>().gameObject);
		// The store is asked for item id 3, refuses, and a failure message is shown.
		Assert.Equal(new[] { "3" }, Store.Asked);
		Assert.True(Play.Said("Giao dịch không thành công."));
	}

	[Fact]
	public void ANetworkPressOutlinesItsSerialPopupSendsItsCardAndClosingClearsIt()
	{
		ShopController shop = Open(Play.Host(), Card);
		GameObject popup = shop.gameObject;
		StandIn.Click(Child(popup, "Dialog/Thecao/Mobi"));
		Assert.Equal("Nạp Thẻ Mobiphone", Child(popup, "Dialog/PopupSeri/Title").GetComponent<Text>().text);
		Assert.Equal(new[] { false, true, false }, new[] { "Viettel", "Mobi", "Vina" }.Select(b => Child(popup, "Dialog/Thecao/" + b).GetComponent<Outline>().enabled));
		Assert.True(Child(popup, "Dialog/PopupSeri").activeSelf);
		Child(popup, "Dialog/PopupSeri/Card").GetComponent<InputField>().text = "P1";
		Child(popup, "Dialog/PopupSeri/Serial").GetComponent<InputField>().text = "S1";
		StandIn.Click(Child(popup, "Dialog/PopupSeri/BtnNap"));
		Assert.True(Play.Until(() => Play.Sent(69).Length == 1));
		Assert.Equal("S1|P1|2", Play.Sent(69)[0]["serial"] + "|" + Play.Sent(69)[0]["pin"] + "|" + Play.Sent(69)[0]["type"]);
		StandIn.Click(Child(popup, "Dialog/PopupSeri/BtnClose"));
		Assert.False(Child(popup, "Dialog/PopupSeri").activeSelf);
		Assert.False(Child(popup, "Dialog/Thecao/Mobi").GetComponent<Outline>().enabled);
		// Closing hides the serial popup, removes the outline and empties the serial field.
		Assert.Equal("", Child(popup, "Dialog/PopupSeri/Serial").GetComponent<InputField>().text);
		Assert.Empty(Play.Errors());
	}
}
