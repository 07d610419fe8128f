/*
 * Fills an inbox message from a reply dictionary; id, sender, avatar, text and date are required
 * and read unconditionally.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class MsgModel {
    [SerializeField]
    public int Id;
    [SerializeField]
    public string Sender;
    [SerializeField]
    public string Avatar;
    [SerializeField]
    public string Msg;
    [SerializeField]
    public string Date;
    [SerializeField]
    public bool Read;

    public void PasterDataInGame(IDictionary response)
    {
        Id = int.Parse(response["7"].ToString());
        Sender = response["b"].ToString();
        Avatar = response["c"].ToString();
        Msg = response["h"].ToString();
        Date = response["d"].ToString();
        if (response["a"]!=null)
        {
            // Read is true only when "a" parses to 1. Values such as 0 or 2 give false, and a null
            // entry keeps the prior value.
            Read = (short.Parse(response["a"].ToString()) == 1) ? true : false;
        }
    }
}
