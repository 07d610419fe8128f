/*
 * Caches popup and widget prefabs by Resources path, so a prefab that is found is loaded through
 * Resources.Load once and then reused. InitInstance preloads the fixed path list. Every getter
 * goes through GetPrefab, so a path asked for before preloading is loaded on demand and kept. The
 * cache is static and shared by all callers.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The popups and widgets the game instantiates, loaded once from Resources and kept.
/// </summary>
public static class GameUIInstance
{
	static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
	static readonly string[] paths = {
		"Popups/Popup", "Popups/NotificationOutGame", "Popups/PopUpCard", "Popups/PopUpMoney", "Popups/PopupTop",
		"Popups/PopupSetting", "Popups/PopupFriends", "Popups/PopupEvent", "Popups/PopupDoiThuong", "Popups/PopupProfile",
		"Popups/PopupMoveMoney", "Popups/PopupChangePassword", "Popups/PopupUserProfile", "prefab/CoinGroup"
	};

	public static void InitInstance()
	{
		// Once any path is cached, even one that a getter loaded first, preloading is skipped
		// entirely and the remaining paths stay lazy.
		if (prefabs.Count > 0)
		{
			return;
		}
		foreach (string path in paths)
		{
			GetPrefab(path);
		}
	}

	public static GameObject GetPrefab(string path)
	{
		GameObject prefab;
		// A null entry (the resource was missing, or the prefab has been destroyed under Unity's
		// null check) is retried, so a path only sticks once it is found.
		if (!prefabs.TryGetValue(path, out prefab) || prefab == null)
		{
			prefab = Resources.Load<GameObject>(path);
			prefabs[path] = prefab;
		}
		return prefab;
	}

	public static GameObject GetNotificationOutGame() { return GetPrefab("Popups/NotificationOutGame"); }
	public static GameObject GetPopup() { return GetPrefab("Popups/Popup"); }
	public static GameObject GetPopupTop() { return GetPrefab("Popups/PopupTop"); }
	public static GameObject GetPopupSetting() { return GetPrefab("Popups/PopupSetting"); }
	public static GameObject GetPopupFriends() { return GetPrefab("Popups/PopupFriends"); }
	public static GameObject GetPopupEvent() { return GetPrefab("Popups/PopupEvent"); }
	public static GameObject GetPopupDoiThuong() { return GetPrefab("Popups/PopupDoiThuong"); }
	public static GameObject GetPopupProfile() { return GetPrefab("Popups/PopupProfile"); }
	public static GameObject GetPopupMoveMoney() { return GetPrefab("Popups/PopupMoveMoney"); }
	public static GameObject GetPopUpMoney() { return GetPrefab("Popups/PopUpMoney"); }
	public static GameObject GetPopUpCard() { return GetPrefab("Popups/PopUpCard"); }
	public static GameObject GetPopupUserProfile() { return GetPrefab("Popups/PopupUserProfile"); }
	public static GameObject GetPopupChangePassword() { return GetPrefab("Popups/PopupChangePassword"); }
	public static GameObject GetCoinGroup() { return GetPrefab("prefab/CoinGroup"); }
}
