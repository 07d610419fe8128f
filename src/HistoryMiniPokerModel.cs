/*
 * Holds one mini poker history row and fills it from a reply dictionary, setting each field only
 * when its key is non-null.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
[System.Serializable]
public class HistoryMiniPokerModel
{
    [SerializeField]
    public double betMoney;
    [SerializeField]
    public double winMoney;
    [SerializeField]
    public string card = string.Empty;
    [SerializeField]
    public string time = string.Empty;

    public void PasterData(IDictionary respone)
    {
        if (respone["a"]!=null)
        {
            card = respone["a"].ToString();
        }
        if (respone["t"] != null)
        {
            time = respone["t"].ToString();
        }
        if (respone["8"]!=null)
        {
            // Double.Parse uses the current culture's number format, so the accepted decimal
            // separator depends on the device locale.
            betMoney = Double.Parse(respone["8"].ToString());
        }
        if (respone["b"]!=null)
        {
            winMoney = Double.Parse(respone["b"].ToString());
        }
    }
}
