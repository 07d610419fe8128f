using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using Assets.Script.PopularGame.DataModel;

public class TopCellComponent : MonoBehaviour
{
	public int Id;
	public void setDataTopUser(TopUserModel user) { }
}
