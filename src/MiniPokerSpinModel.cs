/*
 * Holds one spin result (price id, staked money, two card strings and the win amount), read from
 * five optional keys.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

[System.Serializable]
public class MiniPokerSpinModel
{
    [SerializeField]
    public int idPrice;
    [SerializeField]
    public double money;
    [SerializeField]
    public string card = string.Empty;
    [SerializeField]
    public string forcusCard = string.Empty;
    [SerializeField]
    public double winMoney;

    /// <summary>
    /// A null entry leaves its field at the previous value. Reusing one instance for a new spin
    /// keeps any field the reply omits, while a fresh instance starts at 0 and string.Empty.
    /// </summary>
    public void PasterDataRespone(IDictionary respone)
    {
        if (respone["c"] != null)
        {
            idPrice = Int16.Parse(respone["c"].ToString());
        }
        if (respone["a"]!=null)
        {
            card = respone["a"].ToString();
        }
        if (respone["d"] != null)
        {
            forcusCard = respone["d"].ToString();
        }
        if (respone["5"] != null)
        {
            money = Double.Parse(respone["5"].ToString());
        }
        if (respone["b"] != null)
        {
            winMoney = Double.Parse(respone["b"].ToString());
        }
    }
}
