/*
 * Tests the money transfer popup opened from a host through OutGameAction. A transfer takes two
 * requests under 20: a check that fills the confirmation texts and shows the one-time code, then a
 * confirm of the typed code whose reply decides the outcome. The second test drives the history,
 * transfer and agency tabs with replies 21 and 22. Each Play.Answer is queued before the click
 * whose request it answers.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The money transfer.</summary>
public class TransferTests
{
	static MoveMoneyController Open(BaseGameController host)
	{
		host.OutGameAction((int)GameTagAction.TagMoveMoney);
		return Play.Dialog<MoveMoneyController>("PopupMoveMoney");
	}

	/// <summary>
	/// Reads a field of the controller by name through Play.Get and casts it to T.
	/// </summary>
	static T Field<T>(MoveMoneyController transfer, string name) { return (T)Play.Get(transfer, name); }

	[Fact]
	public void ATransferIsCheckedThenConfirmedByItsOtpAndUpdatesTheBalance()
	{
		MoveMoneyController transfer = Open(Play.Host());
		StandIn.Click(StandIn.Find("BtnVerify"));
		// The phone is checked first; receiver and amount are checked only after it is filled.
		Assert.True(Play.Said("Số điện thoại không được để trống."));
		transfer.MobileNumber.text = "0912345678";
		transfer.NguoiNhan.text = "binh";
		StandIn.Click(StandIn.Find("BtnVerify"));
		Assert.True(Play.Said("Người nhận và số tiền chuyển không được để trống."));
		// The check reply's 20000001 shows grouped as 20,000,001, and its A17 appears in IdOTP1.
		Play.Answer(20, "{\"0\":20,\"9\":1,\"s\":1,\"6\":20000001,\"5\":30000000,\"f\":10,\"o\":\"A17\"}");
		transfer.SoTienChuyen.text = "20000001";
		StandIn.Click(StandIn.Find("BtnVerify"));
		Assert.True(Play.Until(() => Field<Text>(transfer, "IdOTP1").text == "A17"));
		Assert.Equal("SetTrigger(Toggle)", Field<GameObject>(transfer, "OTP").GetComponent<Animator>().Calls[0]);
		Assert.Equal("binh|20,000,001|10|30,000,000", string.Join("|", new[] { "NguoiNhanTien", "SoTienDaChuyen", "PhiGD", "SoDuHienTai" }.Select(f => Field<Text>(transfer, f).text)));
		StandIn.Click(StandIn.Find("BtnComplete"));
		// An empty code shows ImgFalse without sending anything, which is why the typed 1111 is
		// the second message sent under 20.
		Assert.True(Field<GameObject>(transfer, "ImgFalse").activeSelf);
		// A typed code goes to the server, whose reply decides.
		Play.Answer(20, "{\"0\":20,\"9\":0,\"s\":2,\"2\":\"Sai mã OTP\"}");
		transfer.IdOTP2.text = "1111";
		StandIn.Click(StandIn.Find("BtnComplete"));
		Assert.True(Play.Until(() => Play.Said("Sai mã OTP")) && BaseGameController.myPlayer.Money == 1000);
		Assert.Equal("1111", Play.Sent(20)[1]["o"]);
		// Back hides ImgFalse and clears both the phone and the code.
		StandIn.Click(StandIn.Find("BtnBack"));
		Assert.False(Field<GameObject>(transfer, "ImgFalse").activeSelf);
		Assert.Equal("", transfer.MobileNumber.text + transfer.IdOTP2.text);
		Play.Answer(20, "{\"0\":20,\"9\":1,\"s\":2,\"5\":490,\"2\":\"Chuyển thành công\"}");
		transfer.IdOTP2.text = "4321";
		StandIn.Click(StandIn.Find("BtnComplete"));
		Assert.True(Play.Until(() => Play.Said("Chuyển thành công") && Play.Money == "490"));
		System.Collections.IDictionary step2 = Play.Sent(20)[2];
		// The confirm carries step 2, the code, the receiver and the amount, which is the same
		// amount as in the first check.
		Assert.Equal("2|4321|binh|20000001|20000001", step2["s"] + "|" + step2["o"] + "|" + step2["d"] + "|" + step2["6"] + "|" + Play.Sent(20)[0]["6"]);
		Assert.False(Field<GameObject>(transfer, "ImgFalse").activeSelf);
		Assert.Equal(3, Field<GameObject>(transfer, "Info").GetComponent<Animator>().Calls.Count);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void TheAgenciesAndHistoryTabsLoadTheirRowsAndAnAgencyFillsTheReceiverOrIsCalled()
	{
		MoveMoneyController transfer = Open(Play.Host());
		Play.Answer(22, "{\"0\":22,\"9\":1,\"l\":[{\"t\":\"01/01 10:00\",\"4\":\"binh\",\"6\":-500,\"n\":\"quà\"}]}");
		// The history reply is queued before its tab is clicked, and its one row fills all four
		// texts.
		StandIn.Click(StandIn.Find("Lich Su Giao Dich"));
		Assert.True(Play.Until(() => StandIn.FindAll<HisMoneyCellComponent>().Count == 1));
		HisMoneyCellComponent his = StandIn.FindAll<HisMoneyCellComponent>()[0];
		Assert.Equal("01/01 10:00|binh|-500|quà", his.txtTime.text + "|" + his.txtName.text + "|" + his.txtMoney.text + "|" + his.txtNote.text);
		StandIn.Click(StandIn.Find("Chuyen Gem"));
		// The transfer tab sets IdTab to 1 and hides the history.
		Assert.True(Field<GameObject>(transfer, "ChuyenGem").activeSelf && !Field<GameObject>(transfer, "LichSu").activeSelf && transfer.IdTab == 1);
		Play.Answer(21, "{\"0\":21,\"9\":1,\"l\":[{\"4\":\"daily1\",\"m\":\"0988000111\"}]}");
		StandIn.Click(StandIn.Find("Dai Ly"));
		Assert.True(Play.Until(() => StandIn.FindAll<AgencyCellComponent>().Count == 1) && transfer.IdTab == 2);
		AgencyCellComponent agency = StandIn.FindAll<AgencyCellComponent>()[0];
		// Calling opens a tel URL with the agency's number. Choosing it as receiver fills the name
		// and returns to the transfer tab.
		StandIn.Click(agency.btnCallPhone.gameObject);
		StandIn.Click(agency.btnChuyenGem.gameObject);
		Assert.True(Play.Until(() => transfer.NguoiNhan.text == "daily1"));
		Assert.Equal(new[] { "tel://0988000111" }, StandIn.OpenedUrls);
		Assert.True(Field<GameObject>(transfer, "ChuyenGem").activeSelf);
		Assert.False(Field<GameObject>(transfer, "DaiLy").activeSelf);
		Assert.Empty(Play.Errors());
	}
}
