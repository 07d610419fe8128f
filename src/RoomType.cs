using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public enum RoomType
{
	TypeTapSu = 0,
	TypeDaiGia = 1,
	TypeVip = 2,
}
