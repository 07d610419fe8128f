/*
 * Drives the profile popup and the dialogs reached from it, plus the top, friends, messages,
 * cash-out and event flows, through the test host. Each test queues canned replies by request code
 * with Play.Answer, opens a screen through OutGameAction or a button path, then checks widgets and
 * the requests Play.Sent recorded. Play.Reply injects server messages that no request asked for.
 * Open waits until reply 67 has filled the name, so Model, Field and Press can read loaded state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The profile, and the popups that routed replies reach.</summary>
public class ProfileTests
{
	/// <summary>
	/// Reply 67 as the profile reads it: key 4 becomes the name, 3 the uid, 5 the money and i the
	/// VIP points. a, b, c, d and g fill the security tab and come back under the same keys in
	/// request 68, and g=1 selects the Nu toggle.
	/// </summary>
	const string Profile = "{\"0\":67,\"9\":1,\"3\":42,\"4\":\"an\",\"5\":1000,\"i\":\"150\",\"a\":\"An\",\"b\":\"an@mail.vn\",\"c\":\"0912345678\",\"d\":\"123\",\"g\":1}";

	/// <summary>
	/// The answer is registered before TagMyProfile fires, so the request sent on opening receives
	/// it. The wait on the name is what guarantees the model is loaded before callers read it.
	/// </summary>
	static ProfileControll Open(BaseGameController host)
	{
		Play.Answer(67, Profile);
		host.OutGameAction((int)GameTagAction.TagMyProfile);
		ProfileControll profile = Play.Dialog<ProfileControll>("PopupProfile");
		Assert.True(Play.Until(() => profile.GetComponentInChildren<ProfileCompoment>().txtName.text == "an"));
		return profile;
	}

	/// <summary>
	/// Reads the controller's profileModel member by name through Play.Get, and the cast throws if
	/// it holds another type.
	/// </summary>
	static ProfileModel Model(ProfileControll profile) { return (ProfileModel)Play.Get(profile, "profileModel"); }

	static T Field<T>(ProfileControll profile, string name) { return (T)Play.Get(profile, name); }

	/// <summary>
	/// For a wrong path Find returns null and the gameObject access throws, failing at that step.
	/// </summary>
	static void Press(ProfileControll profile, string path) { StandIn.Click(profile.transform.Find(path).gameObject); }

	[Fact]
	public void OpeningLoadsTheProfileAndTheSecurityTabMasksThePhone()
	{
		BaseGameController host = Play.Host();
		ProfileControll profile = Open(host);
		ProfileCompoment view = profile.GetComponentInChildren<ProfileCompoment>();
		Assert.Equal(new[] { "an", "42", "1,000", "150" }, new[] { view.txtName.text, view.txtUid.text, view.txtMoney.text, view.txtVipPoint.text });
		Assert.Equal("42", Play.Sent(67)[0]["3"].ToString());
		Press(profile, "Button Bao Mat");
		GameObject check = Field<GameObject>(profile, "BtnMobileCheck");
		// The phone is masked down to its last three digits: 0912345678 has ten characters, so
		// seven asterisks come before 678.
		Assert.Equal("*******678", check.GetComponentInChildren<Text>().text);
		Assert.Equal("an@mail.vn", Field<InputField>(profile, "Email").text);
		Assert.True(Field<Toggle>(profile, "Nu").isOn);
		// Re-answering 67 and pressing the info tab reloads the model, and going back to the
		// security tab re-renders the mask from the new number, giving *******222.
		Play.Answer(67, Profile.Replace("0912345678", "0911111222"));
		Press(profile, "Button Thong Tin");
		Assert.True(Play.Until(() => Model(profile).PhoneNumber == "0911111222"));
		Press(profile, "Button Bao Mat");
		Assert.Equal("*******222", check.GetComponentInChildren<Text>().text);
		// With an empty phone the security tab hides the check button instead of showing a mask.
		Play.Answer(67, Profile.Replace("0912345678", ""));
		Press(profile, "Button Thong Tin");
		Assert.True(Play.Until(() => Model(profile).PhoneNumber == ""));
		Press(profile, "Button Bao Mat");
		Assert.False(check.activeSelf);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void ChangePasswordRefusesEachBadEntryElseSends68AndItsReplyCloses()
	{
		BaseGameController host = Play.Host();
		ProfileControll profile = Open(host);
		Press(profile, "Button Bao Mat");
		Press(profile, "BaoMat/BtnChangePassword");
		ChangePassController form = Play.Dialog<ChangePassController>("PopupChangePassword");
		// Fills the three password fields and presses btn2, so each call is one full submit
		// attempt.
		void Submit(string old, string pass, string again)
		{
			form.TxtPassOld.text = old;
			form.TxtPassNew.text = pass;
			form.TxtRePass.text = again;
			StandIn.Click(form.GetComponent<DialogManager>().btn2);
		}
		// The checks run in order (old password, new password, match), and each refusal stops
		// before the next: an empty old password shows only its own message even though the new
		// one is empty too.
		Submit("", "", "x");
		Assert.True(Play.Said("Mật khẩu cũ không được để trống"));
		Assert.False(Play.Said("Mật khẩu không được để trống"));
		Submit("old", "", "x");
		Assert.True(Play.Said("Mật khẩu không được để trống"));
		Assert.False(Play.Said("Mật khẩu không giống nhau"));
		Submit("old", "new", "x");
		Assert.True(Play.Said("Mật khẩu không giống nhau"));
		Play.Answer(68, "{\"0\":68,\"9\":1,\"2\":\"Đã đổi mật khẩu\"}");
		Submit("old", "new", "new");
		Assert.True(Play.Until(() => Play.Said("Đã đổi mật khẩu") && Play.Popup("PopupChangePassword") == null));
		// Exactly one request 68 went out, with the old password under e and the new under f, so
		// none of the refused attempts reached the server.
		Assert.Equal(new[] { "old:new" }, Play.Sent(68).Select(r => r["e"] + ":" + r["f"]));
	}

	[Fact]
	public void UpdateInfoRefusesEachOverLongFieldElseSends68AndTheOldPhoneMustMatch()
	{
		BaseGameController host = Play.Host();
		ProfileControll profile = Open(host);
		Press(profile, "Button Bao Mat");
		// Each field gets one character more than its limit (51 for Email) and is then restored,
		// so in each round only one field is too long.
		foreach (var (name, max, msg) in new[] { ("Email", 50, "Email phải dưới 50 ký tự."), ("FullName", 100, "Tên đầy đủ phải dưới 100 ký tự"),
			("CMND", 20, "CMTND phải dưới 20 ký tự"), ("Phone", 15, "Số điện thoại  phải dưới 15 ký tự") })
		{
			InputField field = Field<InputField>(profile, name);
			string kept = field.text;
			field.text = new string('1', max + 1);
			Press(profile, "BaoMat/BtnUpdate");
			Assert.True(Play.Said(msg));
			field.text = kept;
		}
		// Pressing Nam then Nu leaves the gender on Nu, which is sent as g=1.
		Press(profile, "BaoMat/Nam");
		Press(profile, "BaoMat/Nu");
		Press(profile, "BaoMat/BtnUpdate");
		Assert.True(Play.Until(() => Play.Sent(68).Length == 1));
		System.Collections.IDictionary sent = Play.Sent(68)[0];
		// Unchanged fields go back under the reply's own keys a, b, c, d and g, read here in that
		// order.
		Assert.Equal("An|an@mail.vn|0912345678|123|1", string.Join("|", "abcdg".Select(k => sent[k.ToString()])));
		Press(profile, "BtnMobileCheck");
		Field<InputField>(profile, "txtNewPhone").text = "0987654321";
		// The old phone must equal the loaded number; a wrong one is refused with a message and
		// changes nothing.
		Field<InputField>(profile, "txtOldPhone").text = "0900000000";
		Press(profile, "PopupCheckMobile/BtnCheck");
		Assert.True(Play.Said("Số điện thoại cũ không đúng."));
		Field<InputField>(profile, "txtOldPhone").text = "0912345678";
		// With the right old phone, the new number is copied into Phone and both the check button
		// and its popup are hidden.
		Press(profile, "PopupCheckMobile/BtnCheck");
		Assert.Equal("0987654321", Field<InputField>(profile, "Phone").text);
		Assert.False(Field<GameObject>(profile, "BtnMobileCheck").activeSelf);
		Assert.False(Field<GameObject>(profile, "popupCheckMobilePhone").activeSelf);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void TheVipPointPopupShowsThePointsItsRewardsAndAnExchange()
	{
		BaseGameController host = Play.Host();
		ProfileControll profile = Open(host);
		Play.Answer(28, "{\"0\":28,\"9\":1,\"l\":[{\"id\":5,\"a\":\"Thẻ 10K\",\"c\":100}]}");
		Play.Answer(29, "{\"0\":29,\"9\":1,\"2\":\"Đổi thành công\",\"5\":2000}");
		Press(profile, "ThongTin/BtnVipPoint");
		CashOutController cashOut = Play.Dialog<CashOutController>("PopupDoiVipPoint");
		Assert.Equal("150", cashOut.txtVipPoint.text);
		Assert.True(Play.Until(() => cashOut.ListCashOutUI.transform.childCount == 1));
		// The reward list request carries a=1.
		Assert.Equal("1", Play.Sent(28)[0]["a"].ToString());
		GameObject row = cashOut.ListCashOutUI.transform.GetChild(0).gameObject;
		// Each row reads name, dash and cost, with thousands separators: 100 stays 100, while
		// 60000 in the next test becomes 60,000.
		Assert.Equal("Thẻ 10K - 100", row.GetComponentInChildren<Text>().text);
		StandIn.Click(row);
		Assert.True(Play.Until(() => Play.Said("Đổi thành công")));
		// This row carries its id under id, yet the exchange still sends 5 under key 7. Reply 29's
		// key 5 then sets the money to 2,000.
		Assert.Equal("5", Play.Sent(29)[0]["7"].ToString());
		Assert.Equal("2,000", Play.Money);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void TheCashOutPopupListsRewardsExchangesOneAndShowsOtherResults()
	{
		BaseGameController host = Play.Host();
		Play.Answer(28, "{\"0\":28,\"9\":1,\"l\":[{\"7\":4,\"a\":\"Thẻ 50K\",\"c\":60000}]}");
		Play.Answer(29, "{\"0\":29,\"9\":1,\"2\":\"Đổi thưởng thành công\",\"5\":400}");
		host.OutGameAction((int)GameTagAction.TagCashOut);
		CashOutController cashOut = Play.Dialog<CashOutController>("PopupDoiThuong");
		Assert.True(Play.Until(() => cashOut.ListCashOutUI.transform.childCount == 1));
		GameObject row = cashOut.ListCashOutUI.transform.GetChild(0).gameObject;
		Assert.Equal("Thẻ 50K - 60,000", row.GetComponentInChildren<Text>().text);
		StandIn.Click(row);
		Assert.True(Play.Until(() => Play.Said("Đổi thưởng thành công")));
		Assert.Equal("4", Play.Sent(29)[0]["7"].ToString());
		Assert.Equal("400", Play.Money);
		// Reply 64 arrives without a request and still reaches a message popup.
		Play.Reply("{\"0\":64,\"9\":1,\"2\":\"Mã OTP đã gửi\"}");
		Assert.True(Play.Until(() => Play.Said("Mã OTP đã gửi")));
	}

	[Fact]
	public void TheTopListsItsPlayersAndARowOpensTheirProfile()
	{
		BaseGameController host = Play.Host();
		Play.Answer(52, "{\"0\":52,\"9\":1,\"l\":[{\"3\":7,\"4\":\"binh\",\"5\":900},{\"3\":8,\"4\":\"chi\",\"5\":800}]}");
		Play.Answer(67, "{\"0\":67,\"9\":1,\"3\":8,\"4\":\"chi\",\"5\":800}");
		host.OutGameAction((int)GameTagAction.TagTop);
		TopController top = Play.Dialog<TopController>("PopupTop");
		Assert.True(Play.Until(() => top.ListTopUI.transform.childCount == 2));
		// The second row is uid 8, so the profile request sends 8 under key 3.
		StandIn.Click(top.ListTopUI.transform.GetChild(1).gameObject);
		Assert.True(Play.Until(() => Play.Popup("PopupUserProfile") != null));
		Assert.Equal("8", Play.Sent(67)[0]["3"].ToString());
		Assert.Equal("chi", Play.Dialog<ProfileCompoment>("PopupUserProfile").txtName.text);
	}

	[Fact]
	public void FriendsAndMessagesListAndReadingAMessageLowersTheUnreadCount()
	{
		BaseGameController host = Play.Host();
		GameObject header = Play.Obj("Header");
		header.tag = "HeaderOutGame";
		// The header is tagged HeaderOutGame and given a HeaderOutGameController wired to the
		// badge and count text, which is where the unread count is checked below.
		HeaderOutGameController badge = Play.Add<HeaderOutGameController>(header, "badgeUnread", Play.Obj("Badge", header), "txtUnread", Play.Add<Text>(Play.Obj("Count", header)));
		BaseGameController.myPlayer.UnreadMsg = 1;
		Play.Answer(53, "{\"0\":53,\"9\":1,\"l\":[{\"7\":7,\"4\":\"binh\",\"5\":900,\"b\":3,\"c\":\"a7\"}]}");
		host.OutGameAction((int)GameTagAction.TagFriends);
		FriendsController friends = Play.Dialog<FriendsController>("PopupFriends");
		Assert.True(Play.Until(() => friends.ListUI.transform.childCount == 1));
		Assert.Equal("binh", friends.ListUI.GetComponentInChildren<Text>().text);
		Play.Reply("{\"0\":55,\"9\":1,\"2\":\"Đã kết bạn\"}");
		Assert.True(Play.Until(() => Play.Said("Đã kết bạn")));
		friends.GetComponent<DialogManager>().CloseAction();
		Play.Answer(54, "{\"0\":54,\"9\":1,\"l\":[{\"7\":3,\"b\":\"binh\",\"c\":\"a7\",\"h\":\"Chào\",\"d\":\"01/01\",\"a\":0}]}");
		host.OutGameAction((int)GameTagAction.TagMessages);
		Assert.True(Play.Until(() => StandIn.FindAll<MsgComponet>().Count == 1));
		MsgComponet msg = StandIn.FindAll<MsgComponet>()[0];
		Assert.Equal("Chào", ((Text)Play.Get(msg, "Msg")).text);
		StandIn.Click(msg.gameObject);
		// Two clicks on the same unread message send request 75 twice, but the count goes from 1
		// to 0 and stays at 0.
		StandIn.Click(msg.gameObject);
		Assert.True(Play.Until(() => Play.Sent(75).Length == 2));
		Assert.Equal("3", Play.Sent(75)[0]["7"].ToString());
		Assert.Equal(0, BaseGameController.myPlayer.UnreadMsg);
		Assert.Equal("0", badge.txtUnread.text);
		Assert.False(((GameObject)Play.Get(msg, "imgNew")).activeSelf);
		Assert.Empty(Play.Errors());
	}

	[Fact]
	public void EventRepliesShowTheirMessageAndTheWheelsBalance()
	{
		BaseGameController host = Play.Host();
		host.OutGameAction((int)GameTagAction.TagEvent);
		Play.Reply("{\"0\":73,\"9\":1,\"2\":\"Cảm ơn bạn\"}");
		Play.Reply("{\"0\":74,\"9\":1,\"2\":\"Bạn quay được 500\",\"5\":1500}");
		Assert.True(Play.Until(() => Play.Said("Cảm ơn bạn") && Play.Said("Bạn quay được 500")));
		// Reply 74's key 5, 1500, becomes the money, shown as 1,500.
		Assert.Equal("1,500", Play.Money);
	}
}
