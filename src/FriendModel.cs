/*
 * Fills a friend's fields from one reply dictionary. Five keys are parsed unconditionally, so if
 * any of them is absent the method throws.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class FriendModel {
    [SerializeField]
    public int Id;
    [SerializeField]
    public string UserName;
    [SerializeField]
    public long Money;
    [SerializeField]
    public int Level;
    [SerializeField]
    public string Avatar;
    [SerializeField]
    public int Online;
    public void PasterDataInGame(IDictionary response)
    {
        Id = int.Parse(response["7"].ToString());
        Level = int.Parse(response["b"].ToString());
        Money = long.Parse(response["5"].ToString());
        Avatar = response["c"].ToString();
        UserName = response["4"].ToString();
        // Online is optional: when "a" is null the field keeps its previous value, which is 0 on a
        // new instance.
        if (response["a"]!=null)
        {
            Online = int.Parse(response["a"].ToString());
        }
    }
}
