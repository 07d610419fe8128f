/*
 * Holds one card-draw update. uid, card and cardRemain are required, while the two flags and phom
 * are set only when their keys are non-null.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
[System.Serializable]
public class PhomBocBaiModel
{
    public int uid;
    public string card = string.Empty;
    public int cardRemain;
    public bool isU = false;
    public bool isHabai = false;
    public string phom = string.Empty;
    //Server
    public void PasterDataModel(IDictionary response)
    {
        uid = int.Parse(response["3"].ToString());
        card = response["a"].ToString();
        cardRemain = Int16.Parse(response["b"].ToString());
        if (response["c"] != null)
        {
            // Only the value 1 sets a flag to true; any other number gives false, and an absent
            // key keeps the previous flag.
            isU = (Int16.Parse(response["c"].ToString()) == 1) ? true : false;
        }
        if (response["d"] != null)
        {
            isHabai = (Int16.Parse(response["d"].ToString()) == 1) ? true : false;
        }
        if (response["e"] != null)
        {
            phom = response["e"].ToString();
        }
    }
}
