using UnityEngine;

public static class GameUIInstance
{
	public static void InitInstance() { }
	public static GameObject GetPrefab(string path) { return default; }
	public static GameObject GetNotificationOutGame() { return default; }
	public static GameObject GetPopup() { return default; }
	public static GameObject GetPopupTop() { return default; }
	public static GameObject GetPopupSetting() { return default; }
	public static GameObject GetPopupFriends() { return default; }
	public static GameObject GetPopupEvent() { return default; }
	public static GameObject GetPopupDoiThuong() { return default; }
	public static GameObject GetPopupProfile() { return default; }
	public static GameObject GetPopupMoveMoney() { return default; }
	public static GameObject GetPopUpMoney() { return default; }
	public static GameObject GetPopUpCard() { return default; }
	public static GameObject GetPopupUserProfile() { return default; }
	public static GameObject GetPopupChangePassword() { return default; }
	public static GameObject GetCoinGroup() { return default; }
}
