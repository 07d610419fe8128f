/*
 * Holds one entry shown in the HuThuong tab of TopMiniPokerController, setting name, time and both
 * amounts only for keys that are non-null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class MiniPokerHuVangWinModel
{
    [SerializeField]
    public double betMoney;
    [SerializeField]
    public double winMoney;
    [SerializeField]
    public string Name = string.Empty;
    [SerializeField]
    public string time = string.Empty;

    public void PasterData(IDictionary respone)
    {
        if (respone["4"] != null)
        {
            Name = respone["4"].ToString();
        }
        if (respone["c"] != null)
        {
            time = respone["c"].ToString();
        }
        if (respone["6"] != null)
        {
            // Here "6" is the win and "b" the bet, whereas HistoryMiniPokerModel reads the win
            // from "b", so a key's meaning differs per reply.
            winMoney = Double.Parse(respone["6"].ToString());
        }
        if (respone["b"] != null)
        {
            betMoney = Double.Parse(respone["b"].ToString());
        }
    }

}
