using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace Assets.Script.PopularGame.DataModel
{
	public class TopUserModel
	{
		public void PasterDataInGame(IDictionary response, int type) { }
	}
}
