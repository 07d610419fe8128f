using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class ProfileModel
{
	public int Uid;
	public string PhoneNumber;
	public string EmailAdress;
	public string IdCard;
	public string FullName;
	public int Sex;
	public void PasterDataInGame(IDictionary response) { }
}
