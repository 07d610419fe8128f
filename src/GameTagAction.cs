
/// <summary>
/// Fourteen consecutive action codes from 0 to 13, with no value shared or skipped.
/// </summary>
public enum GameTagAction
{
	TagTop = 0,
	TagSetting = 1,
	TagNotification = 2,
	TagMoney = 3,
	TagMessages = 4,
	TagFriends = 5,
	TagEvent = 6,
	TagFacebookFanpage = 7,
	TagFreeChip = 8,
	TagCashOut = 9,
	TagMyProfile = 10,
	TagMoveMoney = 11,
	TagHelp = 12,
	TagMiniGame = 13,
}
